/*
 * These are end-to-end tests on the main window. Start builds and shows MainForm while a timer
 * clicks the trial button of the registration window, then pumps messages until a document window
 * is selected. Private handlers and designer fields are reached by reflection, through helpers
 * such as F, Call and Dialog imported statically from SchemaTests, and mouse input goes through
 * PlanTests. Modal windows are answered from timers, because the call that opens one blocks until
 * it closes. Tests that create symbol folders under the start-up path or temp files remove them
 * afterwards, so later tests see the same folders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Norrarel;
using Xunit;
using static SchemaTests;

// The program as it starts: MainForm, its menus and toolbars, in trial mode.
public class MainFormTests
{
	/// <summary>
	/// The private menu handler is invoked with a Click handler's arguments, so no menu item needs
	/// to be clicked.
	/// </summary>
	static void Click(MainForm f, string handler) => Call(f, handler, null, EventArgs.Empty);

	static void Pump(Func<bool> done, int tries = 200)
	{
		// Up to tries message pumps, 20 ms apart: the default 200 waits about 4 seconds. Pump
		// returns silently on timeout and leaves the caller's assertions to fail.
		for (int i = 0; i < tries && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
	}

	// Starts the main window; the registration window answers "Prova"
	static MainForm Start()
	{
		// The timer is armed before MainForm is built because its ticks keep firing inside any
		// modal loop the start-up runs. When no registration window is open, a tick does nothing.
		var timer = new Timer { Interval = 50 };
		timer.Tick += (s, e) =>
		{
			var reg = Application.OpenForms["Form_Registration"];
			if (reg != null) ((Button)reg.Controls["button_Trial"]).PerformClick();
		};
		timer.Start();
		var f = new MainForm();
		f.Show();
		// Start-up counts as finished once a document window is selected. If that never happens,
		// Start returns anyway after about 4 seconds.
		Pump(() => f.SelectedWindow != null);
		timer.Stop();
		return f;
	}

	// Answers the modal message box with the given button (closing it answers Annulla)
	static void Answer(Action open, DialogResult answer)
	{
		// asked records that a modal window appeared, so the final assertion fails if open
		// returned without asking anything.
		bool asked = false;
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			// Of the modal forms other than the main window, the most recently opened one is
			// answered.
			Form box = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && !(x is MainForm));
			if (box == null) return;
			asked = true;
			// The button is matched by its text against the enum name, for example "No" for
			// DialogResult.No. A box without such a button is closed instead.
			Button b = box.Controls.OfType<Button>().FirstOrDefault(x => x.Text == answer.ToString());
			if (b != null) b.PerformClick(); else box.Close();
		};
		timer.Start();
		// open blocks while the box is shown, and the timer is stopped once the box has been
		// answered and open has returned.
		open();
		timer.Stop();
		Assert.True(asked);
	}

	static Drawer Plan(MainForm f) => f.SelectedWindow.workPanel1.drawer1;

	static void Tab(MainForm f, int index)
	{
		WorkPanel wp = f.SelectedWindow.workPanel1;
		F<TabControl>(wp, "tabControl1").SelectedIndex = index;
		// Setting SelectedIndex alone does not click the tab, so the Click handler is also
		// invoked, as a mouse click on a tab would. Tabs 0, 1 and 2 are the plan, panel and
		// material views.
		Call(wp, "tabControl1_Click", null, EventArgs.Empty);
	}

	// Click, move, click with the tool the toolbar button sets
	static void Draw(MainForm f, string tool, int x1, int y1, int x2, int y2)
	{
		F<ToolStripButton>(f, "toolStripButton_" + tool).PerformClick();
		Drawer d = Plan(f);
		PlanTests.Mouse(d, "Drawer_MouseDown", x1, y1);
		PlanTests.Mouse(d, "Drawer_MouseUp", x1, y1);
		// MouseButtons.None makes the move a hover between the two clicks, not a drag.
		PlanTests.Mouse(d, "Drawer_MouseMove", x2, y2, MouseButtons.None);
		PlanTests.Mouse(d, "Drawer_MouseDown", x2, y2);
		PlanTests.Mouse(d, "Drawer_MouseUp", x2, y2);
	}

	// A panel with an MT, and a LOAD dropped on it from the palette
	static TreeView Panel(MainForm f)
	{
		Tab(f, 1);
		TreeDistViewer t = f.SelectedWindow.workPanel1.distribution1.treeDistViewer1;
		TreeView tv = NewPanel(t);
		Menu(t, tv, null, "magnetotermicoToolStripMenuItem");
		// The drag data is the code string held in the LOAD button's Tag. It is dropped on the
		// first root, the MT created by the menu on the previous line. DragOver is called before
		// DragDrop, as in a real drag.
		var e = Drop(tv, tv.Nodes[0], (string)F<ToolStripButton>(f, "toolStripButton_LOAD").Tag);
		Call(t, "treeView1_DragOver", tv, e);
		Call(t, "treeView1_DragDrop", tv, e);
		return tv;
	}

	static DataGridView MaterialRow(MainForm f)
	{
		Tab(f, 2);
		var m = f.SelectedWindow.workPanel1.material1;
		Call(m, "button_new_Click", null, EventArgs.Empty);
		// A new list is started and one row inserted. The tests expect the grid to hold that
		// single row.
		Call(m, "button_Insert_Click_1", null, EventArgs.Empty);
		return F<DataGridView>(m, "dataGridView1");
	}

	// The size of the image the export window saves, after set has moved its controls
	static Size Export(MainForm f, string handler, Action<Form_QuadroExportImage> set)
	{
		string img = Path.Combine(Path.GetTempPath(), "norrarel-export.png");
		// The fixed export path is deleted first, so if nothing is saved the Bitmap constructor
		// throws instead of reading an earlier export.
		File.Delete(img);
		// The format is set on static settings shared by every export, so it also holds for later
		// tests.
		Commons.quadroexportimagesettings.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;
		// set runs inside the open export window before Save writes the image.
		Dialog<Form_QuadroExportImage>(() => Click(f, handler), x => { set(x); Call(x, "Save", img); });
		// Disposing the Bitmap releases the file so the next export can delete it.
		using (var b = new Bitmap(img)) return b.Size;
	}

	static void Slide(Form_QuadroExportImage x, string bar, int value)
	{
		F<TrackBar>(x, "trackBar_" + bar).Value = value;
		// Setting Value from code raises ValueChanged but not Scroll, so the Scroll handler is
		// invoked by hand.
		Call(x, "trackBar_" + bar + "_Scroll", null, EventArgs.Empty);
	}

	static string Folder(string name) => Path.Combine(Application.StartupPath, name);

	static void Remove(string folder)
	{
		if (Directory.Exists(Folder(folder))) Directory.Delete(Folder(folder), true);
	}

	// Symbol files as the editors write them: a plan symbol (name, description, drawing), a panel symbol
	static void PlanSymbol(string dir, string name)
	{
		Directory.CreateDirectory(dir);
		using (Stream s = File.Create(Path.Combine(dir, name + ".esm")))
			foreach (object o in new object[] { name, "", new Bitmap(20, 20) }) new BinaryFormatter().Serialize(s, o);
	}

	static void PanelSymbol(string name)
	{
		Directory.CreateDirectory(Folder("QuadroSymbols"));
		using (Stream s = File.Create(Path.Combine(Folder("QuadroSymbols"), name + ".eqm")))
			new BinaryFormatter().Serialize(s, new QuadroCustomTag { name = name, leaf = true, ComponentSymbol = new Bitmap(20, 10) });
	}

	static ToolStrip PlanSymbols(MainForm f) => F<ToolStrip>(F<ToolbarComponentMng>(f, "toolbarComponentMng"), "ts");
	static ToolStrip PanelSymbols(MainForm f) => F<ToolStrip>(F<ToolbarSymbolMng>(f, "toolbarSymbolMng"), "ts");

	// The bar shows, and each of its buttons (or, for those under the overflow, its arrow) lies
	// inside the toolbar panel, which the document area leaves uncovered, and inside the window
	static void Shown(MainForm f, ToolStrip bar)
	{
		// A few message pumps let the layout settle after a width change or tab switch before any
		// bounds are read.
		for (int i = 0; i < 5; i++) Application.DoEvents();
		var panel = F<ToolStripPanel>(f, "toolStripPanel1");
		// The toolbar panel must not overlap the document area.
		Assert.False(panel.Bounds.IntersectsWith(F<MdiMng>(f, "mdiMng1").Bounds));
		// area is the part of the screen that lies in both the toolbar panel's client area and the
		// window's client area.
		Rectangle area = Rectangle.Intersect(panel.RectangleToScreen(panel.ClientRectangle), f.RectangleToScreen(f.ClientRectangle));
		Assert.True(bar.Visible);
		Assert.NotEmpty(bar.Items);
		foreach (ToolStripItem item in bar.Items)
		{
			// An item moved to the overflow has no bounds on the main bar, so its position is
			// checked through the overflow button.
			ToolStripItem at = item.Placement == ToolStripItemPlacement.Main ? item : bar.OverflowButton;
			Assert.True(at.Visible && area.Contains(bar.RectangleToScreen(at.Bounds)), item.Name);
		}
	}

	// Drags a bar button onto a point of the tree as the mouse does: pressed and moved on the
	// button, then over the tree, released once the tree has answered
	static void DragTo(object bars, ToolStripItem b, TreeView tv, Point at)
	{
		// over is set once the tree has seen a DragOver, dropped makes the drop happen only once,
		// and done is set after the tick that started the drag has finished.
		bool over = false, dropped = false, done = false;
		DragEventHandler answer = (s, e) => over = true;
		// During a drag QueryContinueDrag is raised repeatedly. The first time it is raised after
		// the tree has answered, it switches the action to Drop, so the drop happens wherever the
		// cursor then is.
		QueryContinueDragEventHandler release = (s, e) => { if (over && !dropped) { dropped = true; e.Action = DragAction.Drop; } };
		tv.DragOver += answer;
		b.Owner.QueryContinueDrag += release;
		var start = new Timer { Interval = 50 };
		var move = new Timer { Interval = 200 };
		// This tick moves the real cursor over the target point 200 ms after the press. It can
		// fire while the drag runs its own message loop.
		move.Tick += (s, e) => { move.Stop(); Cursor.Position = tv.PointToScreen(at); };
		start.Tick += (s, e) =>
		{
			start.Stop();
			// The real cursor is placed on the button first, so the drag starts from the button.
			Cursor.Position = b.Owner.PointToScreen(b.Bounds.Location);
			move.Start();
			// A press at (5, 5) followed by a move to (30, 5) with the left button held gives the
			// bar handlers a 25-pixel drag motion.
			Call(bars, "tb_MouseDown", b, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Call(bars, "tb_MouseMove", b, new MouseEventArgs(MouseButtons.Left, 0, 30, 5, 0));
			// done is set only after tb_MouseMove returns, so if that handler runs a drag loop,
			// the Pump below waits for the drop.
			done = true;
		};
		start.Start();
		Pump(() => done);
		// The extra pumps let handlers queued by the drop run before the test inspects the tree.
		for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
		// The handlers are removed so the next drag starts with fresh flags.
		tv.DragOver -= answer;
		b.Owner.QueryContinueDrag -= release;
	}

	[Fact]
	public void StartsInTrialWithANewDocument()
	{
		MainForm f = Start();
		Assert.True(Commons.Trial.IsTrial);
		Assert.Contains("prova", f.Text);
		Assert.Single(F<MdiMng>(f, "mdiMng1").GetAllWindows());
		Assert.Contains("Versione di prova", f.AboutText());
		Click(f, "menuItem_New_Click");
		Assert.Equal(2, F<MdiMng>(f, "mdiMng1").GetAllWindows().Length);
	}

	[Fact]
	public void DrawsWithTheToolbarThenUndoesRedoesCopiesAndZooms()
	{
		MainForm f = Start();
		Drawer d = Plan(f);
		Draw(f, "Line", 20, 20, 200, 20);
		Draw(f, "Rectangle", 40, 60, 160, 140);
		F<ToolStripTextBox>(f, "toolStripTextBox_Text").Text = "Quadro generale";
		F<ToolStripButton>(f, "toolStripButton_Text").PerformClick();
		PlanTests.Mouse(d, "Drawer_MouseDown", 60, 200);
		PlanTests.Mouse(d, "Drawer_MouseUp", 60, 200);
		// The text placed by the click is expected in the static Commons.Text, which other tests
		// also see.
		Assert.Equal("Quadro generale", Commons.Text);
		// Line, rectangle and text make three shapes. Undo removes the last one and redo restores
		// it.
		Assert.Equal(3, PlanTests.ShapeCount(d));
		Click(f, "menuItem_Undo_Click");
		Assert.Equal(2, PlanTests.ShapeCount(d));
		Click(f, "menuItem_Redo_Click");
		Assert.Equal(3, PlanTests.ShapeCount(d));

		// Selecting the line shows it in the side panel
		Select(f, d, 100, 20);
		Assert.Contains(F<ShapeViewManager>(f, "shapeViewManager1").Controls.Cast<Control>(), c => c.Visible);
		Click(f, "menuItem_Copy_Click");
		Click(f, "menuItem_Paste_Click");
		// Pasting the copied line gives a fourth shape.
		Assert.Equal(4, PlanTests.ShapeCount(d));

		Click(f, "menuItem_ZoomIn_Click");
		// A single zoom-in step goes from 1 to 1.25.
		Assert.Equal(1.25f, F<float>(d, "ZoomFact"));
		Click(f, "menuItem_Zoom100_Click");
		Assert.Equal(1f, F<float>(d, "ZoomFact"));

		// The rulers paint at the smallest zoom with the smallest ruler step
		for (int i = 0; i < 4; i++) Click(f, "menuItem_ZoomOut_Click");
		// The interval is set on the ruler manager directly. The paint below passes as long as
		// Drawer_Paint completes.
		F<RulerManager>(d, "RulerMng").SetRulerInterval(10);
		using (var g = Graphics.FromImage(new Bitmap(100, 100)))
			Call(d, "Drawer_Paint", null, new PaintEventArgs(g, new Rectangle(0, 0, 100, 100)));
	}

	[Fact]
	public void TabsSwitchTheBarsAndThePaletteAddsComponents()
	{
		MainForm f = Start();
		Assert.True(F<ToolStrip>(f, "toolStrip_Draw").Visible);
		TreeView tv = Panel(f);
		Assert.True(F<ToolStrip>(f, "toolStrip_Dist").Visible);
		Assert.False(F<ToolStrip>(f, "toolStrip_Draw").Visible);
		// The dropped LOAD is expected as the only child of the MT root.
		Assert.IsType<Load>(tv.Nodes[0].Nodes[0].Tag);
		Assert.Single(MaterialRow(f).Rows);
		// Switching to the material tab hides the panel bar again.
		Assert.False(F<ToolStrip>(f, "toolStrip_Dist").Visible);
		// A tab picked from the keyboard switches the bars too
		F<TabControl>(f.SelectedWindow.workPanel1, "tabControl1").SelectedIndex = 0;
		// Only SelectedIndex is set here, without the Click handler, yet the plan bar must show
		// again.
		Assert.True(F<ToolStrip>(f, "toolStrip_Draw").Visible);
	}

	[Fact]
	public void SavedDocumentClosesAndOpensAgainAlsoFromTheCommandLine()
	{
		string path = Path.Combine(Path.GetTempPath(), "norrarel-test.nrl");
		MainForm f = Start();
		Draw(f, "Line", 20, 20, 200, 20);
		Panel(f);
		MaterialRow(f);
		f.SaveFile(f.SelectedWindow, path);

		// Annulla keeps the document open, No closes it without saving
		Answer(() => Click(f, "menuItem_Close_Click"), DialogResult.Cancel);
		Assert.NotNull(f.SelectedWindow);
		Answer(() => Click(f, "menuItem_Close_Click"), DialogResult.No);
		Assert.Null(f.SelectedWindow);

		// FileToOpen acts like a path given on the command line for the next MainForm. It is
		// cleared right away so later Starts begin with a new document.
		Commons.FileToOpen = path;
		MainForm g = Start();
		Commons.FileToOpen = string.Empty;
		WorkPanel wp = g.SelectedWindow.workPanel1;
		Assert.Equal("norrarel-test.nrl", g.SelectedWindow.GetName());
		// The reopened document must hold the one line, the LOAD under the panel's root and the
		// single material row.
		Assert.Equal(1, PlanTests.ShapeCount(wp.drawer1));
		Assert.IsType<Load>(wp.distribution1.GetQuadri()[0].Tree.RootNode.Child[0].Tag);
		Assert.Single(F<DataGridView>(wp.material1, "dataGridView1").Rows);
		File.Delete(path);
	}

	[Fact]
	public void PasteWithNothingCopiedDoesNothing()
	{
		MainForm f = Start();
		// With the clipboard emptied, Paste must add no shape to the empty plan.
		Clipboard.Clear();
		Click(f, "menuItem_Paste_Click");
		Assert.Equal(0, PlanTests.ShapeCount(Plan(f)));
	}

	[Fact]
	public void FileOfAnotherKindIsRefusedAndTheDocumentsStay()
	{
		string path = Path.Combine(Path.GetTempPath(), "norrarel-text.nrl");
		// A plain text file with the project extension, which opening must refuse.
		File.WriteAllText(path, "non un progetto");
		MainForm f = Start();
		Window w = f.SelectedWindow;
		// The refusal comes as a message box, answered OK. The window list and the selected window
		// stay as they were.
		Answer(() => f.OpenFile(path), DialogResult.OK);
		Assert.Equal(new[] { w }, F<MdiMng>(f, "mdiMng1").GetAllWindows());
		Assert.Same(w, f.SelectedWindow);
		Dialog<Norrarel.Guide.Editor.Form_GuideEditor>(() => Click(f, "menuItem_GuideEditor_Click"), g =>
		{
			var tree = F<TreeView>(g, "autoOrderingTreeView1");
			// A node is added so the tree is not empty. The refused open must leave its node count
			// unchanged.
			tree.Nodes.Add("Indice");
			int n = tree.Nodes.Count;
			Answer(() => g.Open(path), DialogResult.OK);
			Assert.Equal(n, tree.Nodes.Count);
		});
		File.Delete(path);
	}

	[Fact]
	public void SidePanelShowsTheShownDocumentsSelection()
	{
		MainForm f = Start();
		Window first = f.SelectedWindow;
		Draw(f, "Line", 20, 20, 200, 20);
		Select(f, Plan(f), 100, 20);
		var side = F<ShapeViewManager>(f, "shapeViewManager1");
		Assert.NotEmpty(side.Controls);
		Click(f, "menuItem_New_Click");
		// A new document selects a window with nothing selected, so the side panel empties.
		// Picking the first window again brings its selection back.
		Assert.Empty(side.Controls);
		PickFromWindowList(f, first);
		Assert.NotEmpty(side.Controls);
	}

	static List<IShape> Shapes(Drawer d) => F<List<IShape>>(d, "Shapes");

	// Draws a rectangle on the selected document and selects it by its top edge
	static IShape SelectedRectangle(MainForm f, int x1, int y1, int x2, int y2)
	{
		Draw(f, "Rectangle", x1, y1, x2, y2);
		// The click lands on the middle of the top edge: for (160, 60, 320, 160) that is (240,
		// 60).
		Select(f, Plan(f), (x1 + x2) / 2, y1);
		return Shapes(Plan(f)).Last();
	}

	static void Select(MainForm f, Drawer d, int x, int y)
	{
		F<ToolStripButton>(f, "toolStripButton_Selection").PerformClick();
		PlanTests.Mouse(d, "Drawer_MouseDown", x, y);
		PlanTests.Mouse(d, "Drawer_MouseUp", x, y);
	}

	static IShapeCommonInterface Side(MainForm f) => F<ShapeViewManager>(f, "shapeViewManager1").Controls.OfType<IShapeCommonInterface>().Single();

	static void PickFromWindowList(MainForm f, Window w)
	{
		var list = F<ToolStripMenuItem>(f, "menuItem_Windows");
		// The DropDownOpening handler is invoked by hand to fill the list, and the item whose Tag
		// equals the window's ID is clicked.
		Call(f, "menuItem_Windows_DropDownOpening", list, EventArgs.Empty);
		list.DropDownItems.Cast<ToolStripItem>().Single(i => w.GetID().Equals(i.Tag)).PerformClick();
	}

	[Fact]
	public void AfterACloseTheSidePanelShowsTheRemainingSelectionInUnits()
	{
		MainForm f = Start();
		IShape kept = SelectedRectangle(f, 160, 60, 320, 160);
		Click(f, "menuItem_New_Click");
		SelectedRectangle(f, 40, 40, 100, 100);
		Answer(() => Click(f, "menuItem_Close_Click"), DialogResult.No);
		// Closing the second document must leave the side panel showing the first document's
		// rectangle.
		Assert.Same(kept, Side(f).GetShape());
		TreeNodeCollection bounds = F<TreeView>(Side(f), "treeView_Bounds").Nodes;
		// The expected values are the pixel values divided by ten: left 160, top 60, width 160 and
		// height 100 give 16, 6, 16 and 10.
		Assert.Equal(new[] { "X:16", "Y:6", "W:16", "H:10" }, new[] { bounds[0].Nodes[0].Text, bounds[0].Nodes[1].Text, bounds[1].Nodes[0].Text, bounds[1].Nodes[1].Text });
	}

	[Fact]
	public void PickingTheSelectedDocumentAgainShowsItsSelectionAfterAClickInAnother()
	{
		MainForm f = Start();
		Window first = f.SelectedWindow;
		IShape mine = SelectedRectangle(f, 160, 60, 320, 160);
		Click(f, "menuItem_New_Click");
		Drawer other = Plan(f);
		IShape theirs = SelectedRectangle(f, 40, 40, 100, 100);
		PickFromWindowList(f, first);
		// Three ways of bringing the first window back: the window list, a click on its top-left
		// picture box, and a click on its tab control. Each round starts by selecting in the other
		// document.
		var picks = new Action[]
		{
			() => PickFromWindowList(f, first),
			() =>
			{
				Call(first, "pictureBox_TopLeft_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
				Call(first, "pictureBox_TopLeft_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			},
			() => Call(first.workPanel1, "tabControl1_Click", null, EventArgs.Empty),
		};
		for (int i = 0; i < picks.Length; i++)
		{
			// (70, 40) is the middle of the top edge of the 40-to-100 rectangle in the second
			// document.
			Select(f, other, 70, 40);
			Assert.Same(theirs, Side(f).GetShape());
			picks[i]();
			Assert.Same(mine, Side(f).GetShape());
			// Renaming through the side panel must change mine and not theirs, which proves the
			// panel is bound to the first document's shape.
			F<TextBox>(Side(f), "textBox_Name").Text = "Quadro " + i;
			Assert.Equal("Quadro " + i, mine.Name);
			Assert.NotEqual(mine.Name, theirs.Name);
		}
	}

	[Fact]
	public void AfterPasteTheSidePanelShowsAndRenamesTheCopy()
	{
		MainForm f = Start();
		IShape original = SelectedRectangle(f, 160, 60, 320, 160);
		Click(f, "menuItem_Copy_Click");
		Click(f, "menuItem_Paste_Click");
		// The pasted copy is expected at the end of the shape list, and the side panel must show
		// it.
		IShape copy = Shapes(Plan(f)).Last();
		Assert.Same(copy, Side(f).GetShape());
		F<TextBox>(Side(f), "textBox_Name").Text = "Bagno";
		Assert.Equal("Bagno", copy.Name);
		Assert.NotEqual("Bagno", original.Name);
		// A click on the original's top edge must switch the side panel back to the original.
		Select(f, Plan(f), 240, 60);
		Assert.Same(original, Side(f).GetShape());
	}

	[Fact]
	public void PrintsAndExportsWithTheTrialMark()
	{
		MainForm f = Start();
		Draw(f, "Line", 20, 20, 200, 20);
		TreeView tv = Panel(f);
		MaterialRow(f);
		int marks = 0;
		// Tool tips titled Demo are counted as trial marks. The delegate is removed at the end of
		// the test.
		Commons.ShowToolTipDelegate count = (d, title, text, icon) => { if (title == "Demo") marks++; };
		Commons.ShowToolTipEvent += count;

		// Every page type of the print window gives marked pages
		Dialog<Norrarel.Print.Form_MainPrint>(() => Click(f, "menuItem_Print_Click"), p =>
		{
			Pump(() => p.Enabled); // the page counts are done
			var page = new Rectangle(0, 0, 700, 1000);
			foreach (ListViewItem item in F<ListView>(p, "listView_Source").Items)
			{
				int before = marks;
				// Every source in the print window must give at least one page for a 700-by-1000
				// page and raise at least one mark while doing so.
				Assert.NotEmpty(((Norrarel.Print.GUISettings.CommonPrintInterface)item.Tag).GetPages(page));
				Assert.True(marks > before, item.Text);
			}
		});

		// Plan, panel and material as images, the material as text
		tv.SelectedNode = tv.Nodes[0];
		foreach (string export in new[] { "menuItem_ExportPlanImage_Click", "menuItem_ExportQuadroImage_Click", "menuItem_ExportMaterialImage_Click" })
		{
			int before = marks;
			// An empty set callback keeps the export window's current settings.
			Assert.True(Export(f, export, x => { }).Width > 0);
			Assert.True(marks > before, export);
		}
		string txt = Path.Combine(Path.GetTempPath(), "norrarel-export.txt");
		f.ExportMaterialText(f.SelectedWindow, txt);
		Assert.NotEmpty(File.ReadAllText(txt));
		Commons.ShowToolTipEvent -= count;
		File.Delete(txt);
	}

	[Fact]
	public void DocumentSettingsApplyOnOkAndNotOnCancel()
	{
		MainForm f = Start();
		WorkPanel wp = f.SelectedWindow.workPanel1;
		Dialog<Form_Settings>(() => Click(f, "menuItem_Settings_Click"), s =>
		{
			// The step is set on the settings control inside the dialog, and OK applies it to the
			// shown document.
			F<NumericUpDown>(F<ApplicationSettingsControl>(s, "applicationSettingsControl1"), "numericUpDown_Step").Value = 40;
			F<Button>(s, "button_Ok").PerformClick();
		});
		Assert.Equal(40f, wp.AppSettings.GridInterval);
		// The plan snaps to the new grid: 65 goes to 80 on a 40 grid (60 on the old 20 grid)
		Assert.Equal(80, F<GridManager>(wp.drawer1, "GridMng").RoundMouseValue(new MouseEventArgs(MouseButtons.Left, 1, 65, 65, 0)).X);
		Dialog<Form_Settings>(() => Click(f, "menuItem_Settings_Click"), s =>
		{
			F<NumericUpDown>(F<ApplicationSettingsControl>(s, "applicationSettingsControl1"), "numericUpDown_Step").Value = 60;
			F<Button>(s, "button_Cancel").PerformClick();
		});
		// Cancel must leave the grid at 40, not the 60 typed before cancelling.
		Assert.Equal(40f, wp.AppSettings.GridInterval);
	}

	[Fact]
	public void ToolsAndHelpOpenTheirWindows()
	{
		MainForm f = Start();
		bool opened = false;
		// Each Dialog call closes its window after the callback has run, and opened shows the
		// callback ran.
		Dialog<Form_BackImage>(() => Click(f, "menuItem_BackImage_Click"), x => opened = true);
		Assert.True(opened);
		opened = false;
		Dialog<Form_SymbolEditor>(() => Click(f, "menuItem_SymbolEditor_Click"), x => opened = true);
		Assert.True(opened);
		opened = false;
		Dialog<Form_QuadroSymbolEditor>(() => Click(f, "menuItem_QuadroSymbolEditor_Click"), x => opened = true);
		Assert.True(opened);
		opened = false;
		Dialog<Norrarel.Guide.Editor.Form_GuideEditor>(() => Click(f, "menuItem_GuideEditor_Click"), x => opened = true);
		Assert.True(opened);

		// F1 on each tab opens the guide at that tab's page
		WorkPanel wp = f.SelectedWindow.workPanel1;
		GuideHandler guide = F<GuideHandler>(f, "guideHandler");
		string[] pages = { "PLANVIEW", "QUADRIVIEW", "MATERIALVIEW" };
		for (int i = 0; i < 3; i++)
		{
			Tab(f, i);
			// Form_HelpRequested is invoked with the work panel as sender, as an F1 press on the
			// current tab would.
			Call(wp, "Form_HelpRequested", wp, new HelpEventArgs(Point.Empty));
			var g = F<Norrarel.Guide.UGuide>(F<Norrarel.Guide.Form_Guide>(guide, "formguide"), "uGuide1");
			Assert.Equal(pages[i], (F<TreeView>(g, "treeView_Contents").SelectedNode.Tag as Norrarel.Guide.GuideContentItem).TopicID);
		}

		// The update window (its checks are UpdateTests') shows, and hides rather than closes
		Click(f, "menuItem_Updates_Click");
		var up = F<Norrarel.Updates.Form_Updates>(f, "formUpdates");
		Assert.True(up.Visible);
		up.Close();
		// After Close the window is hidden but not disposed, so MainForm can show the same
		// instance again.
		Assert.False(up.IsDisposed);
		Assert.False(up.Visible);
	}

	[Fact]
	public void ExportsPlanPanelAndMaterialAtTheWindowsZoom()
	{
		MainForm f = Start();
		Draw(f, "Line", 20, 20, 200, 20);
		TreeView tv = Panel(f);
		tv.SelectedNode = tv.Nodes[0];
		MaterialRow(f);
		foreach (string export in new[] { "menuItem_ExportPlanImage_Click", "menuItem_ExportQuadroImage_Click", "menuItem_ExportMaterialImage_Click" })
		{
			// A zoom value of 20 is shown as 2x. An export at 20 must be exactly twice the width
			// and height of one at 10. The second window opens at 20, so the setting is kept
			// between opens.
			Size two = Export(f, export, x => Slide(x, "Zoom", 20));
			// The window opens again showing the zoom it applies
			Size one = Export(f, export, x =>
			{
				Assert.Equal(20, F<TrackBar>(x, "trackBar_Zoom").Value);
				Assert.Equal("2x", F<Label>(x, "label_zoom").Text);
				Slide(x, "Zoom", 10);
			});
			Assert.Equal(new Size(one.Width * 2, one.Height * 2), two);
		}
	}

	[Fact]
	public void ExportsAPlanClippedToHalfItsWidth()
	{
		MainForm f = Start();
		Draw(f, "Line", 20, 20, 200, 20);
		Size whole = Export(f, "menuItem_ExportPlanImage_Click", x => { });
		// A width slider of 50 halves the clipped width, rounded up: for example, an export 401
		// wide gives 201. The height is unchanged.
		Size half = Export(f, "menuItem_ExportPlanImage_Click", x => Slide(x, "Width", 50));
		Commons.quadroexportimagesettings.ClipBound.Width = 100; // the whole width again for the other exports
		Assert.Equal(new Size((whole.Width + 1) / 2, whole.Height), half);
	}

	// One real print, then a preview: the preview shows the pages and sends nothing to ~/PDF
	static void PrintThenPreview(Form p, string preview, int pages)
	{
		// The real print is expected to add one file to the PDF folder in the user's home
		// directory, counted against the files already there.
		string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
		int before = Directory.Exists(pdf) ? Directory.GetFiles(pdf).Length : 0;
		Func<int> printed = () => (Directory.Exists(pdf) ? Directory.GetFiles(pdf).Length : 0) - before;
		Call(p, "button_Print_Click", null, EventArgs.Empty);
		// 1500 pumps of 20 ms give the print up to about 30 seconds.
		Pump(() => printed() > 0, 1500);
		Assert.Equal(1, printed());
		Call(p, preview, null, EventArgs.Empty);
		var control = F<PrintPreviewControl>(p, "_printPreviewControl");
		// page_infos is a private field of PrintPreviewControl, read until it is no longer null,
		// which the test takes to mean the preview pages are ready.
		Pump(() => F<PreviewPageInfo[]>(control, "page_infos") != null);
		Assert.Equal(pages, F<PreviewPageInfo[]>(control, "page_infos").Length);
		// A further wait of about 3 seconds must not bring a second file, so the preview sends
		// nothing to the printer.
		Pump(() => printed() > 1, 150);
		Assert.Equal(1, printed());
	}

	[Fact]
	public void PreviewAfterAPrintOnlyPreviews()
	{
		MainForm f = Start();
		Draw(f, "Line", 20, 20, 200, 20);
		Panel(f);
		MaterialRow(f);
		Dialog<Norrarel.Print.Form_MainPrint>(() => Click(f, "menuItem_Print_Click"), p =>
		{
			Pump(() => p.Enabled);
			var source = F<ListView>(p, "listView_Source");
			foreach (string t in new[] { "Planimetria sinottica", "Lista dei materiali" })
				Call(p, "listBox_Destination_DragDrop", F<ListView>(p, "listView_Destination"), new DragEventArgs(new DataObject(source.Items.Cast<ListViewItem>().Single(i => i.Text == t)), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
			PrintThenPreview(p, "button_PreviewGlobal_Click", 2);
		});
		// The plan and panel print windows are previewed through these handlers. The panel print
		// gives three pages.
		Dialog<Form_Print>(() => Click(f, "menuItem_PrintPlan_Click"), p => PrintThenPreview(p, "checkBox_Visible_CheckedChanged", 1));
		Dialog<Form_QuadroPrint>(() => Click(f, "menuItem_PrintQuadri_Click"), p => PrintThenPreview(p, "checkBox_Fit_CheckedChanged", 3)); // relations, layout, schema
	}

	// The window at its start width, enlarged, and narrowed
	static int[] Widths(MainForm f) => new[] { f.Width, 1270, 1000 };

	[Fact]
	public void SchemaShowsThePaletteAndThePanelSymbolsAlsoComingFromTheOtherTabsAtEveryWidth()
	{
		PanelSymbol("Rele");
		try
		{
			MainForm f = Start();
			foreach (int width in Widths(f))
			{
				f.Width = width;
				// The panel tab is reached both from the plan tab and from the material tab, and
				// both bars must be fully visible each time.
				foreach (int from in new[] { 0, 2 })
				{
					Tab(f, from);
					Tab(f, 1);
					Shown(f, F<ToolStrip>(f, "toolStrip_Dist"));
					Shown(f, PanelSymbols(f));
				}
			}
		}
		finally { Remove("QuadroSymbols"); }
	}

	[Fact]
	public void PlanimetriaShowsEveryDrawingToolAndThePlanSymbolGroupsAtEveryWidth()
	{
		PlanSymbol(Path.Combine(Folder("Symbols"), "Luci"), "Lampada");
		try
		{
			MainForm f = Start();
			foreach (int width in Widths(f))
			{
				f.Width = width;
				Shown(f, F<ToolStrip>(f, "toolStrip_Draw"));
				Shown(f, PlanSymbols(f));
			}
		}
		finally { Remove("Symbols"); }
	}

	[Fact]
	public void SymbolSavedInEitherEditorShowsOnItsBarWithoutRestart()
	{
		MainForm f = Start();
		try
		{
			Dialog<Form_SymbolEditor>(() => Click(f, "menuItem_SymbolEditor_Click"), e =>
			{
				var p = F<DrawingPanel>(e, "drawingPanel1");
				p.SetActions(DrawingPanel.Actions.pen);
				// One pen click at (0, 10) on the drawing panel before the symbol is named and
				// saved.
				SymbolTests.Click(p, 0, 10);
				F<TextBox>(p, "textBox_Name").Text = "Presa";
				p.SaveData();
			});
			// The saved symbol must appear on the plan symbol bar in the running window.
			Shown(f, PlanSymbols(f));
			Tab(f, 1);
			Dialog<Form_QuadroSymbolEditor>(() => Click(f, "menuItem_QuadroSymbolEditor_Click"), e =>
			{
				F<TextBox>(e, "textBox_Name").Text = "Rele";
				// The panel symbol is saved from the panel tab, and the panel symbol bar must then
				// show.
				Call(e, "toolStripButton_Save_Click", null, EventArgs.Empty);
			});
			Shown(f, PanelSymbols(f));
		}
		finally
		{
			Remove("Symbols");
			Remove("QuadroSymbols");
		}
	}

	[Fact]
	public void LooseSymbolGetsBaseBesideTheGroupButtons()
	{
		PlanSymbol(Folder("Symbols"), "Presa");
		PlanSymbol(Path.Combine(Folder("Symbols"), "Luci"), "Lampada");
		PlanSymbol(Path.Combine(Folder("Symbols"), "Prese"), "Schuko");
		try
		{
			// The bar is built on a bare ToolStripPanel, outside any main window.
			ToolStrip bar = F<ToolStrip>(new ToolbarComponentMng(new ToolStripPanel(), 0), "ts");
			// The symbol in the root folder goes into a button named Base, beside one button per
			// subfolder. Names are sorted before the comparison.
			Assert.Equal(new[] { "Base", "Luci", "Prese" }, bar.Items.Cast<ToolStripItem>().Select(i => i.Name).OrderBy(n => n));
			Assert.Equal("Presa", Assert.Single(((ToolStripSplitButton)bar.Items["Base"]).DropDownItems.Cast<ToolStripItem>()).Name);
		}
		finally { Remove("Symbols"); }
	}

	[Fact]
	public void PaletteAndPanelSymbolButtonsDragOntoThePanelTree()
	{
		PanelSymbol("Rele");
		try
		{
			MainForm f = Start();
			Tab(f, 1);
			TreeView tv = NewPanel(f.SelectedWindow.workPanel1.distribution1.treeDistViewer1);
			object palette = F<DistToolStripMng>(f, "distToolStripMng"), symbols = F<ToolbarSymbolMng>(f, "toolbarSymbolMng");
			// Dropping near the bottom of the empty tree creates a root MT.
			DragTo(palette, F<ToolStripButton>(f, "toolStripButton_MT"), tv, new Point(5, tv.Height - 5));
			TreeNode mt = Assert.Single(tv.Nodes.Cast<TreeNode>());
			Assert.IsType<MagnetoTermico>(mt.Tag);
			// The point lies 2 pixels inside the MT node's bounds, so the next drops land on it.
			Point onMt = new Point(mt.Bounds.X + 2, mt.Bounds.Y + 2);
			DragTo(palette, F<ToolStripButton>(f, "toolStripButton_LOAD"), tv, onMt);
			DragTo(palette, F<ToolStripButton>(f, "toolStripButton_DISTR"), tv, onMt);
			DragTo(symbols, PanelSymbols(f).Items["Rele"], tv, onMt);
			// A DISTR under an MT is refused, so only the LOAD and the Rele symbol are expected as
			// children, in drop order.
			Assert.Equal(new[] { typeof(Load), typeof(QuadroCustomSymbol) }, mt.Nodes.Cast<TreeNode>().Select(n => n.Tag.GetType()));
		}
		finally { Remove("QuadroSymbols"); }
	}
}
