/*
 * Tests the floor-plan Drawer by calling its private mouse handlers through reflection and
 * counting its private shape list after drawing, saving, opening, undoing and resizing, plus a
 * TreeView-to-Quadro round trip. Mouse, DrawLine, ShownDrawer and ShapeCount are reused by the
 * other test classes. The tests share the static Commons.Action, so the assembly attribute runs
 * them one at a time.
 */
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Norrarel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlanTests
{
	/// <summary>
	/// Looks the handler up by name among non-public instance methods and invokes it with a null
	/// sender and a single-click MouseEventArgs at (x, y); a misspelt name makes GetMethod return
	/// null and the call throw.
	/// </summary>
	internal static void Mouse(Drawer d, string handler, int x, int y, MouseButtons b = MouseButtons.Left)
	{
		typeof(Drawer).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(d, new object[] { null, new MouseEventArgs(b, 1, x, y, 0) });
	}

	internal static void DrawLine(Drawer d, int x1, int y1, int x2, int y2)
	{
		// A line is a press and release at the start, a move with no button, then a press and
		// release at the end; each call adds one shape, as the counts below show.
		Commons.Action = Actions.Line;
		Mouse(d, "Drawer_MouseDown", x1, y1);
		Mouse(d, "Drawer_MouseUp", x1, y1);
		Mouse(d, "Drawer_MouseMove", x2, y2, MouseButtons.None);
		Mouse(d, "Drawer_MouseDown", x2, y2);
		Mouse(d, "Drawer_MouseUp", x2, y2);
	}

	/// <summary>A drawer on a shown form: shapes build their paths while painted.</summary>
	internal static Drawer ShownDrawer()
	{
		var d = new Drawer { Dock = DockStyle.Fill };
		var f = new Form { Width = 800, Height = 600 };
		f.Controls.Add(d);
		f.Show();
		return d;
	}

	internal static int ShapeCount(Drawer d)
	{
		// The private field is cast to the non-generic IList, so only its Count is relied on.
		return ((System.Collections.IList)typeof(Drawer).GetField("Shapes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).Count;
	}

	[Fact]
	public void SavedPlanOpensWithItsShapes()
	{
		var d = ShownDrawer();
		DrawLine(d, 10, 10, 100, 100);
		DrawLine(d, 20, 200, 150, 200);
		Assert.Equal(2, ShapeCount(d));
		var ms = new MemoryStream();
		IFormatter f = new BinaryFormatter();
		d.Save(ms, ref f, "plan.nrl");
		ms.Position = 0;
		var d2 = ShownDrawer();
		d2.Open(ms, ref f, "plan.nrl");
		Assert.Equal(2, ShapeCount(d2));
		// Opened over a plan with a history, the last new line is undone
		ms.Position = 0;
		d.Open(ms, ref f, "plan.nrl");
		DrawLine(d, 30, 300, 200, 300);
		DrawLine(d, 30, 350, 200, 350);
		d.Undo();
		// Two lines from the file plus two drawn make four shapes; one Undo leaves three.
		Assert.Equal(3, ShapeCount(d));
	}

	[Fact]
	public void PlanWithAShapePastTheOriginStillResizes()
	{
		var d = ShownDrawer();
		// One press and release at (2, 2), close to the top-left corner, must leave one shape that
		// survives undocking and resizing to 700 by 500.
		Commons.Action = Actions.Poly;
		Commons.PolyLates = 3;
		Mouse(d, "Drawer_MouseDown", 2, 2);
		Mouse(d, "Drawer_MouseUp", 2, 2);
		d.Dock = DockStyle.None;
		d.Size = new System.Drawing.Size(700, 500);
		Assert.Equal(1, ShapeCount(d));
	}

	[Fact]
	public void PanelTreeSurvivesTreeViewRoundTrip()
	{
		var tm = new TreeManager();
		var tv = new TreeView();
		var root = new TreeNode("MT") { Tag = new MagnetoTermico() };
		root.Nodes.Add(new TreeNode("LOAD") { Tag = new Load() });
		tv.Nodes.Add(root);
		Quadro q = tm.ConvertFromRawDataToQuadro(tv, new QuadroMeasures(), new BoxDisposition());
		var tv2 = new TreeView();
		tm.ConvertFromQuadroToRawData(tv2, q);
		Assert.IsType<MagnetoTermico>(tv2.Nodes[0].Tag);
		Assert.IsType<Load>(tv2.Nodes[0].Nodes[0].Tag);
	}
}
