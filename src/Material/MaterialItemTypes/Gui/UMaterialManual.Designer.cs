namespace Norrarel.Material.MaterialItemTypes.Gui
{
	partial class UMaterialManual
	{
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione componenti

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// UMaterialManual
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UMaterialManual";
			this.Size = new System.Drawing.Size(202, 251);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
