using System.Drawing;

namespace Norrarel
{
	/// <summary>
	/// Print settings for a board drawing.
	/// </summary>
	public class QuadroPrintSettings
	{
		/// <summary>
		/// Print option flag; the shown code does not read it.
		/// </summary>
		public bool StretchToFit;
		public int PageOffsett;
		/// <summary>
		/// The default clip area is 100 by 100 at the origin.
		/// </summary>
		public Rectangle ClipBound=new Rectangle(0,0,100,100);
		public float Zoom=1f;

		public QuadroPrintSettings()
		{
		}
	}
}
