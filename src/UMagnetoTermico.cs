/*
 * Binds a panel of editor controls to the properties of an IElectricComponents object in both
 * directions. SetElectricComponent fills every editor from the component while a flag keeps the
 * change handler silent. After that, any edit in a subscribed editor runs one shared handler that
 * copies all editor values back into the component and raises ItemChangedEvent. Edits only reach a
 * component once SetElectricComponent has supplied one; before that the handler does nothing.
 */
using System.Windows.Forms;

namespace Norrarel {
    public partial class UMagnetoTermico : UCommonElectricComponentInterface {
        /// <summary>
        /// Raised only by the shared change handler, passing the component after all of its fields
        /// have been rewritten from the editors.
        /// </summary>
        public override event ItemChangedDelegate ItemChangedEvent;

        public UMagnetoTermico() {
            // Must run before the subscriptions below, because it creates the editor fields;
            // subscribing first would dereference null fields.
            InitializeComponent();            

            // Every editor except stringEditor_ComponentName feeds the same handler: 17 string
            // editors and 2 integer editors. The handler takes no arguments, so one method fits
            // both StringEditor and IntegerEditor delegate types.
            stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_CadutaDiTensione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_CodiceArticolo.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_CodiceMorsetti.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_CorenteNominale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_CorrenteImpiego.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_CorrenteRegolata.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_FasiLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_KuKc.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_LunghezzaLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_PortataFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_PotenzaEffettiva.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_PotenzaTotale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_PotereInterruzione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_SezioneFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_SezioneNeutro.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_SezionePE.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            integerEditor_NumeroFasi.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            // The cable-count editor starts at 2, with a range of 2 to 5 set just after. Any
            // change event raised here does nothing, because the handler returns while
            // ElectricComponent is null.
            integerEditor_NumeroFasi.SetValue(2);
            integerEditor_NumeroFasi.SetMaxValue(5);
            integerEditor_NumeroFasi.SetMinValue(2);
            integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            // The 18mm-module editor starts at 0, with a range of 0 to 10.
            integerEditor_NumeroModuli.SetValue(0);
            integerEditor_NumeroModuli.SetMaxValue(10);
            integerEditor_NumeroModuli.SetMinValue(0);
        }

        /// <summary>
        /// Set while SetElectricComponent loads the editors. If SetValue raises
        /// PropertyChangedEvent, each load would otherwise write back to the component. That
        /// write-back would mix editors not yet loaded, which still hold the previous component's
        /// values, and would raise ItemChangedEvent once per field.
        /// </summary>
        bool disableeventchanged = false;

        /// <summary>
        /// Each editor gets its label and then its value, read from the matching component
        /// property. Afterwards the editors mirror the component, and user edits start flowing
        /// back.
        /// </summary>
        public override void SetElectricComponent(IElectricComponents iec) {
            base.SetElectricComponent(iec);
            
            // The base call above runs before suppression starts; only the editor loads below are
            // silenced.
            disableeventchanged = true;
            stringEditor_CadutaDiTensione.SetText("Caduta di tensione");
            stringEditor_CadutaDiTensione.SetValue(iec.CDTlCDTt);
            stringEditor_CodiceArticolo.SetText("Codice articolo");
            stringEditor_CodiceArticolo.SetValue(iec.CodiceArticolo);
            stringEditor_CodiceMorsetti.SetText("Codice morsetti");
            stringEditor_CodiceMorsetti.SetValue(iec.CodiceMorsetti);
            stringEditor_CorenteNominale.SetText("Corrente nominale [A]");
            stringEditor_CorenteNominale.SetValue(iec.CorrenteNominale);
            stringEditor_CorrenteImpiego.SetText("Corrente di impiego [A]");
            stringEditor_CorrenteImpiego.SetValue(iec.CorrenteImpiego);
            stringEditor_CorrenteRegolata.SetText("Corrente regolata [A]");
            stringEditor_CorrenteRegolata.SetValue(iec.CorrenteRegolata);
            stringEditor_FasiLinea.SetText("Fasi linea");
            stringEditor_FasiLinea.SetValue(iec.FasiLinea);
            stringEditor_KuKc.SetText("Ku/Kc");
            stringEditor_KuKc.SetValue(iec.KuKc);
            stringEditor_LunghezzaLinea.SetText("Lunghezza della linea [m]");
            stringEditor_LunghezzaLinea.SetValue(iec.LunghezzaLinea);
            stringEditor_PortataFase.SetText("Portata fase [A]");
            stringEditor_PortataFase.SetValue(iec.PortataFase);
            stringEditor_PotenzaEffettiva.SetText("Potenza effettiva [KW]");
            stringEditor_PotenzaEffettiva.SetValue(iec.PotenzaEffettiva);
            stringEditor_PotenzaTotale.SetText("Potenza totale [KW]");
            stringEditor_PotenzaTotale.SetValue(iec.PotenzaTotale);
            stringEditor_PotereInterruzione.SetText("Potere di interruzione [KA]");
            stringEditor_PotereInterruzione.SetValue(iec.PotereInterruzione);
            stringEditor_SezioneFase.SetText("Sezione di fase [mmq]");
            stringEditor_SezioneFase.SetValue(iec.SezioneFase);
            stringEditor_SezioneNeutro.SetText("Sezione di neutro [mmq]");
            stringEditor_SezioneNeutro.SetValue(iec.SezioneNeutro);
            stringEditor_SezionePE.SetText("Sezione PE [mmq]");
            stringEditor_SezionePE.SetValue(iec.SezionePE);
            integerEditor_NumeroFasi.SetText("Numero di cavi della linea");
            // NumeroCavi is shown in the editor named NumeroFasi, whose range is 2 to 5 as set in
            // the constructor.
            integerEditor_NumeroFasi.SetValue(iec.NumeroCavi);
            integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
            integerEditor_NumeroModuli.SetValue(iec.NumeroModuli18mm);

            stringEditor_Text.SetText("Nome");
            stringEditor_Text.SetValue(iec.Text);
            stringEditor_ComponentName.SetText("Tipo componente");
            stringEditor_ComponentName.SetValue(iec.Name);
            // The component type name is display-only: this editor has no change subscription and
            // is never read by the handler, so Name is never written back.
            stringEditor_ComponentName.SetValueReadOnly(true);
            // Cleared only after the last editor is loaded, so user edits from here on reach the
            // component.
            disableeventchanged = false;
        }

