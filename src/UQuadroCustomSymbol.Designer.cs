namespace Norrarel
{
	partial class UQuadroCustomSymbol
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
			this.SuspendLayout();
			// 
			// UQuadroCustomSymbol
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "UQuadroCustomSymbol";
			this.Size = new System.Drawing.Size(345, 49);
			this.ResumeLayout(false);
		}
	}
}
