namespace Norrarel.Print.GUISettings
{
    partial class UPlanimetryPrint_Streched
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UPlanimetryPrint_Streched
            // 
            this.Name = "UPlanimetryPrint_Streched";
            this.ResumeLayout(false);
        }
    }
}
