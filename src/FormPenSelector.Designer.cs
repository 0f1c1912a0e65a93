namespace Norrarel
{
	partial class FormPenSelector
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_Color;
		private System.Windows.Forms.PictureBox pictureBox_Color;
		private System.Windows.Forms.Button button_Color;
		private System.Windows.Forms.Label label_DashStyle;
		private System.Windows.Forms.ComboBox comboBox_DashStyle;
		private System.Windows.Forms.Label label_DashCap;
		private System.Windows.Forms.ComboBox comboBox_DashCap;
		private System.Windows.Forms.Label label_Width;
		private System.Windows.Forms.NumericUpDown numericUpDown_Width;
		private System.Windows.Forms.PictureBox pictureBox_Preview;
		private System.Windows.Forms.Button button_Ok;
		private System.Windows.Forms.Button button_Cancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing) fc.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label_Color = new System.Windows.Forms.Label();
			this.pictureBox_Color = new System.Windows.Forms.PictureBox();
			this.button_Color = new System.Windows.Forms.Button();
			this.label_DashStyle = new System.Windows.Forms.Label();
			this.comboBox_DashStyle = new System.Windows.Forms.ComboBox();
			this.label_DashCap = new System.Windows.Forms.Label();
			this.comboBox_DashCap = new System.Windows.Forms.ComboBox();
			this.label_Width = new System.Windows.Forms.Label();
			this.numericUpDown_Width = new System.Windows.Forms.NumericUpDown();
			this.pictureBox_Preview = new System.Windows.Forms.PictureBox();
			this.button_Ok = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).BeginInit();
			this.SuspendLayout();
			// 
			// label_Color
			// 
			this.label_Color.AutoSize = true;
			this.label_Color.Location = new System.Drawing.Point(12, 17);
			this.label_Color.Name = "label_Color";
			this.label_Color.Text = "Colore";
			// 
			// pictureBox_Color
			// 
			this.pictureBox_Color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_Color.Location = new System.Drawing.Point(110, 12);
			this.pictureBox_Color.Name = "pictureBox_Color";
			this.pictureBox_Color.Size = new System.Drawing.Size(40, 23);
			this.pictureBox_Color.TabStop = false;
			// 
			// button_Color
			// 
			this.button_Color.Location = new System.Drawing.Point(156, 12);
			this.button_Color.Name = "button_Color";
			this.button_Color.Size = new System.Drawing.Size(75, 23);
			this.button_Color.TabIndex = 0;
			this.button_Color.Text = "Scegli...";
			this.button_Color.UseVisualStyleBackColor = true;
			this.button_Color.Click += new System.EventHandler(this.button_Color_Click);
			// 
			// label_DashStyle
			// 
			this.label_DashStyle.AutoSize = true;
			this.label_DashStyle.Location = new System.Drawing.Point(12, 46);
			this.label_DashStyle.Name = "label_DashStyle";
			this.label_DashStyle.Text = "Tratteggio";
			// 
			// comboBox_DashStyle
			// 
			this.comboBox_DashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DashStyle.Location = new System.Drawing.Point(110, 43);
			this.comboBox_DashStyle.Name = "comboBox_DashStyle";
			this.comboBox_DashStyle.Size = new System.Drawing.Size(121, 21);
			this.comboBox_DashStyle.TabIndex = 1;
			this.comboBox_DashStyle.SelectedIndexChanged += new System.EventHandler(this.control_ValueChanged);
			// 
			// label_DashCap
			// 
			this.label_DashCap.AutoSize = true;
			this.label_DashCap.Location = new System.Drawing.Point(12, 73);
			this.label_DashCap.Name = "label_DashCap";
			this.label_DashCap.Text = "Estremità tratti";
			// 
			// comboBox_DashCap
			// 
			this.comboBox_DashCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DashCap.Location = new System.Drawing.Point(110, 70);
			this.comboBox_DashCap.Name = "comboBox_DashCap";
			this.comboBox_DashCap.Size = new System.Drawing.Size(121, 21);
			this.comboBox_DashCap.TabIndex = 2;
			this.comboBox_DashCap.SelectedIndexChanged += new System.EventHandler(this.control_ValueChanged);
			// 
			// label_Width
			// 
			this.label_Width.AutoSize = true;
			this.label_Width.Location = new System.Drawing.Point(12, 99);
			this.label_Width.Name = "label_Width";
			this.label_Width.Text = "Spessore";
			// 
			// numericUpDown_Width
			// 
			this.numericUpDown_Width.DecimalPlaces = 1;
			this.numericUpDown_Width.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.numericUpDown_Width.Location = new System.Drawing.Point(110, 97);
			this.numericUpDown_Width.Name = "numericUpDown_Width";
			this.numericUpDown_Width.Size = new System.Drawing.Size(121, 20);
			this.numericUpDown_Width.TabIndex = 3;
			this.numericUpDown_Width.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDown_Width.ValueChanged += new System.EventHandler(this.control_ValueChanged);
			// 
			// pictureBox_Preview
			// 
			this.pictureBox_Preview.BackColor = System.Drawing.Color.White;
			this.pictureBox_Preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_Preview.Location = new System.Drawing.Point(12, 126);
			this.pictureBox_Preview.Name = "pictureBox_Preview";
			this.pictureBox_Preview.Size = new System.Drawing.Size(219, 40);
			this.pictureBox_Preview.TabStop = false;
			this.pictureBox_Preview.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Preview_Paint);
			// 
			// button_Ok
			// 
			this.button_Ok.Location = new System.Drawing.Point(75, 176);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(75, 23);
			this.button_Ok.TabIndex = 4;
			this.button_Ok.Text = "Ok";
			this.button_Ok.UseVisualStyleBackColor = true;
			this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(156, 176);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Annulla";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// FormPenSelector
			// 
			this.AcceptButton = this.button_Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(243, 211);
			this.Controls.Add(this.label_Color);
			this.Controls.Add(this.pictureBox_Color);
			this.Controls.Add(this.button_Color);
			this.Controls.Add(this.label_DashStyle);
			this.Controls.Add(this.comboBox_DashStyle);
			this.Controls.Add(this.label_DashCap);
			this.Controls.Add(this.comboBox_DashCap);
			this.Controls.Add(this.label_Width);
			this.Controls.Add(this.numericUpDown_Width);
			this.Controls.Add(this.pictureBox_Preview);
			this.Controls.Add(this.button_Ok);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPenSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bordo";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
