/*
 * Builds a document the way the main window does, with a plan, two boards and a material list, and
 * wires a Form_MainPrint to them through its print events. The tests then read print sources out
 * of its private source list, check the page count and page size each one gives for the printable
 * area, check how zooming the full plan raises its page count, and check page numbering with an
 * offset and the rendered preview. F and Call reach private fields and handlers by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norrarel;
using Norrarel.Print;
using Norrarel.Print.GUISettings;
using Xunit;

// Needs a printer for the page settings (.ci/run adds a CUPS PDF printer).
public class PrintTests
{
	const BindingFlags NP = BindingFlags.NonPublic | BindingFlags.Instance;
	/// <summary>
	/// F and Call only see non-public instance members; a wrong name throws on the null lookup
	/// result.
	/// </summary>
	static T F<T>(object o, string name) => (T)o.GetType().GetField(name, NP).GetValue(o);
	static void Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, NP).Invoke(o, a);

	/// <summary>
	/// A Quadro named by its MagnetoTermico root, which has two Load children.
	/// </summary>
	static Quadro Board(string name)
	{
		var tv = new TreeView();
		var root = new TreeNode(name) { Tag = new MagnetoTermico() };
		root.Nodes.Add(new TreeNode("L1") { Tag = new Load() });
		root.Nodes.Add(new TreeNode("L2") { Tag = new Load() });
		tv.Nodes.Add(root);
		return new TreeManager().ConvertFromRawDataToQuadro(tv, new QuadroMeasures(), new BoxDisposition());
	}

	// As the main window: a plan, two boards, a material list, and the print window subscribed to them
	static Form_MainPrint Document(out Drawer d)
	{
		// The line from (10, 10) to (700, 500) spans most of the 800 by 600 form, so the plan has
		// content on the page.
		d = PlanTests.ShownDrawer();
		PlanTests.DrawLine(d, 10, 10, 700, 500);
		var quadri = new List<Quadro> { Board("Q1"), Board("Q2") };
		var dist = new DrawerDist();
		d.FindForm().Controls.Add(dist);
		dist.SetSettings(new ApplicationSettings());
		dist.DrawQuadri(quadri, null);
		var m = new Norrarel.Material.Material();
		// The material list asks for boards through this event, which hands back the same two
		// boards the DrawerDist shows.
		m.QuadriRequestEvent += () => quadri;
		m.SetSettings(new ApplicationSettings());
		d.FindForm().Controls.Add(m);
		Call(m, "button_new_Click", null, EventArgs.Empty);
		Call(m, "button_Insert_Click_1", null, EventArgs.Empty);
		var fp = new Form_Print();
		// Plan pages go through Form_Print, which gets its image from d.Print; board pages come
		// straight from the DrawerDist and material pages from the material control.
		fp.DrawPreviewEvent += d.Print;
		var mp = new Form_MainPrint();
		mp.PlanimetryPrintEvent += fp.GetPages;
		mp.QuadroRelationTreePrintEvent += dist.PrintRelationsTree;
		mp.QuadroRelationPrintEvent += dist.PrintRelations;
		mp.QuadroSchemaPrintEvent += dist.PrintSchema;
		mp.QuadroDispositionPrintEvent += dist.PrintBox;
		mp.QuadroCombiPrintEvent += dist.PrintCombiSchemaBox;
		mp.MaterialPrintEvent += m.PrintToPrinter;
		return mp;
	}

	/// <summary>
	/// Single throws unless exactly one source item has this text.
	/// </summary>
	static ListViewItem Item(Form_MainPrint mp, string text) => F<ListView>(mp, "listView_Source").Items.Cast<ListViewItem>().Single(i => i.Text == text);

	// Form_MainPrint's page: the printable area inside the margins
	static Rectangle Page()
	{
		var p = Commons.PageSettings;
		// For example, bounds of 850 by 1100 with 100 margins on every side give the rectangle
		// (100, 100, 650, 900).
		return new Rectangle(p.Margins.Left, p.Margins.Top, p.Bounds.Right - p.Margins.Right - p.Margins.Left, p.Bounds.Bottom - p.Margins.Bottom - p.Margins.Top);
	}

	/// <summary>
	/// The expected counts follow from the two boards built in Document.
	/// </summary>
	[Theory]
	[InlineData("Planimetria sinottica", 1)]
	[InlineData("Relazione tra quadri ridotta", 1)]
	[InlineData("Relazione tra quadri intero", 1)]
	[InlineData("Relazione tra quadri sinottica", 1)]
	[InlineData("Alternato intero", 4)] // each board: layout, then schema
	[InlineData("Alternato sinottico", 4)]
	[InlineData("Schema intero", 2)]
	[InlineData("Schema sinottico", 2)]
	[InlineData("Disposizione intero", 2)]
	[InlineData("Disposizione sinottico", 2)]
	[InlineData("Lista dei materiali", 1)]
	public void EachPageTypeGivesItsPages(string type, int count)
	{
		// Each source item's Tag is its settings control, and every page it gives must be exactly
		// the printable size.
		var ui = (CommonPrintInterface)Item(Document(out _), type).Tag;
		Assert.Equal(count, ui.GetPageCount(Page()));
		Assert.All(ui.GetPages(Page()), p => Assert.Equal(Page().Size, p.Size));
	}

	[Fact]
	public void FullPlanTakesThePagesItNeedsAtItsZoom()
	{
		var ui = (UPlanimetryPrint_Full)Item(Document(out Drawer d), "Planimetria intera").Tag;
		F<TrackBar>(ui, "trackBar_Zoom").Value = 30;
		Call(ui, "trackBar_Zoom_Scroll", null, EventArgs.Empty);
		Size plan = d.Print(ui.PrintSettings).Size;
		// Ceiling division: a 1500 by 1000 plan on 650 by 900 pages gives (1500 + 649) / 650 = 3
		// across and (1000 + 899) / 900 = 2 down, six pages.
		int across = (plan.Width + Page().Width - 1) / Page().Width, down = (plan.Height + Page().Height - 1) / Page().Height;
		// More than two pages shows that zoom 30 spreads the plan over several pages.
		Assert.True(across * down > 2);
		Assert.Equal(across * down, ui.GetPageCount(Page()));
	}

	[Fact]
	public void PagesAreNumberedWithOffsetsAndPreviewed()
	{
		var mp = Document(out _);
		Call(mp, "toolStripButton5_Click", null, EventArgs.Empty); // last page, before any preview
		var dest = F<ListView>(mp, "listView_Destination");
		foreach (string t in new[] { "Relazione tra quadri ridotta", "Schema intero", "Lista dei materiali" })
		{
			var i = Item(mp, t);
			i.Remove();
			dest.Items.Add(i);
		}
		// With offset 2 on the second item it starts at 1 + 1 + 2 = 4; its two pages run 4 to 5,
		// so the material page becomes 6.
		F<NumericUpDown>(dest.Items[1].Tag, "numericUpDown_PageOffsett").Value = 2;
		Assert.Equal(new[] { "1-1", "4-5", "6-6" }, dest.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
		Call(mp, "button_PreviewGlobal_Click", null, EventArgs.Empty);
		// Pages 2 and 3 are skipped by the offset, so four images are made.
		Assert.Equal(new[] { 1, 4, 5, 6 }, F<List<PrintingPage>>(mp, "_PrintedImages").Select(p => p.PageNumber));
		var preview = new PreviewPrintController();
		var doc = F<PrintDocument>(mp, "printDocument1");
		doc.PrintController = preview;
		// PreviewPrintController keeps each printed page as an image instead of sending it to the
		// printer.
		doc.Print();
		Assert.Equal(4, preview.GetPreviewPageInfo().Length);
		var shot = new Bitmap(preview.GetPreviewPageInfo()[1].Image);
		// The second preview page, numbered 4, must hold at least one non-transparent pixel whose
		// red is below 128.
		Assert.Contains(Enumerable.Range(0, shot.Width * shot.Height).Select(k => shot.GetPixel(k % shot.Width, k / shot.Width)), c => c.A > 0 && c.R < 128);
	}
}
