/*
 * Exposes a MaterialManual item through ICommonGuiMaterialItem on a user control with no child
 * controls. Both properties store whatever the caller assigns, unchecked.
 */
using System.Windows.Forms;

namespace Norrarel.Material.MaterialItemTypes.Gui
{
	/// <summary>
	/// Pannello "Manuale": la riga inserita si compila direttamente nella tabella.
	/// </summary>
	public partial class UMaterialManual : UserControl, ICommonGuiMaterialItem
	{
		public UMaterialManual()
		{
			InitializeComponent();
		}

		#region ICommonGuiMaterialItem Members
		/// <summary>
		/// Each panel gets its own new item, so MaterialItem is non-null unless a caller assigns
		/// null.
		/// </summary>
		private ICommonMaterialItem _MaterialItem = new MaterialManual();
		public ICommonMaterialItem MaterialItem {
			get {
				return _MaterialItem;
			}
			set {
				_MaterialItem = value;
			}
		}

		private OriginType _OriginType;
		public OriginType OriginType {
			get {
				return _OriginType;
			}
			set {
				_OriginType = value;
			}
		}
		#endregion
	}
}
