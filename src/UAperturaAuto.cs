/*
 * A property panel for one electric component: the constructor routes the change event of every
 * value editor to a single handler, SetElectricComponent labels the editors and loads them from
 * the component's properties, and the handler copies every editor value back into
 * ElectricComponent and then notifies ItemChangedEvent subscribers. The disableeventchanged flag
 * is shared between loading and the handler so that loading never writes back into the component.
 * Edits reach the component only while ElectricComponent is not null, which in practice means
 * after SetElectricComponent has been called with a component.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Norrarel
{
    public partial class UAperturaAuto : UCommonElectricComponentInterface
    {
        /// <summary>
        /// Custom accessors store subscribers in the cn field; Synchronized on these instance
        /// accessors locks on this object, so concurrent add and remove calls run one at a time.
        /// </summary>
        public override event ItemChangedDelegate ItemChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { cn += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { cn -= value; }
        }
        /// <summary>
        /// Holds the subscriber list and stays null while no one has subscribed; the change handler
        /// invokes it with the edited component.
        /// </summary>
        private ItemChangedDelegate cn;

        /// <summary>
        /// Kept true while SetElectricComponent fills the editors, so any change events raised
        /// during loading are ignored and do not write partly loaded values back.
        /// </summary>
        private bool disableeventchanged = false;

        public UAperturaAuto()
        {
            // Must run before the subscriptions below, because the editor fields are only created
            // inside InitializeComponent; subscribing first would dereference null fields.
            InitializeComponent();

            // Seventeen string editors, stringEditor_Text included, share one handler, so a change
            // in any of them rewrites every property of the component rather than just the edited
            // one. stringEditor_ComponentName is not subscribed.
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

            // The integer editors use IntegerEditor's own delegate type but point at the same
            // parameterless handler, so both delegate types must keep that signature.
            integerEditor_NumeroFasi.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            // The phase-count editor gets a range of 2 to 5; its starting value of 2 sits at the
            // lower bound.
            integerEditor_NumeroFasi.SetValue(2);
            integerEditor_NumeroFasi.SetMaxValue(5);
            integerEditor_NumeroFasi.SetMinValue(2);

            // The module-count editor allows 0 to 10 and starts at 2.
            integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            integerEditor_NumeroModuli.SetValue(2);
            integerEditor_NumeroModuli.SetMaxValue(10);
            integerEditor_NumeroModuli.SetMinValue(0);
        }

        public override void SetElectricComponent(IElectricComponents iec)
        {
            base.SetElectricComponent(iec);

            // Raised before the first SetValue and cleared at the end, so the whole load counts as
            // one step that produces no write-back and no ItemChangedEvent.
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

            // NumeroCavi is shown in the editor field named integerEditor_NumeroFasi, under the
            // label for the number of cables, and the handler writes it back from the same editor.
            integerEditor_NumeroFasi.SetText("Numero di cavi della linea");
            integerEditor_NumeroFasi.SetValue(iec.NumeroCavi);

            integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
            integerEditor_NumeroModuli.SetValue(iec.NumeroModuli18mm);

            stringEditor_Text.SetText("Nome");
            stringEditor_Text.SetValue(iec.Text);

            // The component's Name is shown read-only and is never written back by the handler,
            // unlike Text, which is editable and copied back on every change.
            stringEditor_ComponentName.SetText("Tipo componente");
            stringEditor_ComponentName.SetValue(iec.Name);
            stringEditor_ComponentName.SetValueReadOnly(true);
            disableeventchanged = false;
        }

        /// <summary>
        /// Does nothing while no component is set or while loading is in progress. Otherwise it
        /// overwrites all eighteen mapped properties from the current editor values. For example,
        /// editing only the line length still reassigns every current, section and code property
        /// from its editor.
        /// </summary>
        private void stringEditor_PropertyChangedEvent()
        {
            if (ElectricComponent != null && !disableeventchanged)
            {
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
                // The integer editors' values are cast to int before assignment to NumeroCavi and
                // NumeroModuli18mm.
                ElectricComponent.NumeroCavi = (int)integerEditor_NumeroFasi.GetValue();
                ElectricComponent.NumeroModuli18mm = (int)integerEditor_NumeroModuli.GetValue();
                // Subscribers are called only after every property has been assigned, so they
                // always see the component with all editor values applied. No event fires when the
                // guard above skips the write-back.
                if (cn != null)
                {
                    cn(ElectricComponent);
                }
            }
        }
    }
}
