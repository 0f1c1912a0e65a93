namespace Norrarel
{
	partial class UCommonElectricComponentInterface
	{
		private System.ComponentModel.IContainer components = null;
		protected StringEditor stringEditor_ComponentName;
		protected StringEditor stringEditor_Text;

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
			this.stringEditor_ComponentName = new Norrarel.StringEditor();
			this.stringEditor_Text = new Norrarel.StringEditor();
			this.SuspendLayout();
			// 
			// stringEditor_ComponentName
			// 
			this.stringEditor_ComponentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_ComponentName.Location = new System.Drawing.Point(1, 3);
			this.stringEditor_ComponentName.Name = "stringEditor_ComponentName";
			this.stringEditor_ComponentName.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_ComponentName.TabIndex = 0;
			// 
			// stringEditor_Text
			// 
			this.stringEditor_Text.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_Text.Location = new System.Drawing.Point(1, 25);
			this.stringEditor_Text.Name = "stringEditor_Text";
			this.stringEditor_Text.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_Text.TabIndex = 1;
			// 
			// UCommonElectricComponentInterface
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.stringEditor_Text);
			this.Controls.Add(this.stringEditor_ComponentName);
			this.Name = "UCommonElectricComponentInterface";
			this.Size = new System.Drawing.Size(345, 49);
			this.ResumeLayout(false);
		}
	}
}
