/*
 * Tests the panel editor that WorkPanel shows on its second tab: components added from context
 * menus and dropped from the palette, refused children, moving, copying and removing nodes, edits
 * reaching the Quadro the diagram draws, measures and enclosure placement in the details dialog,
 * links in the relations dialog, zoom, and saving and opening. Handlers and menu items are reached
 * by reflection through F and Call. Modal dialogs are driven by Dialog, which polls for the form
 * with a timer. Shape turns a node tree into text so the TreeView and the Quadro tree can be
 * compared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Norrarel;
using Norrarel.ToolsPrograms.QuadroDrawer.Box;
using Norrarel.ToolsPrograms.QuadroDrawer.Relations;
using Xunit;

public class SchemaTests
{
	const BindingFlags NP = BindingFlags.NonPublic | BindingFlags.Instance;
	internal static T F<T>(object o, string name) => (T)o.GetType().GetField(name, NP).GetValue(o);
	internal static void Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, NP).Invoke(o, a);

	// The Schema tab as WorkPanel creates it, on a shown window
	static TreeDistViewer Shown(out WorkPanel w)
	{
		w = new WorkPanel { Dock = DockStyle.Fill };
		var f = new Form { Size = new Size(1000, 700) };
		f.Controls.Add(w);
		f.Show();
		// Tab 1 is selected before the viewer is used; the viewer returned is the one inside
		// w.distribution1.
		F<TabControl>(w, "tabControl1").SelectedIndex = 1;
		return w.distribution1.treeDistViewer1;
	}

	internal static TreeView NewPanel(TreeDistViewer t)
	{
		// The last tab is taken as the one the new button just added, and its first control as the
		// panel's TreeView.
		F<ToolStripButton>(t, "toolStripButton_new").PerformClick();
		var tc = F<TabControl>(t, "tabControl_Quadro");
		tc.SelectedIndex = tc.TabCount - 1;
		return (TreeView)tc.SelectedTab.Controls[0];
	}

	// Right click on a node (or on empty space), then a context menu item
	internal static void Menu(TreeDistViewer t, TreeView tv, TreeNode on, string item)
	{
		// The item is the private field name of the menu item; a null node stands for empty space.
		tv.SelectedNode = on;
		F<ToolStripMenuItem>(t, item).PerformClick();
	}

	internal static DragEventArgs Drop(TreeView tv, TreeNode on, object data, DragDropEffects eff = DragDropEffects.Move)
	{
		// The point is 2 pixels inside the node's bounds, or 5 pixels from the tree's left and
		// bottom edges for empty space, then turned into screen coordinates as DragEventArgs
		// carries them.
		Point p = on == null ? new Point(5, tv.Height - 5) : new Point(on.Bounds.X + 2, on.Bounds.Y + 2);
		p = tv.PointToScreen(p);
		return new DragEventArgs(new DataObject(data), 0, p.X, p.Y, eff, eff);
	}

	internal static void Dialog<T>(Action open, Action<T> act) where T : Form
	{
		// Every 100 ms the timer looks for an open form of type T, runs act on it once and closes
		// it; an exception from act is kept and thrown after open() returns so the test fails.
		// Ticks need a running message loop, and if no T appears the timer is stopped and act
		// never runs.
		Exception err = null;
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			foreach (Form f in Application.OpenForms)
				if (f is T) { timer.Stop(); try { act((T)f); } catch (Exception x) { err = x; } f.Close(); return; }
		};
		timer.Start();
		open();
		timer.Stop();
		if (err != null) throw err;
	}

	// A panel MT > (DIFF > FUSE, LOAD, MTDIFF), the FUSE dropped from the palette
	static TreeView Filled(TreeDistViewer t)
	{
		TreeView tv = NewPanel(t);
		Menu(t, tv, null, "magnetotermicoToolStripMenuItem");
		Menu(t, tv, tv.Nodes[0], "differenzialePuroToolStripMenuItem");
		Menu(t, tv, tv.Nodes[0], "utilizzatoreToolStripMenuItem");
		Menu(t, tv, tv.Nodes[0], "bloccoMTDiffToolStripMenuItem");
		// The string "FUSE" dropped on the DIFF node must first be allowed as a move by DragOver.
		var e = Drop(tv, tv.Nodes[0].Nodes[0], "FUSE");
		Call(t, "treeView1_DragOver", tv, e);
		Assert.Equal(DragDropEffects.Move, e.Effect);
		Call(t, "treeView1_DragDrop", tv, e);
		return tv;
	}

	[Fact]
	public void ComponentsAddedFromMenuAndPalette()
	{
		TreeView tv = Filled(Shown(out _));
		Assert.Single(tv.Nodes);
		Assert.IsType<MagnetoTermico>(tv.Nodes[0].Tag);
		Assert.IsType<Differenziale>(tv.Nodes[0].Nodes[0].Tag);
		Assert.IsType<Load>(tv.Nodes[0].Nodes[1].Tag);
		Assert.IsType<BloccoDifferenziale>(tv.Nodes[0].Nodes[2].Tag);
		Assert.IsType<Fusibile>(tv.Nodes[0].Nodes[0].Nodes[0].Tag);
	}

	[Fact]
	public void LeafComponentRefusesChildren()
	{
		TreeDistViewer t = Shown(out _);
		TreeView tv = Filled(t);
		TreeNode load = tv.Nodes[0].Nodes[1];
		// A menu add, a palette drop and a node drag onto the Load must all leave it without
		// children; DragOver refuses both drags.
		Menu(t, tv, load, "magnetotermicoToolStripMenuItem");
		var e = Drop(tv, load, "FUSE");
		Call(t, "treeView1_DragOver", tv, e);
		Assert.Equal(DragDropEffects.None, e.Effect);
		// The drop handler is called even though DragOver refused it, to show the drop itself adds
		// nothing.
		Call(t, "treeView1_DragDrop", tv, Drop(tv, load, "FUSE"));
		var m = Drop(tv, load, tv.Nodes[0].Nodes[2]);
		Call(t, "treeView1_DragOver", tv, m);
		Assert.Equal(DragDropEffects.None, m.Effect);
		Assert.Empty(load.Nodes);
	}

	[Fact]
	public void NodesMovedCopiedAndDeleted()
	{
		TreeDistViewer t = Shown(out _);
		TreeView tv = Filled(t);
		TreeNode mt = tv.Nodes[0], diff = mt.Nodes[0], blocco = mt.Nodes[2];
		// Dropping the BloccoDifferenziale node on DIFF moves it there; copying DIFF to empty
		// space then adds a second root with its children, holding new component objects.
		Call(t, "treeView1_DragDrop", tv, Drop(tv, diff, blocco));
		Assert.Same(diff, blocco.Parent);
		Call(t, "treeView1_DragDrop", tv, Drop(tv, null, diff, DragDropEffects.Copy));
		Assert.Equal(2, tv.Nodes.Count);
		Assert.IsType<BloccoDifferenziale>(tv.Nodes[1].Nodes[1].Tag);
		Assert.NotSame(diff.Tag, tv.Nodes[1].Tag);
		Menu(t, tv, tv.Nodes[1], "removeToolStripMenuItem");
		// Removing the copied root as an element lifts its two children to the top: three roots,
		// the Fusibile first of them.
		Assert.Equal(3, tv.Nodes.Count);
		Assert.IsType<Fusibile>(tv.Nodes[1].Tag);
		Menu(t, tv, mt, "removeBrenchToolStripMenuItem");
		// Removing the MT branch leaves the two lifted roots; the detached MT still holds DIFF.
		Assert.Equal(2, tv.Nodes.Count);
		Assert.Same(diff, mt.Nodes[0]);
	}

	// The tree as text, e.g. "MagnetoTermico(Load,Fusibile)"
	static string Shape(TreeNodeCollection nodes) => string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Tag.GetType().Name + (n.Nodes.Count > 0 ? "(" + Shape(n.Nodes) + ")" : "")));
	static string Shape(Node n) => n.Tag.GetType().Name + (n.Child.Count > 0 ? "(" + string.Join(",", n.Child.Select(Shape)) + ")" : "");

	[Fact]
	public void SubNodesRemovedAsElementOrBranch()
	{
		TreeDistViewer t = Shown(out WorkPanel w);
		TreeView tv = Filled(t);
		TreeNode mt = tv.Nodes[0], fuse = mt.Nodes[0].Nodes[0];
		Menu(t, tv, fuse, "utilizzatoreToolStripMenuItem");
		Menu(t, tv, fuse, "removeToolStripMenuItem"); // third level: its LOAD moves up to the DIFF
		Menu(t, tv, mt.Nodes[0], "removeToolStripMenuItem"); // second level: its LOAD moves up to the MT
		// The LOAD lifted from DIFF goes after the BloccoDifferenziale, not into DIFF's place.
		Assert.Equal("MagnetoTermico(Load,BloccoDifferenziale,Load)", Shape(tv.Nodes));
		Menu(t, tv, mt.Nodes[1], "utilizzatoreToolStripMenuItem");
		Menu(t, tv, mt.Nodes[1], "magnetotermicoToolStripMenuItem");
		Menu(t, tv, mt.Nodes[1].Nodes[0], "removeBrenchToolStripMenuItem");
		Menu(t, tv, mt.Nodes[1], "removeBrenchToolStripMenuItem");
		Menu(t, tv, mt.Nodes[0], "removeToolStripMenuItem");
		// Blocco gets LOAD and MT; its LOAD branch goes, then the whole Blocco branch, then the
		// first Load as an element, leaving one Load.
		Assert.Equal("MagnetoTermico(Load)", Shape(tv.Nodes));
		// The Quadro the diagram drawer holds must match the TreeView.
		Assert.Equal(Shape(tv.Nodes), Shape(F<Quadro>(w.distribution1.drawerDist1, "_selquadro").Tree.RootNode));
		var ms = new MemoryStream();
		IFormatter fmt = new BinaryFormatter();
		w.Save(ms, ref fmt, "doc.nrl");
		ms.Position = 0;
		Shown(out WorkPanel w2);
		w2.Open(ms, ref fmt, "doc.nrl");
		Assert.Equal(Shape(tv.Nodes), Shape(w2.distribution1.GetQuadri()[0].Tree.RootNode));
	}

	[Fact]
	public void EditedComponentRedrawsDiagram()
	{
		TreeDistViewer t = Shown(out WorkPanel w);
		TreeView tv = Filled(t);
		int draws = 0;
		// draws counts refresh events over both the selection and the edit; exactly one is
		// expected.
		t.QuadriRefreshEvent += (q, sel) => draws++;
		Call(t, "treeView1_AfterSelect", tv, new TreeViewEventArgs(tv.Nodes[0], TreeViewAction.ByMouse));
		((StringEditor)w.distribution1.Controls.Find("stringEditor_Text", true)[0]).SetValue("Q9");
		Assert.Equal("Q9", ((IElectricComponents)tv.Nodes[0].Tag).Text);
		Assert.Equal(1, draws);
		Assert.Equal("Q9", ((IElectricComponents)F<Quadro>(w.distribution1.drawerDist1, "_selquadro").Tree.RootNode.Tag).Text);
	}

	[Fact]
	public void MeasuresSetAndComponentsPlacedInEnclosure()
	{
		TreeDistViewer t = Shown(out _);
		TreeView tv = Filled(t);
		var mt = (IElectricComponents)tv.Nodes[0].Tag;
		var diff = (IElectricComponents)tv.Nodes[0].Nodes[0].Tag;
		Dialog<Form_QuadroDetails>(() => F<ToolStripButton>(t, "toolStripButton_Properties").PerformClick(), f =>
		{
			var grid = F<PropertyGrid>(f, "propertyGrid_Measures");
			PropertyDescriptorCollection p = TypeDescriptor.GetProperties(grid.SelectedObject);
			// Measures are set through the grid's property descriptors on its selected object, as
			// the grid itself would.
			p["NomeQuadro"].SetValue(grid.SelectedObject, "QG");
			p["NumeroModuli18mm"].SetValue(grid.SelectedObject, 12);
			var box = F<PictureBox>(f, "pictureBox_Box");
			box.Refresh();
			// The grid offset is read after the refresh has drawn the box.
			Point o = F<GridMng>(F<BoxImageDrawer>(f, "BID"), "Gridmng").TotalOffsett;
			Action<IElectricComponents, int> drag = (iec, col) =>
			{
				// Each component is dragged by its ID to a point 2 pixels inside a column; column
				// 2 is o.X + 40.
				Point s = box.PointToScreen(new Point(o.X + col * 19 + 2, o.Y + 2));
				var e = new DragEventArgs(new DataObject(iec.ID), 0, s.X, s.Y, DragDropEffects.Move, DragDropEffects.None);
				Call(f, "pictureBox_Box_DragOver", box, e);
				Call(f, "pictureBox_Box_DragDrop", box, e);
			};
			drag(mt, 0);
			drag(diff, 1);
			// Dropped at column 1, right beside the MT, DIFF stays unplaced; at column 2 it ends
			// up on row 0, column 2.
			Assert.False(diff.BoxComponentItem.Placed);
			drag(diff, 2);
		});
		Assert.Equal("QG", t.GetSelQuadro().Measures.NomeQuadro);
		// After the dialog closes the new name is in the panel's measures and on its tab.
		Assert.Equal("QG", tv.Parent.Text);
		Assert.True(mt.BoxComponentItem.Placed);
		Assert.Equal(new[] { 0, 0, 2 }, new[] { mt.BoxComponentItem.Column, diff.BoxComponentItem.Row, diff.BoxComponentItem.Column });
	}

	[Fact]
	public void PanelsLinkedInRelationsWindow()
	{
		TreeDistViewer t = Shown(out _);
		Filled(t);
		Filled(t);
		var q = t.GetQuadri();
		Dialog<Form_QuadroRelations>(() => F<ToolStripButton>(t, "toolStripButton_Relations").PerformClick(), f =>
		{
			var rc = F<RelationControl>(f, "relationControl1");
			var tree = F<TreeView>(rc, "treeViewQuadri");
			// The second panel dropped on the first becomes its child, so both the parent ID and
			// the child list change.
			Call(rc, "treeViewQuadri_DragDrop", tree, Drop(tree, tree.Nodes[0], tree.Nodes[1]));
		});
		Assert.Equal(q[0].ID, q[1].ParentID);
		Assert.Equal(new[] { q[1].ID }, q[0].ChildID);
	}

	[Fact]
	public void ZoomIsClampedAndStepped()
	{
		Shown(out WorkPanel w);
		w.SetZoom(20f);
		w.ZoomOut();
		// Starting from SetZoom(20f), one ZoomOut must leave the drawer's private ZoomFact at
		// exactly 9.75.
		Assert.Equal(9.75f, F<float>(w.distribution1.drawerDist1, "ZoomFact"));
	}

	[Fact]
	public void SavedDocumentOpensWithPanelsMeasuresAndRelations()
	{
		TreeDistViewer t = Shown(out WorkPanel w);
		Filled(t);
		Filled(t);
		var q = t.GetQuadri();
		Assert.Equal(2, q.Count);
		q[1].Measures.NumeroFile = 3;
		q[1].ParentID = q[0].ID;
		// The link is made by hand on both sides, parent ID and child list, before saving.
		q[0].ChildID.Add(q[1].ID);
		var ms = new MemoryStream();
		IFormatter fmt = new BinaryFormatter();
		w.Save(ms, ref fmt, "doc.nrl");
		ms.Position = 0;
		TreeDistViewer t2 = Shown(out WorkPanel w2);
		w2.Open(ms, ref fmt, "doc.nrl");
		var q2 = w2.distribution1.GetQuadri();
		Assert.Equal(2, q2.Count);
		Assert.Equal(3, q2[1].Measures.NumeroFile);
		Assert.Equal(q2[0].ID, q2[1].ParentID);
		Assert.Equal(new[] { q2[1].ID }, q2[0].ChildID);
		// The second panel's tree is read from its tab in the newly opened viewer.
		TreeView tv = (TreeView)F<TabControl>(t2, "tabControl_Quadro").TabPages[1].Controls[0];
		Assert.IsType<Fusibile>(tv.Nodes[0].Nodes[0].Nodes[0].Tag);
		Assert.IsType<BloccoDifferenziale>(tv.Nodes[0].Nodes[2].Tag);
	}

	[Fact]
	public void DocumentWindowOpensOnMono()
	{
		var win = new Window();
		var f = new Form();
		f.Controls.Add(win);
		f.Show();
		win.SelectWindow(true);
		win.SetName("Progetto 1");
		Assert.Equal("Progetto 1", win.GetName());
	}
}
