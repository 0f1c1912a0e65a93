/*
 * Edits a component's line data in a property panel. SetElectricComponent fills ten editors of
 * this class, plus the inherited Text and ComponentName editors, from the component while change
 * events are suppressed. After that, any change in a subscribed editor runs a single handler. The
 * handler writes every editor value back into the attached component and then raises
 * ItemChangedEvent with that component.
 */
using System.Windows.Forms;

namespace Norrarel
{
    public partial class UFromRiferimento : UCommonElectricComponentInterface
    {
        /// <summary>
        /// Raised with the edited component after each write-back done by the handler.
        /// </summary>
        public override event ItemChangedDelegate ItemChangedEvent;
        /// <summary>
        /// True only while SetElectricComponent loads values. The SetValue calls there can fire
        /// change events, and without this guard the handler would copy half-loaded editor contents
        /// back into the component.
        /// </summary>
        private bool disableeventchanged = false;

        public UFromRiferimento()
        {
            InitializeComponent();
            // All subscribed editors share one handler, which copies every field together rather
            // than just the one that changed. ComponentName is not subscribed because it is made
            // read-only.
            this.stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_CadutaDiTensione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_CodiceMorsetti.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_CorenteNominale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_FasiLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_LunghezzaLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_PortataFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_SezioneFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_SezioneNeutro.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            this.stringEditor_SezionePE.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            // The integer editor has its own delegate type but is wired to the same handler.
            this.integerEditor_NumeroFasi.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);

            // Sets a default of 2 and a range of 2 to 5 before any component is attached.
            // SetElectricComponent later replaces the value with the component's NumeroCavi.
            this.integerEditor_NumeroFasi.SetValue(2);
            this.integerEditor_NumeroFasi.SetMaxValue(5);
            this.integerEditor_NumeroFasi.SetMinValue(2);
        }

        public override void SetElectricComponent(IElectricComponents iec)
        {
            base.SetElectricComponent(iec);

            // The guard is raised after the base call and covers every SetValue below.
            this.disableeventchanged = true;
            this.stringEditor_CadutaDiTensione.SetText("Caduta di tensione");
            this.stringEditor_CadutaDiTensione.SetValue(iec.CDTlCDTt);
            this.stringEditor_CodiceMorsetti.SetText("Codice morsetti");
            this.stringEditor_CodiceMorsetti.SetValue(iec.CodiceMorsetti);
            this.stringEditor_CorenteNominale.SetText("Corrente nominale [A]");
            this.stringEditor_CorenteNominale.SetValue(iec.CorrenteNominale);
            this.stringEditor_FasiLinea.SetText("Fasi linea");
            this.stringEditor_FasiLinea.SetValue(iec.FasiLinea);
            this.stringEditor_LunghezzaLinea.SetText("Lunghezza della linea [m]");
            this.stringEditor_LunghezzaLinea.SetValue(iec.LunghezzaLinea);
            this.stringEditor_PortataFase.SetText("Portata fase [A]");
            this.stringEditor_PortataFase.SetValue(iec.PortataFase);
            this.stringEditor_SezioneFase.SetText("Sezione di fase [mmq]");
            this.stringEditor_SezioneFase.SetValue(iec.SezioneFase);
            this.stringEditor_SezioneNeutro.SetText("Sezione di neutro [mmq]");
            this.stringEditor_SezioneNeutro.SetValue(iec.SezioneNeutro);
            this.stringEditor_SezionePE.SetText("Sezione PE [mmq]");
            this.stringEditor_SezionePE.SetValue(iec.SezionePE);
            this.integerEditor_NumeroFasi.SetText("Numero di cavi della linea");
            // The component's NumeroCavi is shown in the editor named NumeroFasi, and the handler
            // writes it back from there.
            this.integerEditor_NumeroFasi.SetValue(iec.NumeroCavi);
            this.stringEditor_Text.SetText("Nome");
            this.stringEditor_Text.SetValue(iec.Text);
            this.stringEditor_ComponentName.SetText("Tipo componente");
            this.stringEditor_ComponentName.SetValue(iec.Name);
            this.stringEditor_ComponentName.SetValueReadOnly(true);
            // The flag is cleared only after all fields are loaded. If a call above throws, the
            // flag stays true and the handler does nothing until a later load completes.
            this.disableeventchanged = false;


        }

        void stringEditor_PropertyChangedEvent()
        {
            // Does nothing when no component is attached or while values are being loaded.
            if (base.ElectricComponent != null && !this.disableeventchanged)
            {
                base.ElectricComponent.Text = this.stringEditor_Text.GetValue();
                base.ElectricComponent.CDTlCDTt = this.stringEditor_CadutaDiTensione.GetValue();
                base.ElectricComponent.CodiceMorsetti = this.stringEditor_CodiceMorsetti.GetValue();
                base.ElectricComponent.CorrenteNominale = this.stringEditor_CorenteNominale.GetValue();
                base.ElectricComponent.FasiLinea = this.stringEditor_FasiLinea.GetValue();
                base.ElectricComponent.LunghezzaLinea = this.stringEditor_LunghezzaLinea.GetValue();
                base.ElectricComponent.PortataFase = this.stringEditor_PortataFase.GetValue();
                base.ElectricComponent.SezioneFase = this.stringEditor_SezioneFase.GetValue();
                base.ElectricComponent.SezioneNeutro = this.stringEditor_SezioneNeutro.GetValue();
                base.ElectricComponent.SezionePE = this.stringEditor_SezionePE.GetValue();
                // GetValue is cast to int. Because every field is overwritten, a component
                // property changed elsewhere since the last load is reset to the editor contents.
                base.ElectricComponent.NumeroCavi = (int)this.integerEditor_NumeroFasi.GetValue();

                // Nothing is raised when there are no subscribers.
                if (this.ItemChangedEvent != null)
                {
                    ItemChangedEvent(base.ElectricComponent);
                }
            }
        }
    }
}
