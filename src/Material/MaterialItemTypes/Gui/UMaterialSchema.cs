using System.Collections.Generic;
using Norrarel.Material.MaterialItemTypes.Schema;

namespace Norrarel.Material.MaterialItemTypes.Gui
{
	/// <summary>
	/// Pannello "Da schema": l'albero dei quadri di SchemaViewer; le voci spuntate formano la riga.
	/// </summary>
	public partial class UMaterialSchema : SchemaViewer, ICommonGuiMaterialItem
	{
		public delegate void CountRefreshDelegate(int count);
		public event CountRefreshDelegate CountRefreshEvent;

		public UMaterialSchema()
		{
			InitializeComponent();
			RefreshEvent += new RefreshDelegate(UMaterialSchema_RefreshEvent);
		}

		private void UMaterialSchema_RefreshEvent()
		{
			MaterialSchema schema = _MaterialItem as MaterialSchema;
			schema.SchemaId = GetCheckedIds();
			if (CountRefreshEvent != null)
				CountRefreshEvent(schema.SchemaId.Count);
		}

		#region ICommonGuiMaterialItem Members
		private ICommonMaterialItem _MaterialItem = new MaterialSchema();
		public ICommonMaterialItem MaterialItem {
			get {
				return _MaterialItem;
			}
			set {
				_MaterialItem = value;
				// Le voci della riga restano spuntabili anche se gia' posizionate
				UnblockList = new List<string>((value as MaterialSchema).SchemaId);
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
