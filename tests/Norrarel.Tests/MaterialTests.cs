using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Norrarel;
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

	static T F<T>(object o, string name, Type t = null) => (T)(t ?? o.GetType()).GetField(name, NP).GetValue(o);
	static void Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, NP).Invoke(o, a);
	static DataGridView Grid(Norrarel.Material.Material m) => F<DataGridView>(m, "dataGridView1");
	static void Insert(Norrarel.Material.Material m) => Call(m, "button_Insert_Click_1", null, EventArgs.Empty);

	// The user picks "Manuale", Insert, then types the cells of the new row
	static void AddManual(Norrarel.Material.Material m, string code, string qty, string price)
	{
		F<ComboBox>(m, "comboBox_MaterialType").SelectedIndex = 0;
		Call(m, "button_new_Click", null, EventArgs.Empty);
		Insert(m);
		var r = Grid(m).Rows[Grid(m).Rows.Count - 1];
		r.Cells[1].Value = code; r.Cells[3].Value = qty; r.Cells[4].Value = "Nome " + code; r.Cells[5].Value = "Marca"; r.Cells[7].Value = price;
		Call(m, "dataGridView1_CellEndEdit", null, new DataGridViewCellEventArgs(7, r.Index));
	}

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
}
