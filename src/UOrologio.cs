namespace Norrarel
{
	/// <summary>
	/// Property panel of the time switch (Orologio).
	/// </summary>
	public partial class UOrologio : UCommonElectricComponentInterface
	{
		public override event ItemChangedDelegate ItemChangedEvent;
		/// <summary>
		/// True while SetElectricComponent fills the editors, so loading writes nothing back.
		/// </summary>
		private bool disableeventchanged;

		public UOrologio()
		{
			InitializeComponent();
			// Every editor feeds one handler, which writes all fields back at once.
			stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CodiceArticolo.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			integerEditor_NumeroModuli.SetValue(0);
			integerEditor_NumeroModuli.SetMaxValue(10);
			integerEditor_NumeroModuli.SetMinValue(0);
		}

		public override void SetElectricComponent(IElectricComponents iec)
		{
			base.SetElectricComponent(iec);
			disableeventchanged = true;
			stringEditor_CodiceArticolo.SetText("Codice articolo");
			stringEditor_CodiceArticolo.SetValue(iec.CodiceArticolo);
			integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
			integerEditor_NumeroModuli.SetValue(iec.NumeroModuli18mm);
			disableeventchanged = false;
		}

		private void stringEditor_PropertyChangedEvent()
		{
			if (ElectricComponent == null || disableeventchanged) return;
			ElectricComponent.Text = stringEditor_Text.GetValue();
			ElectricComponent.CodiceArticolo = stringEditor_CodiceArticolo.GetValue();
			ElectricComponent.NumeroModuli18mm = (int)integerEditor_NumeroModuli.GetValue();
			if (ItemChangedEvent != null) ItemChangedEvent(ElectricComponent);
		}
	}
}
