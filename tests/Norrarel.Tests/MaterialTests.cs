/*
 * Drives the Material list control as a user would, reaching its private fields and handlers by
 * reflection: choosing a material type, pressing Insert, editing grid cells, then checking row
 * items, totals, saving and reopening, and printing. New places the control in a shown form, with
 * boards supplied through QuadriRequestEvent, and F and Call read fields and invoke handlers by
 * name. Refused closes the modal warning that some Insert presses open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Windows.Forms;
using Norrarel;
using Norrarel.Material.Export;
using Norrarel.Material.ExportText;
using Norrarel.Material.MaterialItemTypes.Gui;
using Norrarel.Material.MaterialItemTypes.Schema;
using Norrarel.Material.MaterialItemTypes;
using Xunit;

public class MaterialTests
{
	const BindingFlags NP = BindingFlags.NonPublic | BindingFlags.Instance;

	// As WorkPanel: Materiale tab shown, boards from the schema tab, document settings
	static Norrarel.Material.Material New(List<Quadro> quadri)
	{
		var m = new Norrarel.Material.Material();
		m.QuadriRequestEvent += () => quadri;
		m.SetSettings(new ApplicationSettings());
		m.Dock = DockStyle.Fill;
		var f = new Form { Size = new Size(900, 600) };
		f.Controls.Add(m);
		f.Show();
		return m;
	}

	/// <summary>
	/// t names the declaring type when the private field is not on o's runtime type, as for the
	/// SchemaViewer fields read from the schema panel.
	/// </summary>
	static T F<T>(object o, string name, Type t = null) => (T)(t ?? o.GetType()).GetField(name, NP).GetValue(o);
	static void Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, NP).Invoke(o, a);
	static DataGridView Grid(Norrarel.Material.Material m) => F<DataGridView>(m, "dataGridView1");
	static void Insert(Norrarel.Material.Material m) => Call(m, "button_Insert_Click_1", null, EventArgs.Empty);

	// The user picks "Manuale", Insert, then types the cells of the new row
	static void AddManual(Norrarel.Material.Material m, string code, string qty, string price)
	{
		// Index 0 picks the manual type, whose rows carry a MaterialManual in their Tag.
		F<ComboBox>(m, "comboBox_MaterialType").SelectedIndex = 0;
		Call(m, "button_new_Click", null, EventArgs.Empty);
		Insert(m);
		var r = Grid(m).Rows[Grid(m).Rows.Count - 1];
		// Columns used: 1 code, 3 quantity, 4 name, 5 brand, 7 unit price, all entered as typed
		// strings.
		r.Cells[1].Value = code; r.Cells[3].Value = qty; r.Cells[4].Value = "Nome " + code; r.Cells[5].Value = "Marca"; r.Cells[7].Value = price;
		// Ending the edit on column 7 is the step the tests rely on to carry the typed cells into
		// the row's item.
		Call(m, "dataGridView1_CellEndEdit", null, new DataGridViewCellEventArgs(7, r.Index));
	}

	// The warning box is closed as the user would
	static void Refused(Action a)
	{
		// A WinForms timer keeps ticking inside the modal box's own message loop, so it can find
		// and close the box; without it a() would not return.
		var t = new Timer { Interval = 100 };
		t.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { t.Stop(); f.Close(); return; } };
		t.Start();
		a();
		t.Stop();
	}

	/// <summary>
	/// The panel of the chosen material type is the first child of panel_Config.
	/// </summary>
	static Control Panel(Norrarel.Material.Material m) => F<Panel>(m, "panel_Config").Controls[0];

	[Fact]
	public void ManualRowIsAddedAndFilled()
	{
		var m = New(new List<Quadro>());
		AddManual(m, "A1", "3", "2.5");
		var item = Assert.IsType<MaterialManual>(Grid(m).Rows[0].Tag);
		Assert.Equal("A1", item.CodiceArticolo);
		Assert.Equal(3, item.Quantita);
		Assert.Equal(2.5f, item.PriceUnitary);
	}

	[Fact]
	public void SchemaPanelInsertsTickedComponentsAsOneRow()
	{
		var tv = new TreeView();
		var root = new TreeNode("MT") { Tag = new MagnetoTermico() };
		root.Nodes.Add(new TreeNode("L1") { Tag = new Load() });
		root.Nodes.Add(new TreeNode("L2") { Tag = new Load() });
		tv.Nodes.Add(root);
		// One board: a breaker with two loads under it.
		Quadro q = new TreeManager().ConvertFromRawDataToQuadro(tv, new QuadroMeasures(), new BoxDisposition());
		var m = New(new List<Quadro> { q });
		F<ComboBox>(m, "comboBox_MaterialType").SelectedIndex = 1;
		TreeView tree = F<TreeView>(Panel(m), "treeViewQuadri", typeof(SchemaViewer));
		TreeNode mt = tree.Nodes[0].Nodes[0];
		// With nothing ticked, Insert warns and adds no row.
		Refused(() => Insert(m));
		Assert.Equal(0, Grid(m).Rows.Count);
		mt.Nodes[0].Checked = true;
		mt.Nodes[1].Checked = true;
		// Selecting a ticked component keeps its tick; "Non considerare" clears it
		tree.SelectedNode = mt.Nodes[1];
		Assert.True(mt.Nodes[1].Checked);
		F<ToolStripMenuItem>(Panel(m), "nonConsiderareToolStripMenuItem", typeof(SchemaViewer)).PerformClick();
		Assert.False(mt.Nodes[1].Checked);
		F<ToolStripMenuItem>(Panel(m), "consideraToolStripMenuItem", typeof(SchemaViewer)).PerformClick();
		mt.Nodes[1].Checked = true;
		Insert(m);
		// The two ticked loads become a single row with quantity "2".
		Assert.Equal("2", Assert.Single(Grid(m).Rows.Cast<DataGridViewRow>()).Cells[3].Value);
		Assert.True(((IElectricComponents)mt.Nodes[1].Tag).MaterialInfo.Placed);
		Grid(m).ClearSelection();
		Grid(m).Rows[0].Selected = true;
		// Selecting that row makes the panel report the ids of the same two components.
		Assert.Equal(2, ((UMaterialSchema)Panel(m)).GetCheckedIds().Count);
	}

	[Fact]
	public void UserLibraryItemBecomesARow()
	{
		string dir = Application.StartupPath + "\\" + Commons.MaterialLibRelativePath;
		Directory.CreateDirectory(dir);
		string file = dir + "\\MaterialTests.sml";
		// The library file is a deflated stream of values serialised one by one, ending with the
		// fields the final assertion reads back.
		using (var ds = new DeflateStream(File.Create(file), CompressionMode.Compress))
			foreach (object o in new object[] { "01/01/2024", "Cavi", 1, "C10", "Cavo", "Acme", 1.5f, "Cavo 1,5 mm" })
				new BinaryFormatter().Serialize(ds, o);
		var m = New(new List<Quadro>());
		F<ComboBox>(m, "comboBox_MaterialType").SelectedIndex = 2;
		var ul = Panel(m);
		F<ListView>(ul, "listView_Files").Items.Cast<ListViewItem>().Single(i => i.Text == "MaterialTests").Selected = true;
		Call(ul, "listView_Files_DoubleClick", null, EventArgs.Empty);
		// The file can go once the double click has loaded its items into listView_Items.
		File.Delete(file);
		F<ListView>(ul, "listView_Items").Items[0].Selected = true;
		Insert(m);
		var item = Assert.IsType<MaterialUserList>(Grid(m).Rows[0].Tag);
		Assert.Equal(new object[] { "C10", "Cavo", "Acme", 1.5f }, new object[] { item.CodiceArticolo, item.NomeArticolo, item.MarcaModello, item.PriceUnitary });
	}

	[Fact]
	public void TotalsFollowQuantitiesPricesAndVat()
	{
		var m = New(new List<Quadro>());
		// The expected totals need "1,25" to be read as 1.25.
		AddManual(m, "A1", "2", "1,25");
		AddManual(m, "B2", "4", "10");
		AddManual(m, "C3", "1", "100");
		// Unticking column 0 leaves C3 out: 2 x 1.25 + 4 x 10 = 42.5, and 10% VAT gives 46.75.
		Grid(m).Rows[2].Cells[0].Value = false;
		F<NumericUpDown>(m, "numericUpDown_IVA").Value = 10;
		Assert.Equal(42.5.ToString(), F<TextBox>(m, "textBox_Total").Text);
		Assert.Equal(46.75.ToString(), F<TextBox>(m, "textBox_TotalIva").Text);
	}

	[Fact]
	public void RowsMoveAndDelete()
	{
		var m = New(new List<Quadro>());
		AddManual(m, "A", "1", "1");
		AddManual(m, "B", "1", "1");
		AddManual(m, "C", "1", "1");
		var g = Grid(m);
		g.ClearSelection(); g.Rows[2].Selected = true;
		// A, B, C with C moved up gives A, C, B; A moved down then gives C, A, B, and deleting row
		// 1 leaves C, B.
		Call(m, "button_Up_Click", null, EventArgs.Empty);
		g.ClearSelection(); g.Rows[0].Selected = true;
		Call(m, "button_Down_Click", null, EventArgs.Empty);
		Call(m, "DeleteRow", 1);
		Assert.Equal(new[] { "C", "B" }, g.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
	}

	[Fact]
	public void ListIsSavedAndOpened()
	{
		var m = New(new List<Quadro>());
		AddManual(m, "A1", "3", "2.5");
		F<NumericUpDown>(m, "numericUpDown_IVA").Value = 10;
		var ms = new MemoryStream();
		IFormatter f = new BinaryFormatter();
		m.Save(ms, ref f, "doc.nrl");
		ms.Position = 0;
		var m2 = New(new List<Quadro>());
		m2.Open(ms, ref f, "doc.nrl");
		Assert.Equal("A1", Grid(m2).Rows[0].Cells[1].Value);
		// 3 x 2.5 = 7.5 plus 10% VAT is 8.25, so both the row and the VAT rate survive the save.
		Assert.Equal(8.25.ToString(), F<TextBox>(m2, "textBox_TotalIva").Text);
	}

	[Fact]
	public void ListPrintsAsImagePagesAndText()
	{
		var m = New(new List<Quadro>());
		AddManual(m, "A1", "3", "2.5");
		Assert.True(m.PrintToImage(new MaterialExportImageSettings()).Width > 10);
		Assert.True(m.PrintToPrinter(new MaterialPrintSettings(), new Rectangle(0, 0, 800, 1100))[0].Height > 10);
		F<NumericUpDown>(m, "numericUpDown_IVA").Value = 10;
		Assert.Contains("A1", m.ExportToText(new MaterialExportTextSettings()));
		// The text export carries the row's code and the VAT rate line.
		Assert.Contains("IVA: 10 %", m.ExportToText(new MaterialExportTextSettings()));
	}
}
