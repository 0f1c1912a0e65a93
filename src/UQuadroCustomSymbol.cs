/*
 * Builds, once in the constructor, one StringEditor row under the name editor for each display
 * item of QuadroDisplayPropertyes that the caller's list contains, skipping Nome, and ties each
 * row to the IElectricComponents property of that display type through reflection.
 * SetElectricComponent fills the rows by reading those properties with the flag raised, so loading
 * writes nothing back. Any later edit writes the name and every row into the component and raises
 * this panel's own ItemChangedEvent.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Norrarel
{
	/// <summary>
	/// Property panel of a panel custom symbol: below the name, one row for each value the symbol
	/// shows, labelled as in the panel schema's table.
	/// </summary>
	public partial class UQuadroCustomSymbol : UCommonElectricComponentInterface
	{
		/// <summary>
		/// Subscribers of this panel are told only after all rows are written; the base handler's
		/// event does not reach them.
		/// </summary>
		public override event ItemChangedDelegate ItemChangedEvent;
		/// <summary>
		/// True while rows are being filled, so a change event raised by loading is ignored.
		/// </summary>
		private bool disableeventchanged;
		/// <summary>
		/// Each generated row with the component property it reads and writes.
		/// </summary>
		private Dictionary<StringEditor, PropertyInfo> editors = new Dictionary<StringEditor, PropertyInfo>();

		public UQuadroCustomSymbol(List<QuadroDisplayTypes> displaytypes)
		{
			InitializeComponent();
			stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			// Rows start at y 47 and each adds 22: with three rows the last sits at 91 and the
			// panel ends up 47 + 66 + 2 = 115 high.
			int y = 47;
			foreach (QuadroDisplayItem qdi in new QuadroDisplayPropertyes().DisplayItems)
			{
				// Nome is the name, already edited above.
				if (qdi.DisplayElement == QuadroDisplayTypes.Nome || !displaytypes.Contains(qdi.DisplayElement)) continue;
				StringEditor se = new StringEditor();
				se.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				se.Location = new Point(1, y);
				se.Size = new Size(344, 22);
				se.SetText(qdi.DisplayText);
				se.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
				Controls.Add(se);
				editors.Add(se, typeof(IElectricComponents).GetProperty(PropertyName(qdi.DisplayElement)));
				y += 22;
			}
			// Height covers the last row plus 2 pixels; width is the rows' 344 plus their x offset
			// of 1.
			Size = new Size(345, y + 2);
		}

		/// <summary>
		/// The component property shown for a display type (as in IECPropertyDrawer).
		/// </summary>
		private static string PropertyName(QuadroDisplayTypes type)
		{
			// These two display types edit a property whose name differs from the enum name; every
			// other type uses its enum name as the property name.
			if (type == QuadroDisplayTypes.CadutaDiTesnsione) return "CDTlCDTt";
			if (type == QuadroDisplayTypes.IdiffTdiff) return "IDiffTDiff";
			return type.ToString();
		}

		public override void SetElectricComponent(IElectricComponents iec)
		{
			base.SetElectricComponent(iec);
			disableeventchanged = true;
			// The cast assumes every mapped property holds a string.
			foreach (KeyValuePair<StringEditor, PropertyInfo> kv in editors)
				kv.Key.SetValue((string)kv.Value.GetValue(iec, null));
			disableeventchanged = false;
		}

		private void stringEditor_PropertyChangedEvent()
		{
			if (ElectricComponent == null || disableeventchanged) return;
			ElectricComponent.Text = stringEditor_Text.GetValue();
			// Any single edit rewrites the name and all rows, not only the edited one, then
			// notifies once.
			foreach (KeyValuePair<StringEditor, PropertyInfo> kv in editors)
				kv.Value.SetValue(ElectricComponent, kv.Key.GetValue(), null);
			if (ItemChangedEvent != null) ItemChangedEvent(ElectricComponent);
		}
	}
}