        /// <summary>
        /// The handler cannot tell which editor fired, so it rewrites all 19 component properties
        /// every time. For example, editing only Ku/Kc still reassigns Text, every current, section
        /// and length value, NumeroCavi and NumeroModuli18mm from the editors' current contents.
        /// </summary>
        private void stringEditor_PropertyChangedEvent() {
            // Nothing is written or raised until a component is set, or while SetElectricComponent
            // is loading.
            if (ElectricComponent != null && !disableeventchanged) {
                ElectricComponent.Text = stringEditor_Text.GetValue();
                ElectricComponent.CDTlCDTt = stringEditor_CadutaDiTensione.GetValue();
                ElectricComponent.CodiceArticolo = stringEditor_CodiceArticolo.GetValue();
                ElectricComponent.CodiceMorsetti = stringEditor_CodiceMorsetti.GetValue();
                ElectricComponent.CorrenteImpiego = stringEditor_CorrenteImpiego.GetValue();
                ElectricComponent.CorrenteNominale = stringEditor_CorenteNominale.GetValue();
                ElectricComponent.CorrenteRegolata = stringEditor_CorrenteRegolata.GetValue();
                ElectricComponent.FasiLinea = stringEditor_FasiLinea.GetValue();
                ElectricComponent.KuKc = stringEditor_KuKc.GetValue();
                ElectricComponent.LunghezzaLinea = stringEditor_LunghezzaLinea.GetValue();
                ElectricComponent.PortataFase = stringEditor_PortataFase.GetValue();
                ElectricComponent.PotenzaEffettiva = stringEditor_PotenzaEffettiva.GetValue();
                ElectricComponent.PotenzaTotale = stringEditor_PotenzaTotale.GetValue();
                ElectricComponent.PotereInterruzione = stringEditor_PotereInterruzione.GetValue();
                ElectricComponent.SezioneFase = stringEditor_SezioneFase.GetValue();
                ElectricComponent.SezioneNeutro = stringEditor_SezioneNeutro.GetValue();
                ElectricComponent.SezionePE = stringEditor_SezionePE.GetValue();
                // The cast to int narrows whatever type the integer editor's GetValue returns, for
                // both integer-backed properties.
                ElectricComponent.NumeroCavi = (int)integerEditor_NumeroFasi.GetValue();
                ElectricComponent.NumeroModuli18mm = (int)integerEditor_NumeroModuli.GetValue();
                // Raised after every assignment above, so subscribers receive a component that is
                // fully in sync with the editors.
                if (ItemChangedEvent != null)
                    ItemChangedEvent(ElectricComponent);
            }
        }
    }
}
