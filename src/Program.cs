/*
 * Records the first command-line argument, when one is given, as the file to open, then runs the
 * main form.
 */
using System;
using System.Windows.Forms;

namespace Norrarel
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args != null)
			{
				if (args.Length > 0)
				{
					Commons.FileToOpen = args[0];
				}
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
