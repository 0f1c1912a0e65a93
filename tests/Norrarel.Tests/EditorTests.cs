/*
 * These tests cover components and their editors. ElectricComponentsManager.CreateNode builds a
 * TreeNode whose Tag is the component made from a palette code or a custom symbol tag, and returns
 * null when the code is unknown or the placement under the given parent is refused.
 * PropertyListViewer.SetElectricComponent builds editor controls for a component. A StringEditor's
 * SetValue writes one property of that component and raises ItemChangedEvent with it. Editors are
 * looked up by control name anywhere inside the viewer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norrarel;
using Xunit;

public class EditorTests
{
	static StringEditor Editor(Control c, string name)
	{
		// Find with true searches nested child controls. Indexing [0] throws when no control has
		// the name, which fails the test.
		return (StringEditor)c.Controls.Find(name, true)[0];
	}

	[Theory]
	[InlineData("MT", "stringEditor_CorrenteRegolata", "CorrenteRegolata")]
	[InlineData("DIFF", "stringEditor_IdiffTdiff", "IDiffTDiff")]
	public void EditorWritesFieldIntoShownComponent(string code, string editor, string property)
	{
		// A null parent makes the node a root. The component is read back from the node's Tag.
		var iec = (IElectricComponents)new ElectricComponentsManager().CreateNode(code, null).Tag;
		iec.Text = "Q1";
		iec.CorrenteNominale = "10";
		var plv = new PropertyListViewer();
		IElectricComponents changed = null;
		// The handler records the component the viewer reports as changed.
		plv.ItemChangedEvent += c => changed = c;
		plv.SetElectricComponent(iec);
		Assert.Equal("Q1", iec.Text);
		Assert.Equal("10", iec.CorrenteNominale);
		// Showing the component must neither alter it nor raise the event; only the edit below
		// should do that.
		Assert.Null(changed);
		// The string, with its decimal comma, is expected back unchanged. The assertion compares
		// strings, so no number parsing is checked.
		Editor(plv, editor).SetValue("0,03");
		// The property is read by name through reflection so that one test covers each editor and
		// property pair from the data.
		Assert.Equal("0,03", typeof(IElectricComponents).GetProperty(property).GetValue(iec, null));
		// CorrenteNominale keeping its value shows the edit reached only the named property.
		Assert.Equal("10", iec.CorrenteNominale);
		Assert.Same(iec, changed);
	}

	[Fact]
	public void ComponentWithoutOwnEditorGetsDefaultEditor()
	{
		var iec = new GenericElectricComponent { Text = "Q1" };
		var plv = new PropertyListViewer();
		IElectricComponents changed = null;
		plv.ItemChangedEvent += c => changed = c;
		plv.SetElectricComponent(iec);
		StringEditor text = Editor(plv, "stringEditor_Text");
		// Exact type equality is used, so a subclass of UCommonElectricComponentInterface would
		// not pass.
		Assert.Equal(typeof(UCommonElectricComponentInterface), text.Parent.GetType());
		Assert.Equal("Q1", text.GetValue());
		text.SetValue("Q2");
		Assert.Equal("Q2", iec.Text);
		Assert.Same(iec, changed);
	}

	[Theory]
	[InlineData("MT", typeof(MagnetoTermico))]
	[InlineData("DIFF", typeof(Differenziale))]
	[InlineData("MTDIFF", typeof(BloccoDifferenziale))]
	[InlineData("LOAD", typeof(Load))]
	[InlineData("FUSE", typeof(Fusibile))]
	[InlineData("DISTR", typeof(Distribuzione))]
	[InlineData("MULT", typeof(Multimetro))]
	[InlineData("SPD", typeof(Scaricatore))]
	[InlineData("TRAFO", typeof(Trasformatore))]
	[InlineData("LAMP", typeof(Lamp))]
	[InlineData("FROMREF", typeof(FromRiferimento))]
	[InlineData("TOREF", typeof(ToRiferimento))]
	[InlineData("SEZ", typeof(Sezionatore))]
	[InlineData("IPOT", typeof(InterPotenza))]
	[InlineData("FUM", typeof(FusibileManovra))]
	[InlineData("FUF", typeof(FusibileSezionatore))]
	[InlineData("OROL", typeof(Orologio))]
	[InlineData("TRIS", typeof(TrafoIsol))]
	[InlineData("APA", typeof(AperturaAuto))]
	public void PaletteCodeMakesItsComponent(string code, Type type)
	{
		// Each palette code must give a root node whose Tag is exactly the listed type, and whose
		// text is the component's Name.
		TreeNode node = new ElectricComponentsManager().CreateNode(code, null);
		Assert.IsType(type, node.Tag);
		Assert.Equal(((IElectricComponents)node.Tag).Name, node.Text);
		// Every component has an editor that shows it.
		new PropertyListViewer().SetElectricComponent((IElectricComponents)node.Tag);
	}

	[Fact]
	public void InvalidPlacementIsRefused()
	{
		var ecm = new ElectricComponentsManager();
		// An MT is placed as a root and a LOAD under it is accepted. An MT under the LOAD, a DISTR
		// under the MT and the unknown code XX all give null.
		TreeNode mt = ecm.CreateNode("MT", null);
		TreeNode load = ecm.CreateNode("LOAD", mt);
		Assert.NotNull(load);
		Assert.Null(ecm.CreateNode("MT", load));
		Assert.Null(ecm.CreateNode("DISTR", mt));
		// IsValidNode answers the same placement question without creating a node.
		Assert.False(ecm.IsValidNode("DISTR", mt));
		Assert.Null(ecm.CreateNode("XX", null));
	}

	[Fact]
	public void PanelSymbolBecomesCustomComponentWithItsEditor()
	{
		// The tag is marked as a leaf and lists two display types, which decide the extra editors
		// expected below.
		var tag = new QuadroCustomTag { name = "Relè", leaf = true, ComponentSymbol = new Bitmap(20, 10), DrawerStartX = 2, DrawerEndX = 18,
			DisplayTypes = new List<QuadroDisplayTypes> { QuadroDisplayTypes.CorrenteNominale, QuadroDisplayTypes.CadutaDiTesnsione } };
		var ecm = new ElectricComponentsManager();
		// The custom symbol is placed under a new MT root, and the node text comes from the tag's
		// name.
		TreeNode node = ecm.CreateNode(tag, ecm.CreateNode("MT", null));
		var sym = Assert.IsType<QuadroCustomSymbol>(node.Tag);
		Assert.Equal("Relè", node.Text);
		// A LOAD under the symbol is refused, as expected of a tag marked leaf.
		Assert.Null(ecm.CreateNode("LOAD", node));
		var plv = new PropertyListViewer();
		plv.SetElectricComponent(sym);
		StringEditor text = Editor(plv, "stringEditor_Text");
		Assert.IsType<UQuadroCustomSymbol>(text.Parent);
		// Four controls are expected: two plus one for each of the tag's two display types. The
		// caduta di tensione editor is expected at index 2.
		Assert.Equal(2 + 2, text.Parent.Controls.Count);
		var cdt = (StringEditor)text.Parent.Controls[2];
		Assert.Equal("Caduta di tensione", cdt.GetText());
		cdt.SetValue("2%");
		// The edit through that editor is expected to land in the symbol's CDTlCDTt property.
		Assert.Equal("2%", sym.CDTlCDTt);
	}
}
