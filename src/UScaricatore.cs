/*
 * Editor panel for an SPD-type component. SetElectricComponent fills each field editor with a
 * label and the component's current value. Any later edit writes every editor's value back to the
 * component and raises ItemChangedEvent. The disableeventchanged flag is set while the fields are
 * being filled, so SetValue calls there cannot trigger a write-back of half-loaded values.
 */
using Norrarel.QuadroDrawer;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{
    public partial class UScaricatore : UCommonElectricComponentInterface
    {

        /// <summary>
        /// Raised with the edited component after each write-back.
        /// </summary>
        public override event UCommonElectricComponentInterface.ItemChangedDelegate ItemChangedEvent;

        /// <summary>
        /// True only during SetElectricComponent. While it is set, the change handler does nothing.
        /// </summary>
        private bool disableeventchanged;

        //-----------------------------------------------------------------------------
        public UScaricatore()
            : base()
        {
            // Must run before the subscriptions below, because it creates most of the editors they
            // attach to.
            InitializeComponent();

            stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_CodiceArticolo.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_FasiLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_PotereInterruzione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_SezioneFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            stringEditor_SezionePE.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
            // The integer editor shares the string handler, since its delegate type also takes a
            // method with no parameters.
            integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);

            integerEditor_NumeroModuli.SetValue(0);
            // Limits the module count to 0 through 10. Scaricatore's default of 1 falls inside
            // this range.
            integerEditor_NumeroModuli.SetMaxValue(10);
            integerEditor_NumeroModuli.SetMinValue(0);


        }
        //-----------------------------------------------------------------------------

        public override void SetElectricComponent(IElectricComponents iec)
        {
            base.SetElectricComponent(iec);
            // The flag is set only after the base call, so anything the base call triggers is not
            // suppressed by it.
            disableeventchanged = true;

            stringEditor_CodiceArticolo.SetText("Codice articolo");
            stringEditor_CodiceArticolo.SetValue(iec.CodiceArticolo);

            stringEditor_FasiLinea.SetText("Fasi linea");
            stringEditor_FasiLinea.SetValue(iec.FasiLinea);

            stringEditor_PotereInterruzione.SetText("Potere di interruzione [KA]");
            stringEditor_PotereInterruzione.SetValue(iec.PotereInterruzione);

            stringEditor_SezioneFase.SetText("Sezione di fase [mmq]");
            stringEditor_SezioneFase.SetValue(iec.SezioneFase);

            stringEditor_SezionePE.SetText("Sezione PE [mmq]");
            stringEditor_SezionePE.SetValue(iec.SezionePE);

            integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
            integerEditor_NumeroModuli.SetValue(iec.NumeroModuli18mm);
            
            stringEditor_Text.SetText("Nome");
            stringEditor_Text.SetValue(iec.Text);

            stringEditor_ComponentName.SetText("Tipo componente");
            stringEditor_ComponentName.SetValue(iec.Name);
            // The component type is displayed read-only, and the handler never writes it back.
            stringEditor_ComponentName.SetValueReadOnly(true);

            // Cleared only at the end. If a SetValue above throws, the flag stays true and later
            // edits are ignored.
            disableeventchanged = false;
        }
        //---------------------------------------------------------
        private void stringEditor_PropertyChangedEvent()
        {
            // Writes all seven editable values back together, not only the changed one. Editing
            // the phase section, for example, also reassigns Text and the module count from their
            // editors.
            if ((ElectricComponent != null)  && (!disableeventchanged))
            {
                ElectricComponent.Text = stringEditor_Text.GetValue();
                ElectricComponent.CodiceArticolo = stringEditor_CodiceArticolo.GetValue();
                ElectricComponent.FasiLinea = stringEditor_FasiLinea.GetValue();
                ElectricComponent.PotereInterruzione = stringEditor_PotereInterruzione.GetValue();
                ElectricComponent.SezioneFase = stringEditor_SezioneFase.GetValue();
                ElectricComponent.SezionePE = stringEditor_SezionePE.GetValue();
                ElectricComponent.NumeroModuli18mm = (int)integerEditor_NumeroModuli.GetValue();

                // Raised only when there is a subscriber. The argument is the same component
                // object that was just updated.
                if (ItemChangedEvent!=null)
                    ItemChangedEvent(ElectricComponent);

            }
        }
        //---------------------------------------------------------

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing and when it exists. The base
            // Dispose handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.stringEditor_FasiLinea = new Norrarel.StringEditor();
            this.stringEditor_CodiceArticolo = new Norrarel.StringEditor();
            this.stringEditor_PotereInterruzione = new Norrarel.StringEditor();
            this.stringEditor_SezioneFase = new Norrarel.StringEditor();
            this.stringEditor_SezionePE = new Norrarel.StringEditor();
            this.integerEditor_NumeroModuli = new Norrarel.IntegerEditor();
            this.SuspendLayout();
            // 
            // stringEditor_FasiLinea
            // 
            this.stringEditor_FasiLinea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_FasiLinea.Location = new System.Drawing.Point(1, 47);
            this.stringEditor_FasiLinea.Name = "stringEditor_FasiLinea";
            this.stringEditor_FasiLinea.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_FasiLinea.TabIndex = 6;
            // 
            // stringEditor_CodiceArticolo
            // 
            this.stringEditor_CodiceArticolo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CodiceArticolo.Location = new System.Drawing.Point(1, 69);
            this.stringEditor_CodiceArticolo.Name = "stringEditor_CodiceArticolo";
            this.stringEditor_CodiceArticolo.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CodiceArticolo.TabIndex = 7;
            // 
            // stringEditor_PotereInterruzione
            // 
            this.stringEditor_PotereInterruzione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PotereInterruzione.Location = new System.Drawing.Point(1, 91);
            this.stringEditor_PotereInterruzione.Name = "stringEditor_PotereInterruzione";
            this.stringEditor_PotereInterruzione.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PotereInterruzione.TabIndex = 11;
            // 
            // stringEditor_SezioneFase
            // 
            this.stringEditor_SezioneFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_SezioneFase.Location = new System.Drawing.Point(1, 113);
            this.stringEditor_SezioneFase.Name = "stringEditor_SezioneFase";
            this.stringEditor_SezioneFase.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezioneFase.TabIndex = 15;
            // 
            // stringEditor_SezionePE
            // 
            this.stringEditor_SezionePE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_SezionePE.Location = new System.Drawing.Point(1, 135);
            this.stringEditor_SezionePE.Name = "stringEditor_SezionePE";
            this.stringEditor_SezionePE.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezionePE.TabIndex = 17;
            // 
            // integerEditor_NumeroModuli
            // 
            this.integerEditor_NumeroModuli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.integerEditor_NumeroModuli.Location = new System.Drawing.Point(1, 157);
            this.integerEditor_NumeroModuli.Name = "integerEditor_NumeroModuli";
            this.integerEditor_NumeroModuli.Size = new System.Drawing.Size(344, 22);
            this.integerEditor_NumeroModuli.TabIndex = 26;
            // 
            // UScaricatore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.integerEditor_NumeroModuli);
            this.Controls.Add(this.stringEditor_SezionePE);
            this.Controls.Add(this.stringEditor_SezioneFase);
            this.Controls.Add(this.stringEditor_PotereInterruzione);
            this.Controls.Add(this.stringEditor_CodiceArticolo);
            this.Controls.Add(this.stringEditor_FasiLinea);
            this.Name = "UScaricatore";
            this.Size = new System.Drawing.Size(345, 180);
            this.Controls.SetChildIndex(this.stringEditor_Text, 0);
            this.Controls.SetChildIndex(this.stringEditor_ComponentName, 0);
            this.Controls.SetChildIndex(this.stringEditor_FasiLinea, 0);
            this.Controls.SetChildIndex(this.stringEditor_CodiceArticolo, 0);
            this.Controls.SetChildIndex(this.stringEditor_PotereInterruzione, 0);
            this.Controls.SetChildIndex(this.stringEditor_SezioneFase, 0);
            this.Controls.SetChildIndex(this.stringEditor_SezionePE, 0);
            this.Controls.SetChildIndex(this.integerEditor_NumeroModuli, 0);
            this.ResumeLayout(false);

        }
        //-----------------------------------------------------------
        #endregion

        private StringEditor stringEditor_FasiLinea;
        /// <summary>
        /// These editors are created in InitializeComponent and stacked 22 pixels apart, from y 47
        /// for FasiLinea down to y 157 for the module count.
        /// </summary>
        private StringEditor stringEditor_CodiceArticolo;
        private StringEditor stringEditor_PotereInterruzione;
        private StringEditor stringEditor_SezioneFase;
        private StringEditor stringEditor_SezionePE;
        private IntegerEditor integerEditor_NumeroModuli;
    }
}
