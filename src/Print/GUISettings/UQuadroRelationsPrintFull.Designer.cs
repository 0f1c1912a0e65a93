using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel.Print.GUISettings
{
    partial class UQuadroRelationsPrintFull
    {
        private IContainer components = null;
        private GroupBox groupBox1;
        private Label label1;
        private NumericUpDown numericUpDown_PageOffsett;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.numericUpDown_PageOffsett = new NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_PageOffsett)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDown_PageOffsett);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(188, 134);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Impostazioni elemento";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(73, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Offsett";
            // 
            // numericUpDown_PageOffsett
            // 
            this.numericUpDown_PageOffsett.Location = new Point(6, 19);
            this.numericUpDown_PageOffsett.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDown_PageOffsett.Name = "numericUpDown_PageOffsett";
            this.numericUpDown_PageOffsett.Size = new Size(61, 20);
            this.numericUpDown_PageOffsett.TabIndex = 3;
            this.numericUpDown_PageOffsett.ValueChanged += new System.EventHandler(this.numericUpDown_PageOffsett_ValueChanged);
            // 
            // UQuadroRelationsPrintFull
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UQuadroRelationsPrintFull";
            this.Size = new Size(198, 144);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_PageOffsett)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
