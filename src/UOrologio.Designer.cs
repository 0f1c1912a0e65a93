namespace Norrarel
{
	partial class UOrologio
	{
		private System.ComponentModel.IContainer components = null;
		private StringEditor stringEditor_CodiceArticolo;
		private IntegerEditor integerEditor_NumeroModuli;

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
			this.stringEditor_CodiceArticolo = new Norrarel.StringEditor();
			this.integerEditor_NumeroModuli = new Norrarel.IntegerEditor();
			this.SuspendLayout();
			// 
			// stringEditor_CodiceArticolo
			// 
			this.stringEditor_CodiceArticolo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_CodiceArticolo.Location = new System.Drawing.Point(1, 47);
			this.stringEditor_CodiceArticolo.Name = "stringEditor_CodiceArticolo";
			this.stringEditor_CodiceArticolo.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_CodiceArticolo.TabIndex = 2;
			// 
			// integerEditor_NumeroModuli
			// 
			this.integerEditor_NumeroModuli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.integerEditor_NumeroModuli.Location = new System.Drawing.Point(1, 69);
			this.integerEditor_NumeroModuli.Name = "integerEditor_NumeroModuli";
			this.integerEditor_NumeroModuli.Size = new System.Drawing.Size(344, 22);
			this.integerEditor_NumeroModuli.TabIndex = 3;
			// 
			// UOrologio
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.integerEditor_NumeroModuli);
			this.Controls.Add(this.stringEditor_CodiceArticolo);
			this.Name = "UOrologio";
			this.Size = new System.Drawing.Size(345, 93);
			this.Controls.SetChildIndex(this.stringEditor_Text, 0);
			this.Controls.SetChildIndex(this.stringEditor_ComponentName, 0);
			this.Controls.SetChildIndex(this.stringEditor_CodiceArticolo, 0);
			this.Controls.SetChildIndex(this.integerEditor_NumeroModuli, 0);
			this.ResumeLayout(false);
		}
	}
}
