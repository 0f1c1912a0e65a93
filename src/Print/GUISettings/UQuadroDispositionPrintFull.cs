/*
 * Renders the board layout through QuadroDispositionPrintEvent, both to count pages and to print
 * them. The count is cached until PageCountRefresh clears it. The offset control writes into the
 * settings and then raises RefreshNumerationEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel.Print.GUISettings
{
    /// <summary>
    /// Print settings panel for the board layout, printed without stretching. The page-number
    /// offset is its only control, and changing it raises RefreshNumerationEvent.
    /// </summary>
    public partial class UQuadroDispositionPrintFull : UserControl, CommonPrintInterface
    {
        public delegate void RefreshNumerationDelegate();
        public event RefreshNumerationDelegate RefreshNumerationEvent;

        /// <summary>
        /// A value of -1 means "not yet counted". It stays -1 while no handler is attached or the
        /// handler returns null.
        /// </summary>
        private int _pageCount = -1;

        /// <summary>
        /// This field is protected so a subclass can change the settings;
        /// UQuadroDispositionPrintStreched sets StretchToFit to true after this constructor has
        /// run.
        /// </summary>
        protected QuadroPrintSettings _PrintSettings;
        public QuadroPrintSettings PrintSettings { get { return _PrintSettings; } }

        public delegate List<Bitmap> QuadroDispositionPrintDelegate(QuadroPrintSettings printsettings, Rectangle PageSize);
        public event QuadroDispositionPrintDelegate QuadroDispositionPrintEvent;

        public UQuadroDispositionPrintFull()
        {
            InitializeComponent();
            _PrintSettings = new QuadroPrintSettings();
            // This panel prints unstretched, and derived constructors may override the value
            // afterwards.
            _PrintSettings.StretchToFit = false;
            UpdateDocument();
        }

        /// <summary>
        /// Renders every page just to count them, then disposes the bitmaps. For example, 4 bitmaps
        /// returned gives a cached 4, which later calls return whatever PageSize they pass, until
        /// PageCountRefresh is called.
        /// </summary>
        public int GetPageCount(Rectangle PageSize)
        {
            if (_pageCount == -1 && QuadroDispositionPrintEvent != null)
            {
                List<Bitmap> imagepages = QuadroDispositionPrintEvent(_PrintSettings, PageSize);
                if (imagepages != null)
                {
                    _pageCount = imagepages.Count;
                    foreach (Bitmap i in imagepages) { i.Dispose(); }
                    imagepages.Clear();
                }
            }
            return _pageCount;
        }

        /// <summary>
        /// Renders again on each call, and the caller owns and must dispose the bitmaps. With no
        /// handler the result is an empty list, while a null from the handler is returned as null.
        /// </summary>
        public List<Bitmap> GetPages(Rectangle PageSize)
        {
            List<Bitmap> imagepages = new List<Bitmap>();
            if (QuadroDispositionPrintEvent != null)
            {
                imagepages = QuadroDispositionPrintEvent(_PrintSettings, PageSize);
            }
            return imagepages;
        }

        public void PageCountRefresh()
        {
            _pageCount = -1;
        }

        public int GetPageOffsett()
        {
            return _PrintSettings.PageOffsett;
        }

        /// <summary>
        /// Setting Value raises ValueChanged only if the number changes, and a number outside
        /// 0–1000 throws.
        /// </summary>
        public void UpdateDocument()
        {
            numericUpDown_PageOffsett.Value = _PrintSettings.PageOffsett;
        }

        private void numericUpDown_PageOffsett_ValueChanged(object sender, EventArgs e)
        {
            // Only the numbering listeners are told; the cached page count is not reset.
            _PrintSettings.PageOffsett = (int)numericUpDown_PageOffsett.Value;
            if (RefreshNumerationEvent != null)
            {
                RefreshNumerationEvent();
            }
        }
    }
}
