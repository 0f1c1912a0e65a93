/*
 * Drives the registration dialog that Commons.Trial.Check shows, from timers, while Check runs: a
 * wrong code must leave the dialog open, then choosing the trial must raise RunTrialEvent and set
 * IsTrial.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Norrarel;
using Norrarel.Trial;
using Xunit;

public class TrialTests
{
	[Fact]
	public void WithoutKeyTheRegistrationRefusesAWrongCodeThenRunsTrial()
	{
		bool clicked = false, stayedOpen = false, trialRun = false;
		Commons.Trial.RunTrialEvent += () => trialRun = true;
		// The refusal message is modal: a second timer closes it.
		var closer = new Timer { Interval = 100 };
		closer.Tick += (s, e) =>
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				if (!(f is Form_Registration)) f.Close();
		};
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			var reg = Application.OpenForms["Form_Registration"] as Form_Registration;
			// Ticks keep coming every 100 ms, so the clicked flag makes the steps run once.
			if (reg == null || clicked) return;
			clicked = true;
			((TextBox)reg.Controls["textBox_Code"]).Text = "0000000000000000";
			((Button)reg.Controls["button_Activate"]).PerformClick();
			stayedOpen = !reg.IsDisposed && reg.Visible;
			((Button)reg.Controls["button_Trial"]).PerformClick();
		};
		timer.Start();
		closer.Start();
		Commons.Trial.Check();
		timer.Stop();
		closer.Stop();

		Assert.True(stayedOpen);
		Assert.True(trialRun);
		Assert.True(Commons.Trial.IsTrial);
		var bmp = new Bitmap(400, 200);
		Commons.Trial.SignBitmap(bmp);
		// A new bitmap is fully transparent, so any nonzero alpha at the corner or along rows 80,
		// 90 or 99 shows SignBitmap drew on it.
		Assert.NotEqual(0, bmp.GetPixel(0, 0).A + Enumerable.Range(0, 400).Sum(x => bmp.GetPixel(x, 99).A + bmp.GetPixel(x, 90).A + bmp.GetPixel(x, 80).A));
	}
}
