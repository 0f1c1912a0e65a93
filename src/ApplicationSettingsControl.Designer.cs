namespace Norrarel
{
    partial class ApplicationSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button_GridPen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown_Step = new System.Windows.Forms.NumericUpDown();
            this.checkBox_Snap = new System.Windows.Forms.CheckBox();
            this.checkBox_GridEnabled = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button_RulerPen = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_RulerInterval = new System.Windows.Forms.NumericUpDown();
            this.checkBox_RulerCross = new System.Windows.Forms.CheckBox();
            this.checkBox_RulerEnabled = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox_ItemText = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_ItemHidden = new System.Windows.Forms.RadioButton();
            this.radioButton_ItemVisible = new System.Windows.Forms.RadioButton();
            this.treeView_QuadroProp = new Norrarel.Tools.AutoOrderingTreeView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox_DispItemText = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton_DispItemHidden = new System.Windows.Forms.RadioButton();
            this.radioButton_DispItemVisible = new System.Windows.Forms.RadioButton();
            this.treeView_QuadroDescripion = new Norrarel.Tools.AutoOrderingTreeView();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox_RelDispItemText = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radioButton_RelDispItemHidden = new System.Windows.Forms.RadioButton();
            this.radioButton_RelDispItemVisible = new System.Windows.Forms.RadioButton();
            this.treeView_RelationsProp = new Norrarel.Tools.AutoOrderingTreeView();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.textBox_MatDispItemText = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.radioButton_MatDispItemHidden = new System.Windows.Forms.RadioButton();
            this.radioButton_MatDispItemVisible = new System.Windows.Forms.RadioButton();
            this.treeView_MaterialsProp = new Norrarel.Tools.AutoOrderingTreeView();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numericUpDown_Step ) ).BeginInit();
            this.tabPage2.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numericUpDown_RulerInterval ) ).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add( this.tabPage1 );
            this.tabControl1.Controls.Add( this.tabPage2 );
            this.tabControl1.Controls.Add( this.tabPage3 );
            this.tabControl1.Controls.Add( this.tabPage4 );
            this.tabControl1.Controls.Add( this.tabPage5 );
            this.tabControl1.Controls.Add( this.tabPage6 );
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point( 0, 0 );
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size( 395, 229 );
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add( this.button_GridPen );
            this.tabPage1.Controls.Add( this.label1 );
            this.tabPage1.Controls.Add( this.numericUpDown_Step );
            this.tabPage1.Controls.Add( this.checkBox_Snap );
            this.tabPage1.Controls.Add( this.checkBox_GridEnabled );
            this.tabPage1.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage1.Size = new System.Drawing.Size( 387, 203 );
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Griglia";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button_GridPen
            // 
            this.button_GridPen.Location = new System.Drawing.Point( 7, 98 );
            this.button_GridPen.Name = "button_GridPen";
            this.button_GridPen.Size = new System.Drawing.Size( 99, 23 );
            this.button_GridPen.TabIndex = 5;
            this.button_GridPen.Text = "Seleziona penna";
            this.button_GridPen.UseVisualStyleBackColor = true;
            this.button_GridPen.Click += new System.EventHandler( this.button1_Click );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 134, 74 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 50, 13 );
            this.label1.TabIndex = 4;
            this.label1.Text = "Intervallo";
            // 
            // numericUpDown_Step
            // 
            this.numericUpDown_Step.Location = new System.Drawing.Point( 7, 71 );
            this.numericUpDown_Step.Maximum = new decimal( new int[] {
            500,
            0,
            0,
            0} );
            this.numericUpDown_Step.Minimum = new decimal( new int[] {
            3,
            0,
            0,
            0} );
            this.numericUpDown_Step.Name = "numericUpDown_Step";
            this.numericUpDown_Step.Size = new System.Drawing.Size( 120, 20 );
            this.numericUpDown_Step.TabIndex = 3;
            this.numericUpDown_Step.Value = new decimal( new int[] {
            3,
            0,
            0,
            0} );
            this.numericUpDown_Step.ValueChanged += new System.EventHandler( this.numericUpDown_Step_ValueChanged );
            // 
            // checkBox_Snap
            // 
            this.checkBox_Snap.AutoSize = true;
            this.checkBox_Snap.Location = new System.Drawing.Point( 7, 48 );
            this.checkBox_Snap.Name = "checkBox_Snap";
            this.checkBox_Snap.Size = new System.Drawing.Size( 120, 17 );
            this.checkBox_Snap.TabIndex = 2;
            this.checkBox_Snap.Text = "Aggancia alla griglia";
            this.checkBox_Snap.UseVisualStyleBackColor = true;
            this.checkBox_Snap.CheckedChanged += new System.EventHandler( this.checkBox_Snap_CheckedChanged );
            // 
            // checkBox_GridEnabled
            // 
            this.checkBox_GridEnabled.AutoSize = true;
            this.checkBox_GridEnabled.Location = new System.Drawing.Point( 7, 7 );
            this.checkBox_GridEnabled.Name = "checkBox_GridEnabled";
            this.checkBox_GridEnabled.Size = new System.Drawing.Size( 63, 17 );
            this.checkBox_GridEnabled.TabIndex = 1;
            this.checkBox_GridEnabled.Text = "Abilitato";
            this.checkBox_GridEnabled.UseVisualStyleBackColor = true;
            this.checkBox_GridEnabled.CheckedChanged += new System.EventHandler( this.checkBox_GridEnabled_CheckedChanged );
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add( this.button_RulerPen );
            this.tabPage2.Controls.Add( this.label2 );
            this.tabPage2.Controls.Add( this.numericUpDown_RulerInterval );
            this.tabPage2.Controls.Add( this.checkBox_RulerCross );
            this.tabPage2.Controls.Add( this.checkBox_RulerEnabled );
            this.tabPage2.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size( 387, 203 );
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Righello";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button_RulerPen
            // 
            this.button_RulerPen.Location = new System.Drawing.Point( 7, 98 );
            this.button_RulerPen.Name = "button_RulerPen";
            this.button_RulerPen.Size = new System.Drawing.Size( 99, 23 );
            this.button_RulerPen.TabIndex = 10;
            this.button_RulerPen.Text = "Seleziona penna";
            this.button_RulerPen.UseVisualStyleBackColor = true;
            this.button_RulerPen.Click += new System.EventHandler( this.button_RulerPen_Click );
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 134, 74 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 50, 13 );
            this.label2.TabIndex = 9;
            this.label2.Text = "Intervallo";
            // 
            // numericUpDown_RulerInterval
            // 
            this.numericUpDown_RulerInterval.Location = new System.Drawing.Point( 7, 71 );
            this.numericUpDown_RulerInterval.Maximum = new decimal( new int[] {
            1000,
            0,
            0,
            0} );
            this.numericUpDown_RulerInterval.Minimum = new decimal( new int[] {
            10,
            0,
            0,
            0} );
            this.numericUpDown_RulerInterval.Name = "numericUpDown_RulerInterval";
            this.numericUpDown_RulerInterval.Size = new System.Drawing.Size( 120, 20 );
            this.numericUpDown_RulerInterval.TabIndex = 8;
            this.numericUpDown_RulerInterval.Value = new decimal( new int[] {
            100,
            0,
            0,
            0} );
            this.numericUpDown_RulerInterval.ValueChanged += new System.EventHandler( this.numericUpDown_RulerInterval_ValueChanged );
            // 
            // checkBox_RulerCross
            // 
            this.checkBox_RulerCross.AutoSize = true;
            this.checkBox_RulerCross.Location = new System.Drawing.Point( 7, 48 );
            this.checkBox_RulerCross.Name = "checkBox_RulerCross";
            this.checkBox_RulerCross.Size = new System.Drawing.Size( 120, 17 );
            this.checkBox_RulerCross.TabIndex = 7;
            this.checkBox_RulerCross.Text = "Visualizza puntatore";
            this.checkBox_RulerCross.UseVisualStyleBackColor = true;
            this.checkBox_RulerCross.CheckedChanged += new System.EventHandler( this.checkBox_RulerCross_CheckedChanged );
            // 
            // checkBox_RulerEnabled
            // 
            this.checkBox_RulerEnabled.AutoSize = true;
            this.checkBox_RulerEnabled.Location = new System.Drawing.Point( 7, 7 );
            this.checkBox_RulerEnabled.Name = "checkBox_RulerEnabled";
            this.checkBox_RulerEnabled.Size = new System.Drawing.Size( 63, 17 );
            this.checkBox_RulerEnabled.TabIndex = 6;
            this.checkBox_RulerEnabled.Text = "Abilitato";
            this.checkBox_RulerEnabled.UseVisualStyleBackColor = true;
            this.checkBox_RulerEnabled.CheckedChanged += new System.EventHandler( this.checkBox_RulerEnabled_CheckedChanged );
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add( this.groupBox2 );
            this.tabPage3.Controls.Add( this.groupBox1 );
            this.tabPage3.Controls.Add( this.treeView_QuadroProp );
            this.tabPage3.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage3.Size = new System.Drawing.Size( 387, 203 );
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "Tabella elementi quadro";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.textBox_ItemText );
            this.groupBox2.Location = new System.Drawing.Point( 197, 54 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 184, 51 );
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Testo visualizzato";
            // 
            // textBox_ItemText
            // 
            this.textBox_ItemText.Location = new System.Drawing.Point( 6, 19 );
            this.textBox_ItemText.MaxLength = 30;
            this.textBox_ItemText.Name = "textBox_ItemText";
            this.textBox_ItemText.Size = new System.Drawing.Size( 172, 20 );
            this.textBox_ItemText.TabIndex = 0;
            this.textBox_ItemText.TextChanged += new System.EventHandler( this.textBox_ItemText_TextChanged );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.radioButton_ItemHidden );
            this.groupBox1.Controls.Add( this.radioButton_ItemVisible );
            this.groupBox1.Location = new System.Drawing.Point( 197, 0 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 184, 47 );
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Visibilità";
            // 
            // radioButton_ItemHidden
            // 
            this.radioButton_ItemHidden.AutoSize = true;
            this.radioButton_ItemHidden.Location = new System.Drawing.Point( 67, 19 );
            this.radioButton_ItemHidden.Name = "radioButton_ItemHidden";
            this.radioButton_ItemHidden.Size = new System.Drawing.Size( 70, 17 );
            this.radioButton_ItemHidden.TabIndex = 1;
            this.radioButton_ItemHidden.TabStop = true;
            this.radioButton_ItemHidden.Text = "Nascosto";
            this.radioButton_ItemHidden.UseVisualStyleBackColor = true;
            this.radioButton_ItemHidden.CheckedChanged += new System.EventHandler( this.radioButton_ItemHidden_CheckedChanged );
            // 
            // radioButton_ItemVisible
            // 
            this.radioButton_ItemVisible.AutoSize = true;
            this.radioButton_ItemVisible.Location = new System.Drawing.Point( 6, 19 );
            this.radioButton_ItemVisible.Name = "radioButton_ItemVisible";
            this.radioButton_ItemVisible.Size = new System.Drawing.Size( 57, 17 );
            this.radioButton_ItemVisible.TabIndex = 0;
            this.radioButton_ItemVisible.TabStop = true;
            this.radioButton_ItemVisible.Text = "Visibile";
            this.radioButton_ItemVisible.UseVisualStyleBackColor = true;
            this.radioButton_ItemVisible.CheckedChanged += new System.EventHandler( this.radioButton_ItemVisible_CheckedChanged );
            // 
            // treeView_QuadroProp
            // 
            this.treeView_QuadroProp.Location = new System.Drawing.Point( 6, 6 );
            this.treeView_QuadroProp.Name = "treeView_QuadroProp";
            this.treeView_QuadroProp.Size = new System.Drawing.Size( 185, 191 );
            this.treeView_QuadroProp.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add( this.groupBox3 );
            this.tabPage4.Controls.Add( this.groupBox4 );
            this.tabPage4.Controls.Add( this.treeView_QuadroDescripion );
            this.tabPage4.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage4.Size = new System.Drawing.Size( 387, 203 );
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "Elementi descrittivi quadro";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add( this.textBox_DispItemText );
            this.groupBox3.Location = new System.Drawing.Point( 197, 54 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 184, 51 );
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Testo visualizzato";
            // 
            // textBox_DispItemText
            // 
            this.textBox_DispItemText.Location = new System.Drawing.Point( 6, 19 );
            this.textBox_DispItemText.MaxLength = 30;
            this.textBox_DispItemText.Name = "textBox_DispItemText";
            this.textBox_DispItemText.Size = new System.Drawing.Size( 172, 20 );
            this.textBox_DispItemText.TabIndex = 0;
            this.textBox_DispItemText.TextChanged += new System.EventHandler( this.textBox_DispItemText_TextChanged );
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add( this.radioButton_DispItemHidden );
            this.groupBox4.Controls.Add( this.radioButton_DispItemVisible );
            this.groupBox4.Location = new System.Drawing.Point( 197, 0 );
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size( 184, 47 );
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Visibilità";
            // 
            // radioButton_DispItemHidden
            // 
            this.radioButton_DispItemHidden.AutoSize = true;
            this.radioButton_DispItemHidden.Location = new System.Drawing.Point( 67, 19 );
            this.radioButton_DispItemHidden.Name = "radioButton_DispItemHidden";
            this.radioButton_DispItemHidden.Size = new System.Drawing.Size( 70, 17 );
            this.radioButton_DispItemHidden.TabIndex = 1;
            this.radioButton_DispItemHidden.TabStop = true;
            this.radioButton_DispItemHidden.Text = "Nascosto";
            this.radioButton_DispItemHidden.UseVisualStyleBackColor = true;
            this.radioButton_DispItemHidden.CheckedChanged += new System.EventHandler( this.radioButton_DispItemHidden_CheckedChanged );
            // 
            // radioButton_DispItemVisible
            // 
            this.radioButton_DispItemVisible.AutoSize = true;
            this.radioButton_DispItemVisible.Location = new System.Drawing.Point( 6, 19 );
            this.radioButton_DispItemVisible.Name = "radioButton_DispItemVisible";
            this.radioButton_DispItemVisible.Size = new System.Drawing.Size( 57, 17 );
            this.radioButton_DispItemVisible.TabIndex = 0;
            this.radioButton_DispItemVisible.TabStop = true;
            this.radioButton_DispItemVisible.Text = "Visibile";
            this.radioButton_DispItemVisible.UseVisualStyleBackColor = true;
            this.radioButton_DispItemVisible.CheckedChanged += new System.EventHandler( this.radioButton_DispItemVisible_CheckedChanged );
            // 
            // treeView_QuadroDescripion
            // 
            this.treeView_QuadroDescripion.Location = new System.Drawing.Point( 6, 6 );
            this.treeView_QuadroDescripion.Name = "treeView_QuadroDescripion";
            this.treeView_QuadroDescripion.Size = new System.Drawing.Size( 185, 191 );
            this.treeView_QuadroDescripion.TabIndex = 3;
            this.treeView_QuadroDescripion.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeView_QuadroDescripion_AfterSelect );
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add( this.groupBox5 );
            this.tabPage5.Controls.Add( this.groupBox6 );
            this.tabPage5.Controls.Add( this.treeView_RelationsProp );
            this.tabPage5.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage5.Size = new System.Drawing.Size( 387, 203 );
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "Relazioni tra quadri";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add( this.textBox_RelDispItemText );
            this.groupBox5.Location = new System.Drawing.Point( 197, 54 );
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size( 184, 51 );
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Testo visualizzato";
            // 
            // textBox_RelDispItemText
            // 
            this.textBox_RelDispItemText.Location = new System.Drawing.Point( 6, 19 );
            this.textBox_RelDispItemText.MaxLength = 30;
            this.textBox_RelDispItemText.Name = "textBox_RelDispItemText";
            this.textBox_RelDispItemText.Size = new System.Drawing.Size( 172, 20 );
            this.textBox_RelDispItemText.TabIndex = 0;
            this.textBox_RelDispItemText.TextChanged += new System.EventHandler( this.textBox_RelDispItemText_TextChanged );
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add( this.radioButton_RelDispItemHidden );
            this.groupBox6.Controls.Add( this.radioButton_RelDispItemVisible );
            this.groupBox6.Location = new System.Drawing.Point( 197, 0 );
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size( 184, 47 );
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Visibilità";
            // 
            // radioButton_RelDispItemHidden
            // 
            this.radioButton_RelDispItemHidden.AutoSize = true;
            this.radioButton_RelDispItemHidden.Location = new System.Drawing.Point( 67, 19 );
            this.radioButton_RelDispItemHidden.Name = "radioButton_RelDispItemHidden";
            this.radioButton_RelDispItemHidden.Size = new System.Drawing.Size( 70, 17 );
            this.radioButton_RelDispItemHidden.TabIndex = 1;
            this.radioButton_RelDispItemHidden.TabStop = true;
            this.radioButton_RelDispItemHidden.Text = "Nascosto";
            this.radioButton_RelDispItemHidden.UseVisualStyleBackColor = true;
            this.radioButton_RelDispItemHidden.CheckedChanged += new System.EventHandler( this.radioButton_RelDispItemHidden_CheckedChanged );
            // 
            // radioButton_RelDispItemVisible
            // 
            this.radioButton_RelDispItemVisible.AutoSize = true;
            this.radioButton_RelDispItemVisible.Location = new System.Drawing.Point( 6, 19 );
            this.radioButton_RelDispItemVisible.Name = "radioButton_RelDispItemVisible";
            this.radioButton_RelDispItemVisible.Size = new System.Drawing.Size( 57, 17 );
            this.radioButton_RelDispItemVisible.TabIndex = 0;
            this.radioButton_RelDispItemVisible.TabStop = true;
            this.radioButton_RelDispItemVisible.Text = "Visibile";
            this.radioButton_RelDispItemVisible.UseVisualStyleBackColor = true;
            this.radioButton_RelDispItemVisible.CheckedChanged += new System.EventHandler( this.radioButton_RelDispItemVisible_CheckedChanged );
            // 
            // treeView_RelationsProp
            // 
            this.treeView_RelationsProp.Location = new System.Drawing.Point( 6, 6 );
            this.treeView_RelationsProp.Name = "treeView_RelationsProp";
            this.treeView_RelationsProp.Size = new System.Drawing.Size( 185, 191 );
            this.treeView_RelationsProp.TabIndex = 3;
            this.treeView_RelationsProp.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeView_RelationsProp_AfterSelect );
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add( this.groupBox7 );
            this.tabPage6.Controls.Add( this.groupBox8 );
            this.tabPage6.Controls.Add( this.treeView_MaterialsProp );
            this.tabPage6.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage6.Size = new System.Drawing.Size( 387, 203 );
            this.tabPage6.TabIndex = 6;
            this.tabPage6.Text = "Elenco materiali";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add( this.textBox_MatDispItemText );
            this.groupBox7.Location = new System.Drawing.Point( 197, 54 );
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size( 184, 51 );
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Testo visualizzato";
            // 
            // textBox_MatDispItemText
            // 
            this.textBox_MatDispItemText.Location = new System.Drawing.Point( 6, 19 );
            this.textBox_MatDispItemText.MaxLength = 30;
            this.textBox_MatDispItemText.Name = "textBox_MatDispItemText";
            this.textBox_MatDispItemText.Size = new System.Drawing.Size( 172, 20 );
            this.textBox_MatDispItemText.TabIndex = 0;
            this.textBox_MatDispItemText.TextChanged += new System.EventHandler( this.textBox_MatDispItemText_TextChanged );
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add( this.radioButton_MatDispItemHidden );
            this.groupBox8.Controls.Add( this.radioButton_MatDispItemVisible );
            this.groupBox8.Location = new System.Drawing.Point( 197, 0 );
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size( 184, 47 );
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Visibilità";
            // 
            // radioButton_MatDispItemHidden
            // 
            this.radioButton_MatDispItemHidden.AutoSize = true;
            this.radioButton_MatDispItemHidden.Location = new System.Drawing.Point( 67, 19 );
            this.radioButton_MatDispItemHidden.Name = "radioButton_MatDispItemHidden";
            this.radioButton_MatDispItemHidden.Size = new System.Drawing.Size( 70, 17 );
            this.radioButton_MatDispItemHidden.TabIndex = 1;
            this.radioButton_MatDispItemHidden.TabStop = true;
            this.radioButton_MatDispItemHidden.Text = "Nascosto";
            this.radioButton_MatDispItemHidden.UseVisualStyleBackColor = true;
            this.radioButton_MatDispItemHidden.CheckedChanged += new System.EventHandler( this.radioButton_MatDispItemHidden_CheckedChanged );
            // 
            // radioButton_MatDispItemVisible
            // 
            this.radioButton_MatDispItemVisible.AutoSize = true;
            this.radioButton_MatDispItemVisible.Location = new System.Drawing.Point( 6, 19 );
            this.radioButton_MatDispItemVisible.Name = "radioButton_MatDispItemVisible";
            this.radioButton_MatDispItemVisible.Size = new System.Drawing.Size( 57, 17 );
            this.radioButton_MatDispItemVisible.TabIndex = 0;
            this.radioButton_MatDispItemVisible.TabStop = true;
            this.radioButton_MatDispItemVisible.Text = "Visibile";
            this.radioButton_MatDispItemVisible.UseVisualStyleBackColor = true;
            this.radioButton_MatDispItemVisible.CheckedChanged += new System.EventHandler( this.radioButton_MatDispItemVisible_CheckedChanged );
            // 
            // treeView_MaterialsProp
            // 
            this.treeView_MaterialsProp.Location = new System.Drawing.Point( 6, 6 );
            this.treeView_MaterialsProp.Name = "treeView_MaterialsProp";
            this.treeView_MaterialsProp.Size = new System.Drawing.Size( 185, 191 );
            this.treeView_MaterialsProp.TabIndex = 6;
            this.treeView_MaterialsProp.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeView_MaterialsProp_AfterSelect );
            // 
            // ApplicationSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tabControl1 );
            this.Name = "ApplicationSettingsControl";
            this.Size = new System.Drawing.Size( 395, 229 );
            this.tabControl1.ResumeLayout( false );
            this.tabPage1.ResumeLayout( false );
            this.tabPage1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numericUpDown_Step ) ).EndInit();
            this.tabPage2.ResumeLayout( false );
            this.tabPage2.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numericUpDown_RulerInterval ) ).EndInit();
            this.tabPage3.ResumeLayout( false );
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.tabPage4.ResumeLayout( false );
            this.groupBox3.ResumeLayout( false );
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout( false );
            this.groupBox4.PerformLayout();
            this.tabPage5.ResumeLayout( false );
            this.groupBox5.ResumeLayout( false );
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout( false );
            this.groupBox6.PerformLayout();
            this.tabPage6.ResumeLayout( false );
            this.groupBox7.ResumeLayout( false );
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout( false );
            this.groupBox8.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox checkBox_GridEnabled;
        private System.Windows.Forms.CheckBox checkBox_Snap;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown_Step;
        private System.Windows.Forms.Button button_GridPen;
        private System.Windows.Forms.Button button_RulerPen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown_RulerInterval;
        private System.Windows.Forms.CheckBox checkBox_RulerCross;
        private System.Windows.Forms.CheckBox checkBox_RulerEnabled;
        private System.Windows.Forms.TabPage tabPage3;
        private Norrarel.Tools.AutoOrderingTreeView treeView_QuadroProp;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox_ItemText;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_ItemHidden;
        private System.Windows.Forms.RadioButton radioButton_ItemVisible;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox_DispItemText;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButton_DispItemHidden;
        private System.Windows.Forms.RadioButton radioButton_DispItemVisible;
        private Norrarel.Tools.AutoOrderingTreeView treeView_QuadroDescripion;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBox_RelDispItemText;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton radioButton_RelDispItemHidden;
        private System.Windows.Forms.RadioButton radioButton_RelDispItemVisible;
        private Norrarel.Tools.AutoOrderingTreeView treeView_RelationsProp;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox textBox_MatDispItemText;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton radioButton_MatDispItemHidden;
        private System.Windows.Forms.RadioButton radioButton_MatDispItemVisible;
        private Norrarel.Tools.AutoOrderingTreeView treeView_MaterialsProp;
    }
}
