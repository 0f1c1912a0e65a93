/*
 * Edits a component's Text, CodiceArticolo and NumeroModuli18mm. SetElectricComponent loads the
 * component's values into the editors with change handling switched off. After that, an edit in
 * any of those three editors copies all three values back into the component and raises
 * ItemChangedEvent with it. The component-type editor shows the name read-only and is not wired to
 * the handler.
 */
using Norrarel;
using System.Data;
using System.Windows.Forms;

namespace Norrarel
{
    public partial class ULoad : UCommonElectricComponentInterface
    {
		public override event ItemChangedDelegate ItemChangedEvent;

        /// <summary>
        /// True only while SetElectricComponent loads values, so change notifications raised
        /// meanwhile neither write partly loaded editor values back nor raise ItemChangedEvent.
        /// </summary>
        private bool disableeventchanged;

        public ULoad():base()
        {
            InitializeComponent();
            stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_CodiceArticolo.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);

            // The module count starts at 0 and is limited to the range 0 to 1.
            integerEditor_NumeroModuli.SetValue(0);
            integerEditor_NumeroModuli.SetMaxValue(1);
            integerEditor_NumeroModuli.SetMinValue(0);

        }

        public override void SetElectricComponent(IElectricComponents iec)
        {
			base.SetElectricComponent(iec);
			
            disableeventchanged = true;
            stringEditor_CodiceArticolo.SetText("Codice articolo");
            stringEditor_CodiceArticolo.SetValue(iec.CodiceArticolo);

            stringEditor_Text.SetText("Nome");
            stringEditor_Text.SetValue(iec.Text);

            stringEditor_ComponentName.SetText("Tipo componente");
            stringEditor_ComponentName.SetValue(iec.Name);
            stringEditor_ComponentName.SetValueReadOnly(true);

            integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
            integerEditor_NumeroModuli.SetValue((decimal)iec.NumeroModuli18mm);

            disableeventchanged = false;
        }
        void stringEditor_PropertyChangedEvent()
        {
            if (ElectricComponent != null && !disableeventchanged)
            {
                ElectricComponent.Text = stringEditor_Text.GetValue();
                ElectricComponent.CodiceArticolo = stringEditor_CodiceArticolo.GetValue();
                // Every handled change rewrites all three properties, not only the edited one.
                ElectricComponent.NumeroModuli18mm = (int)integerEditor_NumeroModuli.GetValue();
                if (ItemChangedEvent != null)
                {
                    ItemChangedEvent(ElectricComponent);
                }
            }
        }
    }
}
