/*
 * Provides the editor panel for a lamp component. SetElectricComponent fills the code, name,
 * read-only type and module-count editors from the component. Any change in the three editable
 * fields writes all of them back and raises ItemChangedEvent with the component. A flag shared by
 * these two paths blocks the write-back while the editors are being filled.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Norrarel
{
    public partial class ULamp : UCommonElectricComponentInterface
    {
        private bool disableeventchanged;

        public ULamp()
        {
            InitializeComponent();
            stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            stringEditor_CodiceArticolo.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
            integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);

            // The module count is limited to 0 or 1, and the value is set to 0 before the bounds
            // are applied.
            integerEditor_NumeroModuli.SetValue(0);
            integerEditor_NumeroModuli.SetMaxValue(1);
            integerEditor_NumeroModuli.SetMinValue(0);
       }

        public override void SetElectricComponent(IElectricComponents iec)
        {

            base.SetElectricComponent(iec);
            // Set before the editors are filled so that their change events, if SetValue raises
            // them, do not write half-loaded values back into iec. It is cleared only after the
            // last editor is filled.
            disableeventchanged = true;

            stringEditor_CodiceArticolo.SetText("Codice articolo");
            stringEditor_CodiceArticolo.SetValue(iec.CodiceArticolo);

            stringEditor_Text.SetText("Nome");
            stringEditor_Text.SetValue(iec.Text);

            stringEditor_ComponentName.SetText("Tipo componente");
            stringEditor_ComponentName.SetValue(iec.Name);
            stringEditor_ComponentName.SetValueReadOnly(true);

            integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
            integerEditor_NumeroModuli.SetValue(iec.NumeroModuli18mm);
            
            disableeventchanged = false;

        }
        private void stringEditor_PropertyChangedEvent()
        {
            if (ElectricComponent != null && !disableeventchanged)
            {
                ElectricComponent.Text = stringEditor_Text.GetValue();
                ElectricComponent.CodiceArticolo = stringEditor_CodiceArticolo.GetValue();
                // All three values are copied whichever editor fired, so one edit also writes back
                // the current contents of the other two.
                ElectricComponent.NumeroModuli18mm = (int)integerEditor_NumeroModuli.GetValue();
                
                if (itemChangedHandlers != null)
                    itemChangedHandlers(ElectricComponent);
            }
        }

        private UCommonElectricComponentInterface.ItemChangedDelegate itemChangedHandlers;
        public override event ItemChangedDelegate ItemChangedEvent
        {
            // Synchronized locks on this instance, so adding and removing handlers cannot overlap.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                itemChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                itemChangedHandlers -= value;
            }
        }
    }
}
