/*
 * Tests the symbol editors and the symbols they produce: a plan symbol drawn on the editor's cell
 * grid and saved into a group folder appears on the component toolbar and places a shape; pin
 * checks in the editor; moving and deleting curve points; exporting a plan with coloured wires;
 * tracing-image weights and opacity; and a panel symbol saved to the panel symbols bar. Get and
 * Call reach private fields and handlers by reflection. Files written under the startup folder are
 * removed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Norrarel;
using Xunit;

public class SymbolTests
{
	static object Get(object o, string name)
	{
		// Public fields are included as well as private ones.
		return o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	static void Call(object o, string name, params object[] args)
	{
		// The overload is chosen by the runtime types of the arguments, a null being given as
		// object, which fits an object sender parameter.
		o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, Array.ConvertAll(args, a => a == null ? typeof(object) : a.GetType()), null).Invoke(o, args);
	}

	// A click on one cell of DrawingPanel's grid (column x, row y)
	internal static void Click(DrawingPanel p, int x, int y)
	{
		// The cell list is read as 50 cells per column: (49, 30) is index 49 * 50 + 30 = 2480.
		var c = ((List<DrawingCell>)Get(p, "Cells"))[x * 50 + y];
		var e = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
		// The cell is the sender; the event's own position is 0, 0.
		Call(p, "dc_MouseEnter", c, EventArgs.Empty);
		Call(p, "dc_MouseDown", c, e);
		Call(p, "dc_MouseUp", c, e);
	}

	[Fact]
	public void PlanSymbolSavedInGroupIsOnSymbolsBarAndPlaced()
	{
		string symbols = Path.Combine(Application.StartupPath, "Symbols");
		// If the Symbols folder already existed only the test group is deleted afterwards,
		// otherwise the whole folder.
		bool existed = Directory.Exists(symbols);
		string group = Path.Combine(symbols, "ProvaGruppo");
		Directory.CreateDirectory(group);
		try
		{
			var p = (DrawingPanel)Get(new Form_SymbolEditor(), "drawingPanel1");
			p.SetActions(DrawingPanel.Actions.pen);
			// Pen dots in the left and right edge columns, as the pin test below requires, joined
			// by a line between the columns next to them.
			Click(p, 0, 10);
			Click(p, 49, 30);
			p.SetActions(DrawingPanel.Actions.line);
			Click(p, 1, 10);
			Click(p, 48, 30);
			var tree = (TreeView)Get(p, "treeView1");
			// Selecting the group node makes SaveData write Presa.esm into that group's folder.
			foreach (TreeNode n in tree.Nodes)
				if (n.Text == "ProvaGruppo") tree.SelectedNode = n;
			((TextBox)Get(p, "textBox_Name")).Text = "Presa";
			p.SaveData();
			Assert.True(File.Exists(Path.Combine(group, "Presa.esm")));

			// A new toolbar manager reads the folders, so the group is a split button holding the
			// saved symbol.
			var bar = new ToolbarComponentMng(new ToolStripPanel(), 0);
			var split = (ToolStripSplitButton)((ToolStrip)Get(bar, "ts")).Items["ProvaGruppo"];
			bar.ToolBarClick(split.DropDownItems["Presa"], EventArgs.Empty);
			Assert.Equal(Actions.CustomSymbol, Commons.Action);
			var d = new Drawer { Dock = DockStyle.Fill };
			var f = new Form();
			f.Controls.Add(d);
			f.Show();
			PlanTests.Mouse(d, "Drawer_MouseDown", 100, 100);
			Assert.Equal(1, PlanTests.ShapeCount(d));
			f.Dispose();
		}
		finally
		{
			Directory.Delete(existed ? group : symbols, true);
		}
	}

	[Fact]
	public void EditorRefusesSymbolWithoutPinsOrWithPinsSideBySide()
	{
		var p = (DrawingPanel)Get(new Form_SymbolEditor(), "drawingPanel1");
		p.SetActions(DrawingPanel.Actions.pen);
		Click(p, 20, 20);
		// A dot away from the edges gives no pins, one at column 0 passes, and a second at the
		// next row beside it is refused.
		Assert.False(p.CheckPins());
		Click(p, 0, 10);
		Assert.True(p.CheckPins());
		Click(p, 0, 11);
		Assert.False(p.CheckPins());
	}

	static Drawer ShownDrawer()
	{
		var d = new Drawer { Dock = DockStyle.Fill };
		var f = new Form();
		f.Controls.Add(d);
		f.Show();
		return d;
	}

	/// <summary>
	/// A move with no button comes before the press and release at the same point.
	/// </summary>
	static void Click(Drawer d, int x, int y, MouseButtons b = MouseButtons.Left)
	{
		PlanTests.Mouse(d, "Drawer_MouseMove", x, y, MouseButtons.None);
		PlanTests.Mouse(d, "Drawer_MouseDown", x, y, b);
		PlanTests.Mouse(d, "Drawer_MouseUp", x, y, b);
	}

	[Fact]
	public void CurvePointIsMovedAndDeleted()
	{
		var d = ShownDrawer();
		Commons.Action = Actions.CurveLine;
		Click(d, 10, 10);
		Click(d, 100, 10);
		Click(d, 200, 100);
		Click(d, 300, 10);
		// Four left clicks set the curve points and a right click at the last one ends the curve.
		Click(d, 300, 10, MouseButtons.Right);
		var c = (CurveLine)((System.Collections.IList)Get(d, "Shapes"))[0];
		Commons.Action = Actions.Move;
		PlanTests.Mouse(d, "Drawer_MouseMove", 200, 100, MouseButtons.None);
		PlanTests.Mouse(d, "Drawer_MouseDown", 200, 100);
		PlanTests.Mouse(d, "Drawer_MouseMove", 220, 150);
		PlanTests.Mouse(d, "Drawer_MouseUp", 220, 150);
		Commons.Action = Actions.Delete;
		Click(d, 100, 10);
		// Dragging (200, 100) to (220, 150) moves one point and Delete removes the point at (100,
		// 10), leaving one shape with three points.
		Assert.Equal(1, PlanTests.ShapeCount(d));
		Assert.Equal(new[] { new PointF(10, 10), new PointF(220, 150), new PointF(300, 10) }, (List<PointF>)Get(c, "CurvePoints"));
		// Moved whole, the curve keeps its place when its tension changes
		c.Move(new PointF(0, 50), PointF.Empty, PointF.Empty);
		c.Tension = 0.3f;
		// The moved point (220, 150) shifted down 50 is (220, 200).
		Assert.Equal(new PointF(220, 200), ((System.Drawing.Drawing2D.GraphicsPath)Get(c, "gp")).PathPoints[3]);
		d.FindForm().Dispose();
	}

	[Fact]
	public void ExportedPlanMarksWiresInChosenColour()
	{
		var bmp = new Bitmap(50, 50, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
		using (var g = Graphics.FromImage(bmp)) { g.Clear(Color.White); g.DrawLine(Pens.Black, 0, 25, 49, 25); }
		// A white 50 by 50 image with a black line across row 25 becomes the custom symbol placed
		// at x 100 and 300.
		Commons.CustomImage = bmp;
		var d = ShownDrawer();
		foreach (int x in new[] { 100, 300 })
		{
			Commons.Action = Actions.CustomSymbol;
			PlanTests.Mouse(d, "Drawer_MouseDown", x, 100);
		}
		var shapes = (System.Collections.IList)Get(d, "Shapes");
		var a = ((CustomSymbol)shapes[0]).GetAllConnections();
		var b = ((CustomSymbol)shapes[1]).GetAllConnections();
		Commons.Action = Actions.Wire;
		// The wire runs from the centre of the first symbol's second connection to the centre of
		// the second symbol's first.
		Click(d, (int)(a[1].X + a[1].Width / 2), (int)(a[1].Y + a[1].Height / 2));
		Click(d, (int)(b[0].X + b[0].Width / 2), (int)(b[0].Y + b[0].Height / 2));
		var img = d.PrintToImage(new ExportImageSettings { WireColor = Color.Lime });
		int lime = 0;
		for (int x = 0; x < img.Width; x++)
			for (int y = 0; y < img.Height; y++)
				if (img.GetPixel(x, y).ToArgb() == Color.Lime.ToArgb()) lime++;
		// More than 100 lime pixels shows the wire was drawn in the chosen colour.
		Assert.True(lime > 100);
		d.FindForm().Dispose();
	}

	[Fact]
	public void TracingImageTakesWeightsAndOpacity()
	{
		var green = new Bitmap(60, 60);
		using (var g = Graphics.FromImage(green)) g.Clear(Color.FromArgb(0, 200, 0));
		var mng = new BackGroundImageManager();
		var prop = new BackImageTransformProperties();
		mng.SetOriginalImage(green);
		mng.SetSettings(prop);
		var f = new Form_BackImage();
		// The measure event hands back its point unchanged.
		f.ItemMeasureEvent += pt => pt;
		f.SetImageMng(mng);
		f.SetImageProp(prop);
		f.Show();
		((CheckBox)Get(f, "checkBox_BWEnabled")).Checked = true;
		foreach (var t in new[] { "weight_red:0", "weight_green:100", "weight_blue:0", "Opacity:50" })
		{
			var name = "trackBar_" + t.Split(':')[0];
			((TrackBar)Get(f, name)).Value = int.Parse(t.Split(':')[1]);
			Call(f, name + "_Scroll", null, EventArgs.Empty);
		}
		Call(f, "button1_Click", null, EventArgs.Empty);
		Color c = mng.GetResizedImageChached().GetPixel(10, 10);
		Assert.Equal(100, prop.BWSettings.WeightG);
		// Opacity 50 gives alpha 127, about half of 255.
		Assert.Equal(127, c.A);
		Assert.True(c.G > 50);
		var preview = ((Control)Get(Get(Get(f, "picturePreview_Dest"), "autosizePicture1"), "pictureBox_Prev"));
		Call(f, "autosizePicture1_MouseMove", preview, new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
		Color pick = ((PictureBox)Get(f, "pictureBox_TranspColor")).BackColor;
		// The colour picked from the preview at (10, 10) must have green below the source's 200.
		Assert.True(pick.G < 200);
		f.Dispose();
	}

	[Fact]
	public void PanelSymbolSavedIsOnPanelSymbolsBar()
	{
		string dir = Path.Combine(Application.StartupPath, "QuadroSymbols");
		bool existed = Directory.Exists(dir);
		var f = new Form_QuadroSymbolEditor();
		((TextBox)Get(f, "textBox_Name")).Text = "Interruttore";
		var ed = (Norrarel.Tools.Symbols_Generator.UImageEditor)Get(f, "uImageEditor_Symbol");
		ed.Action = Norrarel.Tools.Symbols_Generator.UImageEditor.Actions.FillBox;
		// A filled box dragged from (20, 20) to (200, 200).
		Call(ed, "OnMouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
		Call(ed, "OnMouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 200, 200, 0));
		try
		{
			Call(f, "toolStripButton_Save_Click", null, EventArgs.Empty);
			var bar = new ToolbarSymbolMng(new ToolStripPanel(), 0);
			var tag = (QuadroCustomTag)((ToolStrip)Get(bar, "ts")).Items["Interruttore"].Tag;
			// The saved symbol comes back with 2 as numeromoduli and a black pixel at (10, 10).
			Assert.Equal(2, tag.numeromoduli);
			Assert.Equal(Color.Black.ToArgb(), tag.ComponentSymbol.GetPixel(10, 10).ToArgb());
		}
		finally
		{
			// Only the test file is removed if the folder already existed, otherwise the whole
			// folder.
			if (existed) File.Delete(Path.Combine(dir, "Interruttore.eqm"));
			else Directory.Delete(dir, true);
		}
	}
}
