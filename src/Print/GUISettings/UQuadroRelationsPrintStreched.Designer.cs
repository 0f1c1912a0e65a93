namespace Norrarel.Print.GUISettings
{
    partial class UQuadroRelationsPrintStreched
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UQuadroRelationsPrintStreched
            // 
            this.Name = "UQuadroRelationsPrintStreched";
            this.ResumeLayout(false);
        }
    }
}
