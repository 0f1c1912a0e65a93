/*
 * Shows a print preview and sends it to a printer for page images supplied by outside subscribers
 * through DrawPreviewEvent. Loading the form checks the print spooler and then attaches PrintDoc
 * to a PrintPreviewControl; each preview regeneration or real print runs BeginPrint, one PrintPage
 * call per page, then EndPrint. PrintPage asks the subscriber for the full bitmap list, picks the
 * current page's image, and adds header, footer, page number and date taken from
 * Commons.PrintDocumentSettings. _pageCounter is shared between the print pass and the preview
 * navigation buttons, and EndPrint hands it from one role to the other. Changes in the property
 * grid, the dialogs or the fit checkbox invalidate the preview, which runs a fresh pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ServiceProcess;
using System.Collections.Generic;
using Norrarel;

namespace Norrarel
{
    public partial class Form_QuadroPrint : System.Windows.Forms.Form
    {
        /// <summary>
        /// One document drives both the preview control and real printing; its three print events
        /// are wired in the constructor.
        /// </summary>
        PrintDocument PrintDoc = new PrintDocument();
        /// <summary>
        /// Holds a 1-based index of the page being rendered during a pass, and the preview's
        /// 0-based StartPage between passes.
        /// </summary>
        int _pageCounter = 1;
        /// <summary>
        /// After a pass of N pages this holds N + 1, so the navigation buttons treat _pageTotal - 1
        /// as the last index; for 3 pages that is 4 and 3.
        /// </summary>
        int _pageTotal = 1;
        PrintPreviewControl _printPreviewControl = new PrintPreviewControl();
        /// <summary>
        /// Both handlers stay null until something subscribes through PrintEvent or
        /// DrawPreviewEvent below.
        /// </summary>
        private PrintDelegate printHandler;
        private DrawPreviewDelegate drawPreviewHandler;

        /// <summary>
        /// Releases the designer's component container before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs once per page in a pass; each call asks the subscriber for the whole bitmap list
        /// with the margin rectangle and uses only the entry at _pageCounter - 1. A null list
        /// returns with HasMorePages left false, which ends the pass without advancing the
        /// counters.
        /// </summary>
        void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            toolStripProgressBar1.ProgressBar.Style = ProgressBarStyle.Marquee;
            List<Bitmap> bs = RequestGraphics(Commons.quadroprintsettings, new Rectangle(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, e.MarginBounds.Height));
            if (bs == null) return;
            // With 3 bitmaps, the calls for pages 1 and 2 request more pages and the call for page
            // 3 (3 < 3 is false) ends the pass.
            if (_pageCounter < bs.Count)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            // An empty list gives 0 > 0, so nothing is drawn and the pass ends with a blank page.
            if (bs.Count > _pageCounter - 1)
            {
                // The clone is what gets disposed at the end, so the subscriber's bitmap is left
                // alone.
                Bitmap heat = (Bitmap)bs[_pageCounter - 1].Clone();
                int w1 = (int)heat.Width;
                int h1 = (int)heat.Height;

                float lenght = 0;


                //Header
                lenght = Commons.PrintDocumentSettings.HeaderFont.SizeInPoints * 0.625f;
                // The header is centred by estimating each character as 0.625 × the point size; a
                // 16pt, 10-character header on an 850-unit-wide page starts at 425 - 100 / 2 =
                // 375, 30 units from the top.
                string HeaderText = Commons.PrintDocumentSettings.HeaderText;
                e.Graphics.DrawString(Commons.PrintDocumentSettings.HeaderText,
                                       Commons.PrintDocumentSettings.HeaderFont,
                                       new SolidBrush(Commons.PrintDocumentSettings.HeaderColor),
                                       (float)(e.PageBounds.Width / 2) - (float)(((float)HeaderText.Length * lenght) / 2f),
                                       (float)30);

                //Footer
                lenght = Commons.PrintDocumentSettings.FooterFont.SizeInPoints * 0.625f;
                // Same width estimate as the header, placed 50 units above the page's bottom edge.
                string FooterText = Commons.PrintDocumentSettings.FooterText;
                e.Graphics.DrawString(FooterText,
                                       Commons.PrintDocumentSettings.FooterFont,
                                       new SolidBrush(Commons.PrintDocumentSettings.FooterColor),
                                       (float)(e.PageBounds.Width / 2) - (float)(((float)FooterText.Length * lenght) / 2f),
                                       (float)e.PageBounds.Height - 50);

                //Page#
                int yPN = 00;
                // Stays 0 for any alignment other than Sinistra or Destra.
                int xPN = 0;
                string PageString = "Page " + _pageCounter;

                // A y of 0 acts as "don't draw": Assente and any placement not listed leave it 0,
                // and the check below skips the page number.
                switch (Commons.PrintDocumentSettings.PageNumberPlacement)
                {
                    case TextPlacement.Superiore:
                        yPN = 30;
                        break;
                    case TextPlacement.Inferiore:
                        yPN = e.PageBounds.Height - 50;
                        break;
                    case TextPlacement.Assente:
                        yPN = 0;
                        break;
                }

                switch (Commons.PrintDocumentSettings.PageNumberAlignment)
                {
                    case TextAlignment.Sinistra:
                        xPN = 20;
                        break;
                    case TextAlignment.Destra:
                        // Right alignment estimates the width as length × font size; "Page 2" at
                        // size 10 on an 850-wide page gives 850 - 20 - 60 = 770.
                        xPN = e.PageBounds.Width - 20 - (int)(PageString.Length * Commons.PrintDocumentSettings.PageNumberFont.Size);
                        break;
                }

                if (yPN != 0) e.Graphics.DrawString(PageString,
                                       Commons.PrintDocumentSettings.PageNumberFont,
                                       new SolidBrush(Commons.PrintDocumentSettings.PageNumberColor),
                                       xPN,
                                       yPN);

                // The date follows the same placement, alignment and zero-y rules as the page
                // number.
                string DateString = Commons.PrintDocumentSettings.FormatDateTime(DateTime.Now);
                int yDate = 00;
                int xDate = 0;

                switch (Commons.PrintDocumentSettings.DatePlacement)
                {
                    case TextPlacement.Superiore:
                        yDate = 30;
                        break;
                    case TextPlacement.Inferiore:
                        yDate = e.PageBounds.Height - 50;
                        break;
                    case TextPlacement.Assente:
                        yDate = 0;
                        break;
                }

                switch (Commons.PrintDocumentSettings.DateAlignment)
                {
                    case TextAlignment.Sinistra:
                        xDate = 20;
                        break;
                    case TextAlignment.Destra:
                        xDate = e.PageBounds.Width - 20 - (int)(DateString.Length * Commons.PrintDocumentSettings.DateFont.Size);
                        break;
                }

                if (yDate != 0) e.Graphics.DrawString(DateString,
                                       Commons.PrintDocumentSettings.DateFont,
                                       new SolidBrush(Commons.PrintDocumentSettings.DateColor),
                                       xDate,
                                       yDate);


                // The image keeps its own pixel size, is centred on the full page width, and its
                // top sits on the top margin.
                e.Graphics.DrawImage(heat, new Rectangle((int)e.PageBounds.Width / 2 - w1 / 2, e.MarginBounds.Top, w1, h1));
                // Reset to 0 in BeginPrint, so this sums the image heights of the current pass
                // only.
                _printedheight += h1;
                _pageCounter++;
                // Both counters advance together, so after N pages each holds N + 1. EndPrint then
                // sets _pageCounter back to the page the preview shows.
                _pageTotal++;
                toolStripStatusLabel1.Text = "Generating page " + _pageCounter.ToString() + "/" + _pageTotal.ToString();
                heat.Dispose();
            }
        }

        /// <summary>
        /// Handlers are attached after InitializeComponent because the property grid is created
        /// there.
        /// </summary>
        public Form_QuadroPrint()
        {
            InitializeComponent();
            PrintDoc.BeginPrint += new PrintEventHandler(PrintDoc_BeginPrint);
            PrintDoc.PrintPage += new PrintPageEventHandler(PrintDoc_PrintPage);
            PrintDoc.EndPrint += new PrintEventHandler(PrintDoc_EndPrint);
            propertyGrid_PrintSettings.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PrintSettings_PropertyValueChanged);
        }

        /// <summary>
        /// If the spooler is not running the form closes before UpdateDocument; if querying the
        /// service throws, the exception is swallowed and loading goes on.
        /// </summary>
        private void Form_Print_Load(object sender, EventArgs e)
        {
            try
            {
                ServiceController ds = new ServiceController("Print Spooler");
                if (ds.Status != ServiceControllerStatus.Running)
                {
                    MessageBox.Show("The print spooler service is not available. Cannot continue.", "Print preview...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0);
                    this.Close();
                    return;
                }
            }
            catch (Exception)
            {
            }
            UpdateDocument();
        }

        /// <summary>
        /// Syncs the checkbox from the shared settings, attaches the document to the preview, then
        /// invalidates it so a first preview pass runs.
        /// </summary>
        public void UpdateDocument()
        {
            checkBox_Fit.Checked = Commons.quadroprintsettings.StretchToFit;
            toolStripStatusLabel1.Text = "Ready";
            print();
            _printPreviewControl.InvalidatePreview();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Returns the subscriber's reported size, or 0 × 0 when none is attached; with several
        /// subscribers the multicast call yields the last one's result.
        /// </summary>
        private Size RequestGraphics(Graphics g, QuadroPrintSettings ps, Rectangle pageSize)
        {
            Size result;
            if (this.printHandler != null)
            {
                result = this.printHandler(ps, pageSize, g);
            }
            else
            {
                result = new Size(0, 0);
            }
            return result;
        }

        /// <summary>
        /// Null when no one subscribes, which PrintPage treats as nothing to print.
        /// </summary>
        private List<Bitmap> RequestGraphics(QuadroPrintSettings ps, Rectangle pageSize)
        {
            if (this.drawPreviewHandler != null)
            {
                return this.drawPreviewHandler(ps, pageSize);
            }
            return null;
        }

        /// <summary>
        /// Sets up the preview to show one page at a time, filling the panel and starting at page
        /// 0, and forces portrait in the shared page settings that the page-setup dialog later
        /// starts from.
        /// </summary>
        private void print()
        {
            toolStripProgressBar1.ProgressBar.Style = ProgressBarStyle.Blocks;
            _printPreviewControl.Parent = this.panel_PrintPreview;
            _printPreviewControl.AutoZoom = true;
            _printPreviewControl.Dock = DockStyle.Fill;
            _printPreviewControl.Columns = 1;
            _printPreviewControl.Rows = 1;
            _printPreviewControl.StartPage = 0;
            PrintDoc.DocumentName = "Norrarel Document";
            PrintDoc.PrinterSettings = Commons.PrinterSettings;
            Commons.PageSettings.Landscape = false;
            _printPreviewControl.Document = PrintDoc;
            propertyGrid_PrintSettings.SelectedObject = Commons.PrintDocumentSettings;
        }

        /// <summary>
        /// Invalidating makes the preview control run a new pass, so BeginPrint, PrintPage and
        /// EndPrint fire again with the current settings.
        /// </summary>
        private void RefreshPreview()
        {
            _printPreviewControl.InvalidatePreview();
        }
        int _printedheight = 0;

        /// <summary>
        /// Resets the per-pass state so every preview regeneration or real print starts at page 1
        /// with a fresh total.
        /// </summary>
        private void PrintDoc_BeginPrint(object oSender, PrintEventArgs e)
        {
            _printedheight = 0;
            _pageCounter = 1;
            _pageTotal = 1;
            toolStripProgressBar1.ProgressBar.Style = ProgressBarStyle.Marquee;
            if (e.PrintAction == PrintAction.PrintToPreview)
            {
                toolStripStatusLabel1.Text = "Generating Preview....";
            }
            else
            {
                toolStripStatusLabel1.Text = "Printing....";
            }
        }

        private void PrintDoc_EndPrint(object sender, PrintEventArgs e)
        {
            toolStripProgressBar1.ProgressBar.Style = ProgressBarStyle.Blocks;
            // Turns the counter back into the preview's 0-based page index, so the navigation
            // buttons continue from the page on screen.
            _pageCounter = _printPreviewControl.StartPage;
            if (e.PrintAction == PrintAction.PrintToPreview)
            {
                toolStripStatusLabel1.Text = "Preview generated";
            }
            else
            {
                toolStripStatusLabel1.Text = "Document sended to printer";
            }
        }

        private void propertyGrid_PrintSettings_Click(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        private void propertyGrid_PrintSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            RefreshPreview();
        }

        /// <summary>
        /// The dialog's printer settings are copied to both the document and Commons, so later
        /// previews and prints use the chosen printer.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            printDialog1.PrinterSettings = PrintDoc.PrinterSettings;
            printDialog1.Document = PrintDoc;
            printDialog1.ShowDialog();
            PrintDoc.PrinterSettings = printDialog1.PrinterSettings;
            Commons.PrinterSettings = PrintDoc.PrinterSettings;
            RefreshPreview();
        }

        /// <summary>
        /// Page and printer settings are stored in Commons and on the document; DefaultPageSettings
        /// sets the page size of the next pass.
        /// </summary>
        private void button_PageSettings_Click(object sender, EventArgs e)
        {
            pageSetupDialog1.PrinterSettings = PrintDoc.PrinterSettings;
            pageSetupDialog1.Document = PrintDoc;
            pageSetupDialog1.PageSettings = Commons.PageSettings;
            pageSetupDialog1.ShowDialog();
            Commons.PrinterSettings = pageSetupDialog1.PrinterSettings;
            PrintDoc.PrinterSettings = pageSetupDialog1.PrinterSettings;
            Commons.PageSettings = pageSetupDialog1.PageSettings;
            PrintDoc.DefaultPageSettings = pageSetupDialog1.PageSettings;
            RefreshPreview();
        }

        /// <summary>
        /// Moves forward one page, capped at _pageTotal - 1.
        /// </summary>
        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
            _pageCounter++;
            if (_pageCounter > _pageTotal - 1) _pageCounter = _pageTotal - 1;
            _printPreviewControl.StartPage = _pageCounter;
        }

        /// <summary>
        /// Moves back one page, never below index 0.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            _pageCounter--;
            if (_pageCounter < 0) _pageCounter = 0;
            _printPreviewControl.StartPage = _pageCounter;
        }

        /// <summary>
        /// Jumps to the first page.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            _pageCounter = 0;
            _printPreviewControl.StartPage = _pageCounter;
        }

        /// <summary>
        /// Jumps to the last index derived from the previous pass's total.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            _pageCounter = _pageTotal - 1;
            _printPreviewControl.StartPage = _pageCounter;
        }

        /// <summary>
        /// Zooms in by 0.5 while below 10; starting from 9.5, the last step reaches 10.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            if (_printPreviewControl.Zoom < 10) _printPreviewControl.Zoom += 0.5;
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            // Zooms out by 0.5 while above 0.5; from whole or half steps the smallest value
            // reached is 0.5.
            if (_printPreviewControl.Zoom > 0.5) _printPreviewControl.Zoom -= 0.5;
        }

        /// <summary>
        /// Wraps the standard controller in a status dialog for this print only, then puts the
        /// plain controller back on the document once Print returns.
        /// </summary>
        private void button_Print_Click(object sender, EventArgs e)
        {
            StandardPrintController spc = new StandardPrintController();
            PrintDoc.PrintController = new PrintControllerWithStatusDialog(spc, "Printing " + PrintDoc.DocumentName + " to " + Commons.PrinterSettings.PrinterName);
            PrintDoc.Print();
            PrintDoc.PrintController = spc;
        }
        /// <summary>
        /// The subscriber draws onto g within PageSize and returns the size it reports.
        /// </summary>
        public delegate Size PrintDelegate(QuadroPrintSettings printsettings, Rectangle PageSize, Graphics g);
        /// <summary>
        /// The synchronized accessors lock the instance while combining or removing the handler.
        /// </summary>
        public event PrintDelegate PrintEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.printHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.printHandler -= value;
            }
        }

        /// <summary>
        /// The subscriber returns one bitmap per page, and PrintPage indexes this list by page
        /// number.
        /// </summary>
        public delegate List<Bitmap> DrawPreviewDelegate(QuadroPrintSettings printsettings, Rectangle PageSize);
        public event DrawPreviewDelegate DrawPreviewEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.drawPreviewHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.drawPreviewHandler -= value;
            }
        }

        /// <summary>
        /// Writes the checkbox state into the shared settings before refreshing, so the preview
        /// handler sees the new StretchToFit value on the next pass.
        /// </summary>
        private void checkBox_Fit_CheckedChanged(object sender, EventArgs e)
        {
            Commons.quadroprintsettings.StretchToFit = checkBox_Fit.Checked;
            RefreshPreview();
        }
    }
}
