namespace Norrarel
{
    partial class Form_QuadroSymbolEditor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Save;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Symbol;
        private Norrarel.Tools.Symbols_Generator.UImageEditor uImageEditor_Symbol;
        private System.Windows.Forms.TabPage tabPage_Single;
        private Norrarel.Tools.Symbols_Generator.UImageEditor uImageEditor_Single;
        private System.Windows.Forms.TabPage tabPage_First;
        private Norrarel.Tools.Symbols_Generator.UImageEditor uImageEditor_First;
        private System.Windows.Forms.TabPage tabPage_Middle;
        private Norrarel.Tools.Symbols_Generator.UImageEditor uImageEditor_Middle;
        private System.Windows.Forms.TabPage tabPage_Last;
        private Norrarel.Tools.Symbols_Generator.UImageEditor uImageEditor_Last;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.Label label_Description;
        private System.Windows.Forms.TextBox textBox_Description;
        private System.Windows.Forms.Label label_Modules;
        private System.Windows.Forms.NumericUpDown numericUpDown_Modules;
        private System.Windows.Forms.Label label_StartX;
        private System.Windows.Forms.NumericUpDown numericUpDown_StartX;
        private System.Windows.Forms.Label label_EndX;
        private System.Windows.Forms.NumericUpDown numericUpDown_EndX;
        private System.Windows.Forms.CheckBox checkBox_Leaf;
        private System.Windows.Forms.CheckBox checkBox_Drawable;
        private System.Windows.Forms.CheckedListBox checkedListBox_DisplayTypes;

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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Symbol = new System.Windows.Forms.TabPage();
            this.uImageEditor_Symbol = new Norrarel.Tools.Symbols_Generator.UImageEditor();
            this.tabPage_Single = new System.Windows.Forms.TabPage();
            this.uImageEditor_Single = new Norrarel.Tools.Symbols_Generator.UImageEditor();
            this.tabPage_First = new System.Windows.Forms.TabPage();
            this.uImageEditor_First = new Norrarel.Tools.Symbols_Generator.UImageEditor();
            this.tabPage_Middle = new System.Windows.Forms.TabPage();
            this.uImageEditor_Middle = new Norrarel.Tools.Symbols_Generator.UImageEditor();
            this.tabPage_Last = new System.Windows.Forms.TabPage();
            this.uImageEditor_Last = new Norrarel.Tools.Symbols_Generator.UImageEditor();
            this.label_Name = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label_Description = new System.Windows.Forms.Label();
            this.textBox_Description = new System.Windows.Forms.TextBox();
            this.label_Modules = new System.Windows.Forms.Label();
            this.numericUpDown_Modules = new System.Windows.Forms.NumericUpDown();
            this.label_StartX = new System.Windows.Forms.Label();
            this.numericUpDown_StartX = new System.Windows.Forms.NumericUpDown();
            this.label_EndX = new System.Windows.Forms.Label();
            this.numericUpDown_EndX = new System.Windows.Forms.NumericUpDown();
            this.checkBox_Leaf = new System.Windows.Forms.CheckBox();
            this.checkBox_Drawable = new System.Windows.Forms.CheckBox();
            this.checkedListBox_DisplayTypes = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Save});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Text = "Salva";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(210, 400);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Controls.Add(this.tabPage_Symbol);
            this.tabControl1.Controls.Add(this.tabPage_Single);
            this.tabControl1.Controls.Add(this.tabPage_First);
            this.tabControl1.Controls.Add(this.tabPage_Middle);
            this.tabControl1.Controls.Add(this.tabPage_Last);
            this.panel1.Controls.Add(this.label_Name);
            this.panel1.Controls.Add(this.textBox_Name);
            this.panel1.Controls.Add(this.label_Description);
            this.panel1.Controls.Add(this.textBox_Description);
            this.panel1.Controls.Add(this.label_Modules);
            this.panel1.Controls.Add(this.numericUpDown_Modules);
            this.panel1.Controls.Add(this.label_StartX);
            this.panel1.Controls.Add(this.numericUpDown_StartX);
            this.panel1.Controls.Add(this.label_EndX);
            this.panel1.Controls.Add(this.numericUpDown_EndX);
            this.panel1.Controls.Add(this.checkBox_Leaf);
            this.panel1.Controls.Add(this.checkBox_Drawable);
            this.panel1.Controls.Add(this.checkedListBox_DisplayTypes);
            // 
            // tabPage_Symbol
            // 
            this.tabPage_Symbol.Controls.Add(this.uImageEditor_Symbol);
            this.tabPage_Symbol.Name = "tabPage_Symbol";
            this.tabPage_Symbol.Text = "Simbolo";
            // 
            // uImageEditor_Symbol
            // 
            this.uImageEditor_Symbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uImageEditor_Symbol.Name = "uImageEditor_Symbol";
            // 
            // tabPage_Single
            // 
            this.tabPage_Single.Controls.Add(this.uImageEditor_Single);
            this.tabPage_Single.Name = "tabPage_Single";
            this.tabPage_Single.Text = "Quadro singolo";
            // 
            // uImageEditor_Single
            // 
            this.uImageEditor_Single.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uImageEditor_Single.Name = "uImageEditor_Single";
            // 
            // tabPage_First
            // 
            this.tabPage_First.Controls.Add(this.uImageEditor_First);
            this.tabPage_First.Name = "tabPage_First";
            this.tabPage_First.Text = "Quadro primo";
            // 
            // uImageEditor_First
            // 
            this.uImageEditor_First.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uImageEditor_First.Name = "uImageEditor_First";
            // 
            // tabPage_Middle
            // 
            this.tabPage_Middle.Controls.Add(this.uImageEditor_Middle);
            this.tabPage_Middle.Name = "tabPage_Middle";
            this.tabPage_Middle.Text = "Quadro intermedio";
            // 
            // uImageEditor_Middle
            // 
            this.uImageEditor_Middle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uImageEditor_Middle.Name = "uImageEditor_Middle";
            // 
            // tabPage_Last
            // 
            this.tabPage_Last.Controls.Add(this.uImageEditor_Last);
            this.tabPage_Last.Name = "tabPage_Last";
            this.tabPage_Last.Text = "Quadro ultimo";
            // 
            // uImageEditor_Last
            // 
            this.uImageEditor_Last.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uImageEditor_Last.Name = "uImageEditor_Last";
            // 
            // label_Name
            // 
            this.label_Name.Location = new System.Drawing.Point(6, 12);
            this.label_Name.Name = "label_Name";
            this.label_Name.Text = "Nome";
            this.label_Name.AutoSize = true;
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(80, 12);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(120, 20);
            // 
            // label_Description
            // 
            this.label_Description.Location = new System.Drawing.Point(6, 40);
            this.label_Description.Name = "label_Description";
            this.label_Description.Text = "Descrizione";
            this.label_Description.AutoSize = true;
            // 
            // textBox_Description
            // 
            this.textBox_Description.Location = new System.Drawing.Point(80, 40);
            this.textBox_Description.Name = "textBox_Description";
            this.textBox_Description.Size = new System.Drawing.Size(120, 20);
            // 
            // label_Modules
            // 
            this.label_Modules.Location = new System.Drawing.Point(6, 68);
            this.label_Modules.Name = "label_Modules";
            this.label_Modules.Text = "Moduli";
            this.label_Modules.AutoSize = true;
            // 
            // numericUpDown_Modules
            // 
            this.numericUpDown_Modules.Location = new System.Drawing.Point(80, 68);
            this.numericUpDown_Modules.Name = "numericUpDown_Modules";
            this.numericUpDown_Modules.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_Modules.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Modules.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // label_StartX
            // 
            this.label_StartX.Location = new System.Drawing.Point(6, 96);
            this.label_StartX.Name = "label_StartX";
            this.label_StartX.Text = "Inizio X";
            this.label_StartX.AutoSize = true;
            // 
            // numericUpDown_StartX
            // 
            this.numericUpDown_StartX.Location = new System.Drawing.Point(80, 96);
            this.numericUpDown_StartX.Name = "numericUpDown_StartX";
            this.numericUpDown_StartX.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_StartX.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // label_EndX
            // 
            this.label_EndX.Location = new System.Drawing.Point(6, 124);
            this.label_EndX.Name = "label_EndX";
            this.label_EndX.Text = "Fine X";
            this.label_EndX.AutoSize = true;
            // 
            // numericUpDown_EndX
            // 
            this.numericUpDown_EndX.Location = new System.Drawing.Point(80, 124);
            this.numericUpDown_EndX.Name = "numericUpDown_EndX";
            this.numericUpDown_EndX.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_EndX.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // checkBox_Leaf
            // 
            this.checkBox_Leaf.Location = new System.Drawing.Point(6, 152);
            this.checkBox_Leaf.Name = "checkBox_Leaf";
            this.checkBox_Leaf.Text = "Foglia";
            this.checkBox_Leaf.Size = new System.Drawing.Size(190, 20);
            // 
            // checkBox_Drawable
            // 
            this.checkBox_Drawable.Location = new System.Drawing.Point(6, 176);
            this.checkBox_Drawable.Name = "checkBox_Drawable";
            this.checkBox_Drawable.Text = "Disegnabile";
            this.checkBox_Drawable.Size = new System.Drawing.Size(190, 20);
            this.checkBox_Drawable.Checked = true;
            // 
            // checkedListBox_DisplayTypes
            // 
            this.checkedListBox_DisplayTypes.Location = new System.Drawing.Point(6, 204);
            this.checkedListBox_DisplayTypes.Name = "checkedListBox_DisplayTypes";
            this.checkedListBox_DisplayTypes.CheckOnClick = true;
            this.checkedListBox_DisplayTypes.Size = new System.Drawing.Size(194, 184);
            // 
            // Form_QuadroSymbolEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 425);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Form_QuadroSymbolEditor";
            this.ShowIcon = false;
            this.Text = "Editor simboli quadro";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
