namespace Norrarel.Material
{
    partial class Material
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Material));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ItemEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Codice_Articolo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeArticolo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarcaModello = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitaryPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_new = new System.Windows.Forms.Button();
            this.button_Insert = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_MaterialType = new System.Windows.Forms.ComboBox();
            this.panel_Config = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel_TotalCost = new System.Windows.Forms.Panel();
            this.button_Down = new System.Windows.Forms.Button();
            this.button_Up = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_IVA = new System.Windows.Forms.NumericUpDown();
            this.textBox_TotalIva = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_Total = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel_TotalCost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_IVA)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemEnabled,
            this.Codice_Articolo,
            this.Type,
            this.Quantity,
            this.NomeArticolo,
            this.MarcaModello,
            this.Description,
            this.UnitaryPrice,
            this.TotalPrice,
            this.Note,
            this.Delete});
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MinimumSize = new System.Drawing.Size(430, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(432, 312);
            this.dataGridView1.TabIndex = 0;
            // 
            // ItemEnabled
            // 
            this.ItemEnabled.HeaderText = "Abilitato";
            this.ItemEnabled.Name = "ItemEnabled";
            this.ItemEnabled.Width = 50;
            // 
            // Codice_Articolo
            // 
            this.Codice_Articolo.HeaderText = "Codice Articolo";
            this.Codice_Articolo.MaxInputLength = 50;
            this.Codice_Articolo.Name = "Codice_Articolo";
            this.Codice_Articolo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Codice_Articolo.Width = 95;
            // 
            // Type
            // 
            this.Type.HeaderText = "Tipo";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.Width = 39;
            // 
            // Quantity
            // 
            this.Quantity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Quantity.HeaderText = "Quantità";
            this.Quantity.MaxInputLength = 8;
            this.Quantity.Name = "Quantity";
            this.Quantity.Width = 72;
            // 
            // NomeArticolo
            // 
            this.NomeArticolo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.NomeArticolo.HeaderText = "Nome articolo";
            this.NomeArticolo.MaxInputLength = 60;
            this.NomeArticolo.Name = "NomeArticolo";
            this.NomeArticolo.Width = 89;
            // 
            // MarcaModello
            // 
            this.MarcaModello.HeaderText = "Marca / Modello";
            this.MarcaModello.MaxInputLength = 150;
            this.MarcaModello.Name = "MarcaModello";
            this.MarcaModello.Width = 101;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Description.HeaderText = "Descrizione";
            this.Description.MaxInputLength = 250;
            this.Description.Name = "Description";
            this.Description.Width = 87;
            // 
            // UnitaryPrice
            // 
            this.UnitaryPrice.HeaderText = "Prezzo Unitario";
            this.UnitaryPrice.MaxInputLength = 9;
            this.UnitaryPrice.Name = "UnitaryPrice";
            this.UnitaryPrice.Width = 95;
            // 
            // TotalPrice
            // 
            this.TotalPrice.HeaderText = "PrezzoTotale";
            this.TotalPrice.MaxInputLength = 15;
            this.TotalPrice.Name = "TotalPrice";
            this.TotalPrice.ReadOnly = true;
            this.TotalPrice.Width = 94;
            // 
            // Note
            // 
            this.Note.HeaderText = "Note";
            this.Note.MaxInputLength = 250;
            this.Note.Name = "Note";
            this.Note.Width = 55;
            // 
            // Delete
            // 
            this.Delete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            this.Delete.DefaultCellStyle = dataGridViewCellStyle1;
            this.Delete.HeaderText = "";
            this.Delete.Image = global::Norrarel.Properties.Resources.Delete;
            this.Delete.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Delete.MinimumWidth = 25;
            this.Delete.Name = "Delete";
            this.Delete.ReadOnly = true;
            this.Delete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Delete.Width = 25;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.button_new);
            this.groupBox1.Controls.Add(this.button_Insert);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBox_MaterialType);
            this.groupBox1.Location = new System.Drawing.Point(6, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(206, 89);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nuovo elemento";
            // 
            // button_new
            // 
            this.button_new.Location = new System.Drawing.Point(17, 57);
            this.button_new.Name = "button_new";
            this.button_new.Size = new System.Drawing.Size(75, 23);
            this.button_new.TabIndex = 5;
            this.button_new.Text = "Crea nuovo";
            this.button_new.UseVisualStyleBackColor = true;
            this.button_new.Click += new System.EventHandler(this.button_new_Click);
            // 
            // button_Insert
            // 
            this.button_Insert.Location = new System.Drawing.Point(98, 57);
            this.button_Insert.Name = "button_Insert";
            this.button_Insert.Size = new System.Drawing.Size(75, 23);
            this.button_Insert.TabIndex = 4;
            this.button_Insert.Text = "Inserisci";
            this.button_Insert.UseVisualStyleBackColor = true;
            this.button_Insert.Click += new System.EventHandler(this.button_Insert_Click_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Tipo";
            // 
            // comboBox_MaterialType
            // 
            this.comboBox_MaterialType.FormattingEnabled = true;
            this.comboBox_MaterialType.Items.AddRange(new object[] {
            "Manuale",
            "Da schema",
            "Libreria utente"});
            this.comboBox_MaterialType.Location = new System.Drawing.Point(52, 30);
            this.comboBox_MaterialType.Name = "comboBox_MaterialType";
            this.comboBox_MaterialType.Size = new System.Drawing.Size(121, 21);
            this.comboBox_MaterialType.TabIndex = 0;
            this.comboBox_MaterialType.SelectedIndexChanged += new System.EventHandler(this.comboBox_MaterialType_SelectedIndexChanged);
            // 
            // panel_Config
            // 
            this.panel_Config.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Config.BackColor = System.Drawing.Color.White;
            this.panel_Config.Location = new System.Drawing.Point(6, 19);
            this.panel_Config.Name = "panel_Config";
            this.panel_Config.Size = new System.Drawing.Size(194, 258);
            this.panel_Config.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(600, 250);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1MinSize = 2;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel_TotalCost);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new System.Drawing.Size(654, 384);
            this.splitContainer1.SplitterDistance = 215;
            this.splitContainer1.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.panel_Config);
            this.groupBox2.Location = new System.Drawing.Point(6, 98);
            this.groupBox2.MinimumSize = new System.Drawing.Size(150, 150);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(206, 283);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dettagli";
            // 
            // panel_TotalCost
            // 
            this.panel_TotalCost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_TotalCost.BackColor = System.Drawing.Color.MistyRose;
            this.panel_TotalCost.Controls.Add(this.button_Down);
            this.panel_TotalCost.Controls.Add(this.button_Up);
            this.panel_TotalCost.Controls.Add(this.label4);
            this.panel_TotalCost.Controls.Add(this.numericUpDown_IVA);
            this.panel_TotalCost.Controls.Add(this.textBox_TotalIva);
            this.panel_TotalCost.Controls.Add(this.label3);
            this.panel_TotalCost.Controls.Add(this.textBox_Total);
            this.panel_TotalCost.Controls.Add(this.label2);
            this.panel_TotalCost.Location = new System.Drawing.Point(2, 318);
            this.panel_TotalCost.MinimumSize = new System.Drawing.Size(423, 63);
            this.panel_TotalCost.Name = "panel_TotalCost";
            this.panel_TotalCost.Size = new System.Drawing.Size(430, 63);
            this.panel_TotalCost.TabIndex = 1;
            // 
            // button_Down
            // 
            this.button_Down.Location = new System.Drawing.Point(3, 30);
            this.button_Down.Name = "button_Down";
            this.button_Down.Size = new System.Drawing.Size(90, 23);
            this.button_Down.TabIndex = 7;
            this.button_Down.Text = "Sposta in basso";
            this.button_Down.UseVisualStyleBackColor = true;
            this.button_Down.Click += new System.EventHandler(this.button_Down_Click);
            // 
            // button_Up
            // 
            this.button_Up.Location = new System.Drawing.Point(3, 6);
            this.button_Up.Name = "button_Up";
            this.button_Up.Size = new System.Drawing.Size(90, 23);
            this.button_Up.TabIndex = 6;
            this.button_Up.Text = "Sposta in alto";
            this.button_Up.UseVisualStyleBackColor = true;
            this.button_Up.Click += new System.EventHandler(this.button_Up_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(142, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "IVA";
            // 
            // numericUpDown_IVA
            // 
            this.numericUpDown_IVA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_IVA.Location = new System.Drawing.Point(172, 6);
            this.numericUpDown_IVA.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDown_IVA.Name = "numericUpDown_IVA";
            this.numericUpDown_IVA.Size = new System.Drawing.Size(69, 20);
            this.numericUpDown_IVA.TabIndex = 4;
            this.numericUpDown_IVA.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown_IVA.ValueChanged += new System.EventHandler(this.numericUpDown_IVA_ValueChanged);
            // 
            // textBox_TotalIva
            // 
            this.textBox_TotalIva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_TotalIva.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_TotalIva.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TotalIva.Location = new System.Drawing.Point(314, 28);
            this.textBox_TotalIva.Name = "textBox_TotalIva";
            this.textBox_TotalIva.ReadOnly = true;
            this.textBox_TotalIva.Size = new System.Drawing.Size(100, 26);
            this.textBox_TotalIva.TabIndex = 3;
            this.textBox_TotalIva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(251, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Totale IVA";
            // 
            // textBox_Total
            // 
            this.textBox_Total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Total.Location = new System.Drawing.Point(314, 6);
            this.textBox_Total.Name = "textBox_Total";
            this.textBox_Total.ReadOnly = true;
            this.textBox_Total.Size = new System.Drawing.Size(100, 20);
            this.textBox_Total.TabIndex = 1;
            this.textBox_Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(271, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Totale";
            // 
            // Material
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(647, 374);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "Material";
            this.Size = new System.Drawing.Size(654, 384);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel_TotalCost.ResumeLayout(false);
            this.panel_TotalCost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_IVA)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox comboBox_MaterialType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel_Config;
        private System.Windows.Forms.Button button_Insert;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_new;
        private System.Windows.Forms.Panel panel_TotalCost;
        private System.Windows.Forms.TextBox textBox_Total;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_TotalIva;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown_IVA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ItemEnabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codice_Articolo;
        private System.Windows.Forms.DataGridViewComboBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeArticolo;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarcaModello;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitaryPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn Note;
        private System.Windows.Forms.DataGridViewImageColumn Delete;
        private System.Windows.Forms.Button button_Down;
        private System.Windows.Forms.Button button_Up;
    }
}
