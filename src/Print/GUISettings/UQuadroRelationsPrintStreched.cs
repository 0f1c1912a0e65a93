namespace Norrarel.Print.GUISettings
{
    /// <summary>
    /// Print settings panel for the relations between boards, stretched to fit the page. Only
    /// StretchToFit differs from UQuadroRelationsPrintFull.
    /// </summary>
    public partial class UQuadroRelationsPrintStreched : UQuadroRelationsPrintFull
    {
        public UQuadroRelationsPrintStreched()
        {
            InitializeComponent();
            _PrintSettings.StretchToFit = true;
        }
    }
}
