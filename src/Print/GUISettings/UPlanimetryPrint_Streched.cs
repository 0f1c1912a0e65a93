namespace Norrarel.Print.GUISettings
{
    /// <summary>
    /// Floor-plan print settings panel: the whole plan on one page. Only StretchToFit differs from
    /// UPlanimetryPrint_Full.
    /// </summary>
    public partial class UPlanimetryPrint_Streched : UPlanimetryPrint_Full
    {
        public UPlanimetryPrint_Streched()
        {
            InitializeComponent();
            _PrintSettings.StretchToFit = true;
        }
    }
}
