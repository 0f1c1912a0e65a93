/*
 * These tests drive the colour, brush and pen dialogs by reflection and check where the picked
 * value ends up. Each test first arms WhenShown and then invokes the button handler on a shape's
 * side panel or on the settings control. The handler shows the dialog modally and blocks until it
 * closes, while the timer tick finds the dialog, clicks its buttons and picker cells, and presses
 * OK. Pick turns a grid column and row into the pixel centre of a 16-pixel cell. Colours are
 * compared as ARGB integers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Norrarel;
using Xunit;

public class ColorTests
{
	/// <summary>
	/// Private and public instance members, so designer fields and event handlers can be reached by
	/// name. Static members are not covered.
	/// </summary>
	const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

	/// <summary>
	/// GetField returns null for an unknown name, so a mistyped field name shows up as a
	/// NullReferenceException from GetValue.
	/// </summary>
	static object F(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }

	static void Call(object o, string name, params object[] args)
	{
		// With no extra arguments the method gets (null, EventArgs.Empty), the sender and
		// event-args pair of a Click handler. Arguments that are given are passed unchanged, so a
		// handler with another signature needs them spelled out.
		o.GetType().GetMethod(name, Any).Invoke(o, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
	}

	// Clicks a cell of the picker held in field 'picker' of the dialog: column c, row r (row 3 = full hues, c 0 red, c 4 green, c 8 blue).
	static void Pick(object dialog, string picker, int c, int r)
	{
		// The dialog field holds a control whose own field colorPicker1 receives the press. For
		// example, column 4, row 3 becomes the point (72, 56), the centre of that cell.
		Call(F(F(dialog, picker), "colorPicker1"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, c * 16 + 8, r * 16 + 8, 0));
	}

	// Runs 'act' on the modal dialog of type T once it is up, then lets the test go on after it closes.
	static void WhenShown<T>(Action<T> act) where T : Form
	{
		// A WinForms timer ticks on the UI thread, and its ticks keep firing inside the modal
		// dialog's message loop, which is how act reaches the dialog while the caller is blocked.
		var t = new Timer { Interval = 50 };
		t.Tick += (s, e) =>
		{
			foreach (Form f in Application.OpenForms)
				if (f is T && f.Visible)
				{
					// Stopping before act runs keeps a later tick from acting a second time on the
					// same dialog or on the next one.
					t.Stop();
					// If act throws, for example from a failed cast, the finally still closes the
					// dialog, so the blocked handler returns instead of hanging the test.
					try { act((T)f); }
					finally { if (f.Visible) f.Close(); }
					return;
				}
		};
		t.Start();
	}

	static IShapeCommonInterface Panel(IShape s)
	{
		// The side-panel control is bound to the shape, and its button handlers write the dialog
		// results back into that shape.
		var p = new IShapeCommonInterface();
		p.SetShape(s);
		return p;
	}

	[Fact]
	public void BrushDialogReturnsPickedSolidAndGradient()
	{
		var sq = new Square(new PointF(10, 10));
		var p = Panel(sq);
		WhenShown<FormBrushSelector>(d =>
		{
			Call(d, "button_SolidColor_Click");
			Pick(d, "fcsolid", 0, 3);
			Call(d, "button_Ok_Click");
		});
		// The timer was armed on the previous lines because this call does not return until the
		// dialog has been closed.
		Call(p, "button_Brush_Click");
		// Comparing ToArgb values makes Color.Red equal to an unnamed colour with the same
		// channels, which plain Color equality would not.
		Assert.Equal(Color.Red.ToArgb(), ((SolidBrush)sq.Fillbrush).Color.ToArgb());

		// Checking the gradient radio button before picking puts the dialog in gradient mode. The
		// two pickers give the first and second linear colours.
		WhenShown<FormBrushSelector>(d =>
		{
			((RadioButton)F(d, "radioButton_Gradient")).Checked = true;
			Call(d, "button_SelectGradientColor1_Click");
			Pick(d, "fcgradient1", 4, 3);
			Call(d, "button_SelectGradientColor2_Click");
			Pick(d, "fcgradient2", 8, 3);
			Call(d, "button_Ok_Click");
		});
		Call(p, "button_Brush_Click");
		// The cast fails if OK produced any other brush type, so it also checks that gradient mode
		// took effect.
		var g = (LinearGradientBrush)sq.Fillbrush;
		Assert.Equal(Color.Lime.ToArgb(), g.LinearColors[0].ToArgb());
		Assert.Equal(Color.Blue.ToArgb(), g.LinearColors[1].ToArgb());
	}

	[Fact]
	public void TagIsColouredFromTagsDialog()
	{
		var sq = new Square(new PointF(10, 10));
		WhenShown<FormTags>(d =>
		{
			// A new tag is added before it is coloured. The assertion reads Tag[0], so it expects
			// that tag to be the shape's first.
			Call(d, "button_AddNew_Click");
			Call(d, "button_Color_Click");
			Pick(d, "fc", 0, 3);
			Call(d, "button_Ok_Click");
		});
		Call(Panel(sq), "button_Tags_Click");
		Assert.Equal(Color.Red.ToArgb(), sq.Tag[0].Color.ToArgb());
	}

	[Fact]
	public void ShapeHoldsPenSetFromSidePanel()
	{
		var sq = new Square(new PointF(10, 10));
		WhenShown<FormPenSelector>(d =>
		{
			Call(d, "button_Color_Click");
			Pick(d, "fc", 8, 3);
			((ComboBox)F(d, "comboBox_DashStyle")).SelectedItem = DashStyle.Dot;
			((NumericUpDown)F(d, "numericUpDown_Width")).Value = 3;
			Call(d, "button_Ok_Click");
		});
		Call(Panel(sq), "button_Pen_Click");
		Pen pen = sq.Normalpen;
		Assert.Equal(Color.Blue.ToArgb(), pen.Color.ToArgb());
		Assert.Equal(DashStyle.Dot, pen.DashStyle);
		// Pen.Width is a float, so the expected value is written as 3f.
		Assert.Equal(3f, pen.Width);
	}

	[Fact]
	public void SettingsControlReturnsGridAndRulerPens()
	{
		var c = new ApplicationSettingsControl();
		// Default settings are loaded into the control first, so TransferControlToSettings has
		// values to start from besides the two pens set below.
		c.TransferSettingsToControl(new ApplicationSettings());
		// Each timer is armed just before its own button: button1 sets the grid pen and
		// button_RulerPen sets the ruler cross pen, both checked at the end.
		WhenShown<FormPenSelector>(d => { Call(d, "button_Color_Click"); Pick(d, "fc", 0, 3); Call(d, "button_Ok_Click"); });
		Call(c, "button1_Click");
		WhenShown<FormPenSelector>(d => { Call(d, "button_Color_Click"); Pick(d, "fc", 4, 3); Call(d, "button_Ok_Click"); });
		Call(c, "button_RulerPen_Click");
		ApplicationSettings s = c.TransferControlToSettings();
		Assert.Equal(Color.Red.ToArgb(), s.GridPen.Color.ToArgb());
		Assert.Equal(Color.Lime.ToArgb(), s.RulerCrossPen.Color.ToArgb());
	}
}
