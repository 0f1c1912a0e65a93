namespace Norrarel.Print.GUISettings
{
    partial class UQuadroDispositionPrintStreched
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UQuadroDispositionPrintStreched
            // 
            this.Name = "UQuadroDispositionPrintStreched";
            this.ResumeLayout(false);
        }
    }
}
