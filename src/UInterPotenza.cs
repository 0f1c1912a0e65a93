namespace Norrarel
{
	/// <summary>
	/// Property panel of the power switch (InterPotenza).
	/// </summary>
	public partial class UInterPotenza : UCommonElectricComponentInterface
	{
		public override event ItemChangedDelegate ItemChangedEvent;
		/// <summary>
		/// True while SetElectricComponent fills the editors, so loading writes nothing back.
		/// </summary>
		private bool disableeventchanged;

		public UInterPotenza()
		{
			InitializeComponent();
			// Every editor feeds one handler, which writes all fields back at once.
			stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_FasiLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			integerEditor_NumeroFasi.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CodiceArticolo.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CorenteNominale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CorrenteRegolata.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CorrenteImpiego.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_PotereInterruzione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_PotenzaTotale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_KuKc.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_PotenzaEffettiva.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_SezioneFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_SezioneNeutro.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_SezionePE.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_PortataFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_LunghezzaLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CadutaDiTensione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CodiceMorsetti.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			integerEditor_NumeroFasi.SetValue(2);
			integerEditor_NumeroFasi.SetMaxValue(5);
			integerEditor_NumeroFasi.SetMinValue(2);
			integerEditor_NumeroModuli.SetValue(0);
			integerEditor_NumeroModuli.SetMaxValue(10);
			integerEditor_NumeroModuli.SetMinValue(0);
		}

		public override void SetElectricComponent(IElectricComponents iec)
		{
			base.SetElectricComponent(iec);
			disableeventchanged = true;
			stringEditor_FasiLinea.SetText("Fasi linea");
			stringEditor_FasiLinea.SetValue(iec.FasiLinea);
			integerEditor_NumeroFasi.SetText("Numero di cavi della linea");
			integerEditor_NumeroFasi.SetValue(iec.NumeroCavi);
			stringEditor_CodiceArticolo.SetText("Codice articolo");
			stringEditor_CodiceArticolo.SetValue(iec.CodiceArticolo);
			stringEditor_CorenteNominale.SetText("Corrente nominale [A]");
			stringEditor_CorenteNominale.SetValue(iec.CorrenteNominale);
			stringEditor_CorrenteRegolata.SetText("Corrente regolata [A]");
			stringEditor_CorrenteRegolata.SetValue(iec.CorrenteRegolata);
			stringEditor_CorrenteImpiego.SetText("Corrente di impiego [A]");
			stringEditor_CorrenteImpiego.SetValue(iec.CorrenteImpiego);
			stringEditor_PotereInterruzione.SetText("Potere di interruzione [KA]");
			stringEditor_PotereInterruzione.SetValue(iec.PotereInterruzione);
			stringEditor_PotenzaTotale.SetText("Potenza totale [KW]");
			stringEditor_PotenzaTotale.SetValue(iec.PotenzaTotale);
			stringEditor_KuKc.SetText("Ku/Kc");
			stringEditor_KuKc.SetValue(iec.KuKc);
			stringEditor_PotenzaEffettiva.SetText("Potenza effettiva [KW]");
			stringEditor_PotenzaEffettiva.SetValue(iec.PotenzaEffettiva);
			stringEditor_SezioneFase.SetText("Sezione di fase [mmq]");
			stringEditor_SezioneFase.SetValue(iec.SezioneFase);
			stringEditor_SezioneNeutro.SetText("Sezione di neutro [mmq]");
			stringEditor_SezioneNeutro.SetValue(iec.SezioneNeutro);
			stringEditor_SezionePE.SetText("Sezione PE [mmq]");
			stringEditor_SezionePE.SetValue(iec.SezionePE);
			stringEditor_PortataFase.SetText("Portata fase [A]");
			stringEditor_PortataFase.SetValue(iec.PortataFase);
			stringEditor_LunghezzaLinea.SetText("Lunghezza della linea [m]");
			stringEditor_LunghezzaLinea.SetValue(iec.LunghezzaLinea);
			stringEditor_CadutaDiTensione.SetText("Caduta di tensione");
			stringEditor_CadutaDiTensione.SetValue(iec.CDTlCDTt);
			stringEditor_CodiceMorsetti.SetText("Codice morsetti");
			stringEditor_CodiceMorsetti.SetValue(iec.CodiceMorsetti);
			integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
			integerEditor_NumeroModuli.SetValue(iec.NumeroModuli18mm);
			disableeventchanged = false;
		}

		private void stringEditor_PropertyChangedEvent()
		{
			if (ElectricComponent == null || disableeventchanged) return;
			ElectricComponent.Text = stringEditor_Text.GetValue();
			ElectricComponent.FasiLinea = stringEditor_FasiLinea.GetValue();
			ElectricComponent.NumeroCavi = (int)integerEditor_NumeroFasi.GetValue();
			ElectricComponent.CodiceArticolo = stringEditor_CodiceArticolo.GetValue();
			ElectricComponent.CorrenteNominale = stringEditor_CorenteNominale.GetValue();
			ElectricComponent.CorrenteRegolata = stringEditor_CorrenteRegolata.GetValue();
			ElectricComponent.CorrenteImpiego = stringEditor_CorrenteImpiego.GetValue();
			ElectricComponent.PotereInterruzione = stringEditor_PotereInterruzione.GetValue();
			ElectricComponent.PotenzaTotale = stringEditor_PotenzaTotale.GetValue();
			ElectricComponent.KuKc = stringEditor_KuKc.GetValue();
			ElectricComponent.PotenzaEffettiva = stringEditor_PotenzaEffettiva.GetValue();
			ElectricComponent.SezioneFase = stringEditor_SezioneFase.GetValue();
			ElectricComponent.SezioneNeutro = stringEditor_SezioneNeutro.GetValue();
			ElectricComponent.SezionePE = stringEditor_SezionePE.GetValue();
			ElectricComponent.PortataFase = stringEditor_PortataFase.GetValue();
			ElectricComponent.LunghezzaLinea = stringEditor_LunghezzaLinea.GetValue();
			ElectricComponent.CDTlCDTt = stringEditor_CadutaDiTensione.GetValue();
			ElectricComponent.CodiceMorsetti = stringEditor_CodiceMorsetti.GetValue();
			ElectricComponent.NumeroModuli18mm = (int)integerEditor_NumeroModuli.GetValue();
			if (ItemChangedEvent != null) ItemChangedEvent(ElectricComponent);
		}
	}
}
