/*
 * Lets the user edit a line component's text properties and cable count through labelled editors.
 * SetElectricComponent loads the component's values into the editors while a flag holds off the
 * shared change handler. After loading, any change in any editor runs that handler, which copies
 * every editor's value back into the component and then raises ItemChangedEvent with it. Edits
 * reach the component only after SetElectricComponent has been called, since the handler does
 * nothing while ElectricComponent is null.
 */
namespace Norrarel
{
    public partial class UToRiferimento : UCommonElectricComponentInterface
    {
        /// <summary>
        /// Raised with the component after every write-back from the editors, never for the initial
        /// load.
        /// </summary>
        public override event ItemChangedDelegate ItemChangedEvent;

        /// <summary>
        /// True only while SetElectricComponent fills the editors. If SetValue raises change
        /// events, the handler skips them, so fields not yet loaded are not overwritten with the
        /// editors' earlier contents.
        /// </summary>
        private bool disableeventchanged;

        #region Costruttori e distruttori

        public UToRiferimento()
        {
            InitializeComponent();
            // Every editor shares one handler, so a change in a single field writes all fields
            // back to the component.
            stringEditor_Text.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_CadutaDiTensione.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_CodiceMorsetti.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_CorenteNominale.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_FasiLinea.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_LunghezzaLinea.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_PortataFase.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_SezioneFase.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_SezioneNeutro.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_SezionePE.PropertyChangedEvent
                += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);

            // The integer editor uses its own delegate type but is wired to the same parameterless
            // handler.
            integerEditor_NumeroFasi.PropertyChangedEvent
                += new IntegerEditor.PropertyChangedDelegate(
                    stringEditor_PropertyChangedEvent);

            // The cable count defaults to 2 and is bounded to the range 2 through 5.
            integerEditor_NumeroFasi.SetValue(2);
            integerEditor_NumeroFasi.SetMaxValue(5);
            integerEditor_NumeroFasi.SetMinValue(2);

        }

        #endregion

        #region Metodi pubblici

        /// <summary>
        /// Calls the base first, then sets each editor's label and loads its value from the given
        /// component.
        /// </summary>
        public override void SetElectricComponent(IElectricComponents iec)
        {
            base.SetElectricComponent(iec);
            disableeventchanged = true; //Stiamo modificando lo stato del componente dall'esterno

            stringEditor_CadutaDiTensione.SetText("Caduta di tensione");
            stringEditor_CadutaDiTensione.SetValue(iec.CDTlCDTt);

            stringEditor_CodiceMorsetti.SetText("Codice morsetti");
            stringEditor_CodiceMorsetti.SetValue(iec.CodiceMorsetti);

            stringEditor_CorenteNominale.SetText("Corrente nominale [A]");
            stringEditor_CorenteNominale.SetValue(iec.CorrenteNominale);

            stringEditor_FasiLinea.SetText("Fasi linea");
            stringEditor_FasiLinea.SetValue(iec.FasiLinea);

            stringEditor_LunghezzaLinea.SetText("Lunghezza della linea [m]");
            stringEditor_LunghezzaLinea.SetValue(iec.LunghezzaLinea);

            stringEditor_PortataFase.SetText("Portata fase [A]");
            stringEditor_PortataFase.SetValue(iec.PortataFase);

            stringEditor_SezioneFase.SetText("Sezione di fase [mmq]");
            stringEditor_SezioneFase.SetValue(iec.SezioneFase);

            stringEditor_SezioneNeutro.SetText("Sezione di neutro [mmq]");
            stringEditor_SezioneNeutro.SetValue(iec.SezioneNeutro);

            stringEditor_SezionePE.SetText("Sezione PE [mmq]");
            stringEditor_SezionePE.SetValue(iec.SezionePE);

            integerEditor_NumeroFasi.SetText("Numero di cavi della linea");
            integerEditor_NumeroFasi.SetValue(iec.NumeroCavi);

            stringEditor_Text.SetText("Nome");
            stringEditor_Text.SetValue(iec.Text);

            // The component name is shown read-only and is never copied back by the change
            // handler.
            stringEditor_ComponentName.SetText("Tipo componente");
            stringEditor_ComponentName.SetValue(iec.Name);
            stringEditor_ComponentName.SetValueReadOnly(true);

            // Cleared only after every editor holds the new component's values, so later user
            // edits propagate.
            disableeventchanged = false;
        }

        #endregion

        #region Metodi privati

        /// <summary>
        /// Writes all ten string fields and the cable count from the editors into the current
        /// component, then notifies listeners. It does nothing when there is no component or while
        /// values are being loaded.
        /// </summary>
        private void stringEditor_PropertyChangedEvent()
        {
            if (this.ElectricComponent != null &&
              !disableeventchanged)
            {
                this.ElectricComponent.Text = stringEditor_Text.GetValue();
                this.ElectricComponent.CDTlCDTt = stringEditor_CadutaDiTensione.GetValue();
                this.ElectricComponent.CodiceMorsetti = stringEditor_CodiceMorsetti.GetValue();
                this.ElectricComponent.CorrenteNominale = stringEditor_CorenteNominale.GetValue();
                this.ElectricComponent.FasiLinea = stringEditor_FasiLinea.GetValue();
                this.ElectricComponent.LunghezzaLinea = stringEditor_LunghezzaLinea.GetValue();
                this.ElectricComponent.PortataFase = stringEditor_PortataFase.GetValue();
                this.ElectricComponent.SezioneFase = stringEditor_SezioneFase.GetValue();
                this.ElectricComponent.SezioneNeutro = stringEditor_SezioneNeutro.GetValue();
                this.ElectricComponent.SezionePE = stringEditor_SezionePE.GetValue();
                // The value read from the integer editor is cast to int before it is stored as the
                // cable count.
                this.ElectricComponent.NumeroCavi = (int)integerEditor_NumeroFasi.GetValue();

                // The event is null when nothing has subscribed, so it is checked before it is
                // invoked.
                if (ItemChangedEvent != null)
                {
                    ItemChangedEvent(this.ElectricComponent);
                }
            }
        }

        #endregion

    }
}
