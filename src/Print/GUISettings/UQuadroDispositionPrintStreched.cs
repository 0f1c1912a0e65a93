namespace Norrarel.Print.GUISettings
{
    /// <summary>
    /// Print settings panel for the board layout, stretched to fit the page. Only StretchToFit
    /// differs from UQuadroDispositionPrintFull.
    /// </summary>
    public partial class UQuadroDispositionPrintStreched : UQuadroDispositionPrintFull
    {
        public UQuadroDispositionPrintStreched()
        {
            InitializeComponent();
            _PrintSettings.StretchToFit = true;
        }
    }
}
