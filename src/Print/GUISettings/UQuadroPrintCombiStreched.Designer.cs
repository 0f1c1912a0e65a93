namespace Norrarel.Print.GUISettings
{
    partial class UQuadroPrintCombiStreched
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UQuadroPrintCombiStreched
            // 
            this.Name = "UQuadroPrintCombiStreched";
            this.ResumeLayout(false);
        }
    }
}
