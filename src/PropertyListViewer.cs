/*
 * Shows an editor for one electrical component: SetElectricComponent picks an editor control
 * matching the component's runtime type, hands it the component, and puts it in the panel in place
 * of any earlier editor. Change notifications from the editor are passed on through this control's
 * ItemChangedEvent.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel
{
	public partial class PropertyListViewer : UserControl
	{
		public delegate void ItemChangedDelegate(IElectricComponents iec);
		public virtual event ItemChangedDelegate ItemChangedEvent;

		public PropertyListViewer()
		{
			InitializeComponent();
		}

		public void SetElectricComponent(IElectricComponents iec)
		{
			// A null component only clears the current editor, leaving the panel empty.
			if (iec == null)
			{
				ClearElectricControl();
				return;
			}
			UCommonElectricComponentInterface uci = null;
			// The first matching test wins, and "is" also matches subclasses, so the order of
			// these tests decides which editor a derived type gets; unmatched types fall back to
			// the generic editor.
			if (iec is MagnetoTermico) uci = new UMagnetoTermico();
			else if (iec is Distribuzione) uci = new UDistribuzione();
			else if (iec is BloccoDifferenziale) uci = new UBloccoDifferenziale();
			else if (iec is Differenziale) uci = new UDifferenziale();
			else if (iec is Trasformatore) uci = new UTrasformatore();
			else if (iec is Load) uci = new ULoad();
			else if (iec is Multimetro) uci = new UMultimetro();
			else if (iec is Lamp) uci = new ULamp();
			else if (iec is Fusibile) uci = new UFusibile();
			else if (iec is FromRiferimento) uci = new UFromRiferimento();
			else if (iec is ToRiferimento) uci = new UToRiferimento();
			else if (iec is Sezionatore) uci = new USezionatore();
			else if (iec is InterPotenza) uci = new UInterPotenza();
			else if (iec is FusibileManovra) uci = new UFusibileManovra();
			else if (iec is FusibileSezionatore) uci = new UFusibileSezionatore();
			else if (iec is Orologio) uci = new UOrologio();
			else if (iec is TrafoIsol) uci = new UTrafoIsol();
			else if (iec is AperturaAuto) uci = new UAperturaAuto();
			else if (iec is Scaricatore) uci = new UScaricatore();
			else if (iec is QuadroCustomSymbol) uci = new UQuadroCustomSymbol((iec as QuadroCustomSymbol).DisplayTypes);
			else uci = new UCommonElectricComponentInterface();

			// Passes the editor's change notifications to uci_ItemChangedEvent, which re-raises
			// them to this control's subscribers.
			uci.ItemChangedEvent += new UCommonElectricComponentInterface.ItemChangedDelegate(uci_ItemChangedEvent);
			uci.SetElectricComponent(iec);
			uci.Dock = DockStyle.Fill;
			uci.Location = new Point(0, 0);
			
			// The old editor is removed only after the new one is built, just before the new one
			// is added.
			ClearElectricControl();
			panel_Controls.AutoSize = false;
			panel_Controls.VerticalScroll.Enabled = true;
			// Sizing the panel and its scroll area to the editor lets the whole editor be scrolled
			// into view.
			panel_Controls.MinimumSize = uci.Size;
			panel_Controls.Height = uci.Height;
			panel_Controls.AutoScrollMinSize = uci.Size;
			panel_Controls.Controls.Add(uci);
		}

		private void ClearElectricControl()
		{
			for (int i = 0; i < panel_Controls.Controls.Count; i++)
			{
				UCommonElectricComponentInterface uci = panel_Controls.Controls[i] as UCommonElectricComponentInterface;
				if (uci != null)
				{
					panel_Controls.Controls.Remove(uci);
					uci.Dispose();
				}
			}
		}

		void uci_ItemChangedEvent(IElectricComponents iec)
		{
			// Raised only when something has subscribed.
			if (ItemChangedEvent != null) ItemChangedEvent(iec);
		}
	}
}
