namespace Norrarel
{
	partial class UCurveLine
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		
		#region Windows Forms Designer generated code
		
		private System.Windows.Forms.GroupBox groupBox_Properties;
		private System.Windows.Forms.Label label_description;
		private System.Windows.Forms.TrackBar trackBar_Tension;
		
		#endregion
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox_Properties = new System.Windows.Forms.GroupBox();
			this.trackBar_Tension = new System.Windows.Forms.TrackBar();
			this.label_description = new System.Windows.Forms.Label();
			this.groupBox_Properties.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Tension)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox_Properties
			// 
			this.groupBox_Properties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_Properties.AutoSize = true;
			this.groupBox_Properties.Controls.Add(this.trackBar_Tension);
			this.groupBox_Properties.Controls.Add(this.label_description);
			this.groupBox_Properties.Location = new System.Drawing.Point(3, 682);
			this.groupBox_Properties.Name = "groupBox_Properties";
			this.groupBox_Properties.Size = new System.Drawing.Size(133, 115);
			this.groupBox_Properties.TabIndex = 2;
			this.groupBox_Properties.TabStop = false;
			this.groupBox_Properties.Text = "Dettagli";
			// 
			// trackBar_Tension
			// 
			this.trackBar_Tension.Location = new System.Drawing.Point(9, 49);
			this.trackBar_Tension.Maximum = 50;
			this.trackBar_Tension.Minimum = 1;
			this.trackBar_Tension.Name = "trackBar_Tension";
			this.trackBar_Tension.Size = new System.Drawing.Size(118, 45);
			this.trackBar_Tension.TabIndex = 1;
			this.trackBar_Tension.TickFrequency = 10;
			this.trackBar_Tension.Value = 1;
			this.trackBar_Tension.Scroll += new System.EventHandler(this.trackBar_Tension_Scroll);
			// 
			// label_description
			// 
			this.label_description.AutoSize = true;
			this.label_description.Location = new System.Drawing.Point(15, 33);
			this.label_description.Name = "label_description";
			this.label_description.Size = new System.Drawing.Size(51, 13);
			this.label_description.TabIndex = 0;
			this.label_description.Text = "Tensione";
			// 
			// UCurveLine
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBox_Properties);
			this.Name = "UCurveLine";
			this.Controls.SetChildIndex(this.groupBox_Properties, 0);
			this.groupBox_Properties.ResumeLayout(false);
			this.groupBox_Properties.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Tension)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
