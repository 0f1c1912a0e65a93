namespace Norrarel
{
	partial class PropertyListViewer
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
			this.panel_Controls = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panel_Controls
			// 
			this.panel_Controls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_Controls.AutoScroll = true;
			this.panel_Controls.Location = new System.Drawing.Point(0, 0);
			this.panel_Controls.Name = "panel_Controls";
			this.panel_Controls.Size = new System.Drawing.Size(85, 10);
			this.panel_Controls.TabIndex = 0;
			// 
			// PropertyListViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.Controls.Add(this.panel_Controls);
			this.DoubleBuffered = true;
			this.Name = "PropertyListViewer";
			this.Size = new System.Drawing.Size(89, 13);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panel_Controls;
	}
}
