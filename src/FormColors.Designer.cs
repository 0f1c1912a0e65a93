namespace Norrarel
{
	partial class FormColors
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ColorPicker colorPicker1;
		private System.Windows.Forms.Button button_Close;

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
			this.colorPicker1 = new System.Windows.Forms.ColorPicker();
			this.button_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// colorPicker1
			// 
			this.colorPicker1.Location = new System.Drawing.Point(6, 6);
			this.colorPicker1.Name = "colorPicker1";
			this.colorPicker1.TabIndex = 0;
			this.colorPicker1.ColorSelected += new System.Windows.Forms.ColorPicker.ColorSelectedEventHandler(this.colorPicker1_ColorSelected);
			// 
			// button_Close
			// 
			this.button_Close.Location = new System.Drawing.Point(124, 124);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 1;
			this.button_Close.Text = "Chiudi";
			this.button_Close.UseVisualStyleBackColor = true;
			this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
			// 
			// FormColors
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(205, 153);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.colorPicker1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormColors";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Colori";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
