using System.Windows.Forms;

namespace Norrarel
{
	/// <summary>
	/// Base of every component property panel. Shown as it is, it is the panel of a component that
	/// has none of its own: the component type, read only, and its name.
	/// </summary>
	public partial class UCommonElectricComponentInterface : UserControl
	{
		public delegate void ItemChangedDelegate(IElectricComponents iec);
		public virtual event ItemChangedDelegate ItemChangedEvent;

		/// <summary>
		/// The component the panel edits; derived panels write into it.
		/// </summary>
		protected IElectricComponents ElectricComponent;

		public UCommonElectricComponentInterface()
		{
			InitializeComponent();
			stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_Text_PropertyChangedEvent);
		}

		public virtual void SetElectricComponent(IElectricComponents iec)
		{
			// Set only after the two editors are filled, so loading writes nothing back.
			ElectricComponent = null;
			stringEditor_ComponentName.SetText("Tipo componente");
			stringEditor_ComponentName.SetValue(iec.Name);
			stringEditor_ComponentName.SetValueReadOnly(true);
			stringEditor_Text.SetText("Nome");
			stringEditor_Text.SetValue(iec.Text);
			ElectricComponent = iec;
		}

		private void stringEditor_Text_PropertyChangedEvent()
		{
			if (ElectricComponent == null) return;
			ElectricComponent.Text = stringEditor_Text.GetValue();
			// Derived panels override the event, so only the plain panel's subscribers are here.
			if (ItemChangedEvent != null) ItemChangedEvent(ElectricComponent);
		}
	}
}
