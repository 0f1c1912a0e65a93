/*
 * Exposes a MaterialDefaultComponents item through ICommonGuiMaterialItem on a user control with
 * no child controls. Both properties store whatever the caller assigns, unchecked.
 */
using System.Windows.Forms;

namespace Norrarel.Material.MaterialItemTypes.Gui
{
	/// <summary>
	/// Pannello delle voci "Libreria default".
	/// </summary>
	public partial class UMaterialDefaultComponents : UserControl, ICommonGuiMaterialItem
	{
		public UMaterialDefaultComponents()
		{
			InitializeComponent();
		}

		#region ICommonGuiMaterialItem Members
		/// <summary>
		/// Each panel gets its own new item, so MaterialItem is non-null unless a caller assigns
		/// null.
		/// </summary>
		private ICommonMaterialItem _MaterialItem = new MaterialDefaultComponents();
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
