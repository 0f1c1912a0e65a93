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
		return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	static void Call(object o, string name, params object[] args)
	{
		o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
	}

	// A click on one cell of DrawingPanel's grid (column x, row y)
	static void Click(DrawingPanel p, int x, int y)
	{
		var c = ((List<DrawingCell>)Get(p, "Cells"))[x * 50 + y];
		var e = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
		Call(p, "dc_MouseEnter", c, EventArgs.Empty);
		Call(p, "dc_MouseDown", c, e);
		Call(p, "dc_MouseUp", c, e);
	}

	[Fact]
	public void PlanSymbolSavedInGroupIsOnSymbolsBarAndPlaced()
	{
		string symbols = Path.Combine(Application.StartupPath, "Symbols");
		bool existed = Directory.Exists(symbols);
		string group = Path.Combine(symbols, "ProvaGruppo");
		Directory.CreateDirectory(group);
		try
		{
			var p = (DrawingPanel)Get(new Form_SymbolEditor(), "drawingPanel1");
			p.SetActions(DrawingPanel.Actions.pen);
			Click(p, 0, 10);
			Click(p, 49, 30);
			p.SetActions(DrawingPanel.Actions.line);
			Click(p, 1, 10);
			Click(p, 48, 30);
			var tree = (TreeView)Get(p, "treeView1");
			foreach (TreeNode n in tree.Nodes)
				if (n.Text == "ProvaGruppo") tree.SelectedNode = n;
			((TextBox)Get(p, "textBox_Name")).Text = "Presa";
			p.SaveData();
			Assert.True(File.Exists(Path.Combine(group, "Presa.esm")));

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
		Assert.False(p.CheckPins());
		Click(p, 0, 10);
		Assert.True(p.CheckPins());
		Click(p, 0, 11);
		Assert.False(p.CheckPins());
	}
}
