namespace Norrarel
{
	partial class DrawingCell
	{
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.BackColor = System.Drawing.Color.White;
			this.Name = "DrawingCell";
			this.Size = new System.Drawing.Size(6, 6);
			this.ResumeLayout(false);
		}
	}
}
