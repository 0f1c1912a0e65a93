namespace Norrarel.Print.GUISettings
{
    /// <summary>
    /// Print settings panel for each board's layout followed by its schema, stretched to fit the
    /// page. Only StretchToFit differs from UQuadroPrintCombiFull.
    /// </summary>
    public partial class UQuadroPrintCombiStreched : UQuadroPrintCombiFull
    {
        public UQuadroPrintCombiStreched()
        {
            InitializeComponent();
            _PrintSettings.StretchToFit = true;
        }
    }
}
