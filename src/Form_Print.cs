/*
 * Shows a print preview of an image that a DrawPreviewEvent subscriber supplies, and prints it
 * through one PrintDocument, either scaled onto a single page or cut into page-sized tiles. The
 * controls on the left edit settings shared through Commons (printsettings, PrintDocumentSettings,
 * PrinterSettings, PageSettings), and most edits invalidate the preview, so the PrintDocument runs
 * its BeginPrint, PrintPage and EndPrint handlers again. BeginPrint fetches the image once per
 * run. PrintPage cuts or stretches it and adds the header, footer, page number and date. EndPrint
 * hands the page counter back to the preview navigation buttons. GetPages reuses the same cutting
 * code to return pages as bitmaps without printing.
 */
namespace Norrarel
{
    using Norrarel.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.ServiceProcess;
    using System.Windows.Forms;

    public class Form_Print : Form
    {
        /// <summary>
        /// Reset to 0 in BeginPrint and increased by each printed tile's height.
        /// </summary>
        private int _printedheight;
        /// <summary>
        /// Created here and placed in panel_PrintPreview by print(); its StartPage is 0-based,
        /// unlike the page numbers drawn on paper.
        /// </summary>
        private PrintPreviewControl _printPreviewControl = new PrintPreviewControl();
        /// <summary>
        /// Holds two meanings in turn. During a print run it is the 1-based page being rendered and
        /// is passed to SubdivideImage. After EndPrint it holds the preview's 0-based StartPage,
        /// which the navigation buttons step through.
        /// </summary>
        private int _pageCounter = 1;
        /// <summary>
        /// Set by StrechImage (always 1) or counted by SubdivideImage while it cuts, so it is valid
        /// only after the first PrintPage of a run.
        /// </summary>
        private int _pageTotal = 1;
        /// <summary>
        /// The full source image for the current run, fetched in BeginPrint or GetPages; null when
        /// no DrawPreviewEvent handler is attached or a handler returns null.
        /// </summary>
        private Bitmap ImageToPrint;
        private IContainer components;
        private PrintDialog printDialog1;
        private SplitContainer splitContainer1;
        private Panel panel_PrintPreview;
        private PropertyGrid propertyGrid_PrintSettings;
        private Button button_PrinterSettings;
        private Button button_PageSettings;
        private PageSetupDialog pageSetupDialog1;
        private PrintDocument PrintDoc = new PrintDocument();
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private GroupBox groupBox1;
        private Button button_Print;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private CheckBox checkBox_Fit;
        private CheckBox checkBox_Visible;
        private CheckBox checkBox_Recalc;
        private GroupBox groupBox3;
        private Label label_zoom;
        private TrackBar trackBar_Zoom;
        private Button button_ZoomApplyt;

        public event PrintDelegate PrintEvent;

        public event DrawPreviewDelegate DrawPreviewEvent;

        public Form_Print()
        {
            this.InitializeComponent();
            // The preview control and the Print button both drive this same document, so these
            // three handlers run for on-screen previews and for real printing.
            this.PrintDoc.BeginPrint += new PrintEventHandler(this.PrintDoc_BeginPrint);
            this.PrintDoc.PrintPage += new PrintPageEventHandler(this.PrintDoc_PrintPage);
            this.PrintDoc.EndPrint += new PrintEventHandler(this.PrintDoc_EndPrint);
            this.propertyGrid_PrintSettings.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PrintSettings_PropertyValueChanged);
        }

        private void button_PageSettings_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked, so after it closes the printer and page settings
            // are copied back both to Commons and to PrintDoc whether or not the user confirmed.
            this.pageSetupDialog1.PrinterSettings = this.PrintDoc.PrinterSettings;
            this.pageSetupDialog1.Document = this.PrintDoc;
            this.pageSetupDialog1.PageSettings = Commons.PageSettings;
            this.pageSetupDialog1.ShowDialog();
            Commons.PrinterSettings = this.pageSetupDialog1.PrinterSettings;
            this.PrintDoc.PrinterSettings = this.pageSetupDialog1.PrinterSettings;
            Commons.PageSettings = this.pageSetupDialog1.PageSettings;
            this.PrintDoc.DefaultPageSettings = this.pageSetupDialog1.PageSettings;
            this.RefreshPreview();
        }

        private void button_Print_Click(object sender, EventArgs e)
        {
            StandardPrintController printController = new StandardPrintController();
            // Wraps the plain controller so a status dialog naming the document and printer shows
            // while pages are sent; PrintDoc.Print runs the whole job before returning.
            this.PrintDoc.PrintController = new PrintControllerWithStatusDialog(printController, "Printing " + this.PrintDoc.DocumentName + " to " + Commons.PrinterSettings.PrinterName);
            this.PrintDoc.Print();
            // Puts back the unwrapped controller so later runs of PrintDoc do not show the
            // printing dialog.
            this.PrintDoc.PrintController = printController;
        }

        private void button_ZoomApplyt_Click(object sender, EventArgs e)
        {
            this.label_zoom.ForeColor = System.Drawing.Color.Black;
            // Trackbar range is 1 to 30 in tenths, so a value of 15 shows "1.5x" and stores Zoom
            // 1.5; the black label marks the value as applied, against the blue set while
            // scrolling.
            this.label_zoom.Text = ((float)this.trackBar_Zoom.Value / 10f).ToString() + "x";
            Commons.printsettings.Zoom = ((float)this.trackBar_Zoom.Value) / 10f;
            this.RefreshPreview();
        }

        private void checkBox_Fit_CheckedChanged(object sender, EventArgs e)
        {
            // Switches PrintPage between StrechImage (one page) and SubdivideImage (tiles) on the
            // next preview pass.
            Commons.printsettings.StretchToFit = this.checkBox_Fit.Checked;
            this.RefreshPreview();
        }

        private void checkBox_Recalc_CheckedChanged(object sender, EventArgs e)
        {
            Commons.printsettings.RecalcImageEnabled = this.checkBox_Recalc.Checked;
            this.RefreshPreview();
        }

        private void checkBox_Visible_CheckedChanged(object sender, EventArgs e)
        {
            Commons.printsettings.GridEnable = this.checkBox_Visible.Checked;
            this.RefreshPreview();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Form_Print_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception while querying the service is swallowed and loading goes on to
                // UpdateDocument; only a status reported as something other than Running closes
                // the form.
                ServiceController controller = new ServiceController("Print Spooler");
                if (controller.Status != ServiceControllerStatus.Running)
                {
                    MessageBox.Show("The print spooler service is not available. Cannot continue.", "Print preview...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    this.Close();
                    return;
                }
            }
            catch (Exception)
            {
            }
            this.UpdateDocument();
        }

        /// <summary>
        /// Designer layout. The zoom trackbar runs 1 to 30 starting at 10 (1x), the Printer
        /// settings button is wired to button1_Click, and the six toolbar buttons map to first,
        /// previous, next, last, zoom in and zoom out.
        /// </summary>
        private void InitializeComponent()
        {
            this.printDialog1 = new PrintDialog();
            this.splitContainer1 = new SplitContainer();
            this.groupBox1 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.button_ZoomApplyt = new Button();
            this.label_zoom = new Label();
            this.trackBar_Zoom = new TrackBar();
            this.checkBox_Recalc = new CheckBox();
            this.checkBox_Fit = new CheckBox();
            this.checkBox_Visible = new CheckBox();
            this.button_PageSettings = new Button();
            this.button_PrinterSettings = new Button();
            this.propertyGrid_PrintSettings = new PropertyGrid();
            this.toolStrip2 = new ToolStrip();
            this.toolStripButton4 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripButton7 = new ToolStripButton();
            this.panel_PrintPreview = new Panel();
            this.pageSetupDialog1 = new PageSetupDialog();
            this.button_Print = new Button();
            this.statusStrip1 = new StatusStrip();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.trackBar_Zoom.BeginInit();
            this.toolStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            base.SuspendLayout();
            this.printDialog1.UseEXDialog = true;
            this.splitContainer1.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.Location = new System.Drawing.Point(1, 1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.propertyGrid_PrintSettings);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Panel2.Controls.Add(this.panel_PrintPreview);
            this.splitContainer1.Size = new System.Drawing.Size(0x24a, 0x18b);
            this.splitContainer1.SplitterDistance = 0xc2;
            this.splitContainer1.TabIndex = 1;
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.checkBox_Recalc);
            this.groupBox1.Controls.Add(this.checkBox_Fit);
            this.groupBox1.Controls.Add(this.checkBox_Visible);
            this.groupBox1.Controls.Add(this.button_PageSettings);
            this.groupBox1.Controls.Add(this.button_PrinterSettings);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0xbc, 0x86);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            this.groupBox3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox3.Controls.Add(this.button_ZoomApplyt);
            this.groupBox3.Controls.Add(this.label_zoom);
            this.groupBox3.Controls.Add(this.trackBar_Zoom);
            this.groupBox3.Location = new System.Drawing.Point(0x7d, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(0x39, 120);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Zoom";
            this.button_ZoomApplyt.Location = new System.Drawing.Point(6, 0x5c);
            this.button_ZoomApplyt.Name = "button_ZoomApplyt";
            this.button_ZoomApplyt.Size = new System.Drawing.Size(0x2d, 0x17);
            this.button_ZoomApplyt.TabIndex = 2;
            this.button_ZoomApplyt.Text = "Apply";
            this.button_ZoomApplyt.UseVisualStyleBackColor = true;
            this.button_ZoomApplyt.Click += new EventHandler(this.button_ZoomApplyt_Click);
            this.label_zoom.AutoSize = true;
            this.label_zoom.Location = new System.Drawing.Point(12, 0x10);
            this.label_zoom.Name = "label_zoom";
            this.label_zoom.Size = new System.Drawing.Size(0x12, 13);
            this.label_zoom.TabIndex = 1;
            this.label_zoom.Text = "1x";
            this.trackBar_Zoom.Location = new System.Drawing.Point(6, 0x1f);
            this.trackBar_Zoom.Maximum = 30;
            this.trackBar_Zoom.Minimum = 1;
            this.trackBar_Zoom.Name = "trackBar_Zoom";
            this.trackBar_Zoom.Orientation = Orientation.Vertical;
            this.trackBar_Zoom.Size = new System.Drawing.Size(0x2d, 0x37);
            this.trackBar_Zoom.TabIndex = 0;
            this.trackBar_Zoom.TickFrequency = 10;
            this.trackBar_Zoom.Value = 10;
            this.trackBar_Zoom.Scroll += new EventHandler(this.trackBar_Zoom_Scroll);
            this.checkBox_Recalc.AutoSize = true;
            this.checkBox_Recalc.Location = new System.Drawing.Point(9, 0x5f);
            this.checkBox_Recalc.Name = "checkBox_Recalc";
            this.checkBox_Recalc.Size = new System.Drawing.Size(0x74, 0x11);
            this.checkBox_Recalc.TabIndex = 5;
            this.checkBox_Recalc.Text = "Back Image Visible";
            this.checkBox_Recalc.UseVisualStyleBackColor = true;
            this.checkBox_Recalc.CheckedChanged += new EventHandler(this.checkBox_Recalc_CheckedChanged);
            this.checkBox_Fit.AutoSize = true;
            this.checkBox_Fit.Location = new System.Drawing.Point(9, 0x72);
            this.checkBox_Fit.Name = "checkBox_Fit";
            this.checkBox_Fit.Size = new System.Drawing.Size(0x53, 0x11);
            this.checkBox_Fit.TabIndex = 4;
            this.checkBox_Fit.Text = "Stretch to fit";
            this.checkBox_Fit.UseVisualStyleBackColor = true;
            this.checkBox_Fit.CheckedChanged += new EventHandler(this.checkBox_Fit_CheckedChanged);
            this.checkBox_Visible.AutoSize = true;
            this.checkBox_Visible.Location = new System.Drawing.Point(9, 0x4d);
            this.checkBox_Visible.Name = "checkBox_Visible";
            this.checkBox_Visible.Size = new System.Drawing.Size(0x4e, 0x11);
            this.checkBox_Visible.TabIndex = 3;
            this.checkBox_Visible.Text = "Grid Visible";
            this.checkBox_Visible.UseVisualStyleBackColor = true;
            this.checkBox_Visible.CheckedChanged += new EventHandler(this.checkBox_Visible_CheckedChanged);
            this.button_PageSettings.Location = new System.Drawing.Point(9, 0x30);
            this.button_PageSettings.Name = "button_PageSettings";
            this.button_PageSettings.Size = new System.Drawing.Size(0x63, 0x17);
            this.button_PageSettings.TabIndex = 2;
            this.button_PageSettings.Text = "Page settings";
            this.button_PageSettings.UseVisualStyleBackColor = true;
            this.button_PageSettings.Click += new EventHandler(this.button_PageSettings_Click);
            this.button_PrinterSettings.Location = new System.Drawing.Point(9, 0x13);
            this.button_PrinterSettings.Name = "button_PrinterSettings";
            this.button_PrinterSettings.Size = new System.Drawing.Size(0x63, 0x17);
            this.button_PrinterSettings.TabIndex = 1;
            this.button_PrinterSettings.Text = "Printer settings";
            this.button_PrinterSettings.UseVisualStyleBackColor = true;
            this.button_PrinterSettings.Click += new EventHandler(this.button1_Click);
            this.propertyGrid_PrintSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.propertyGrid_PrintSettings.Location = new System.Drawing.Point(3, 0x8f);
            this.propertyGrid_PrintSettings.Name = "propertyGrid_PrintSettings";
            this.propertyGrid_PrintSettings.Size = new System.Drawing.Size(0xbc, 0xf9);
            this.propertyGrid_PrintSettings.TabIndex = 0;
            this.propertyGrid_PrintSettings.ToolbarVisible = false;
            this.propertyGrid_PrintSettings.Click += new EventHandler(this.propertyGrid_PrintSettings_Click);
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripButton4, this.toolStripButton3, this.toolStripButton2, this.toolStripButton5, this.toolStripButton6, this.toolStripButton7 });
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(0x184, 0x24);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStripButton4.Image = Resources.DiffFirst16;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(0x48, 0x21);
            this.toolStripButton4.Text = "Prima pagina";
            this.toolStripButton4.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            this.toolStripButton3.Image = Resources.DiffPrevious16;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(0x65, 0x21);
            this.toolStripButton3.Text = "Pagina precedente";
            this.toolStripButton3.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            this.toolStripButton2.Image = Resources.DiffNext16;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(0x61, 0x21);
            this.toolStripButton2.Text = "Pagina successiva";
            this.toolStripButton2.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click_1);
            this.toolStripButton5.Image = Resources.DiffLast16;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(0x4b, 0x21);
            this.toolStripButton5.Text = "Ultima pagina";
            this.toolStripButton5.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton5.Click += new EventHandler(this.toolStripButton5_Click);
            this.toolStripButton6.Image = Resources.zoomin;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(0x3f, 0x21);
            this.toolStripButton6.Text = "Ingrandisci";
            this.toolStripButton6.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton6.Click += new EventHandler(this.toolStripButton6_Click);
            this.toolStripButton7.Image = Resources.zoomout;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(0x27, 0x21);
            this.toolStripButton7.Text = "Riduci";
            this.toolStripButton7.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton7.Click += new EventHandler(this.toolStripButton7_Click);
            this.panel_PrintPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel_PrintPreview.Location = new System.Drawing.Point(3, 0x2a);
            this.panel_PrintPreview.Name = "panel_PrintPreview";
            this.panel_PrintPreview.Size = new System.Drawing.Size(382, 350);
            this.panel_PrintPreview.TabIndex = 0;
            this.button_Print.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_Print.Location = new System.Drawing.Point(0x1f3, 0x197);
            this.button_Print.Name = "button_Print";
            this.button_Print.Size = new System.Drawing.Size(0x4b, 0x17);
            this.button_Print.TabIndex = 2;
            this.button_Print.Text = "Print";
            this.button_Print.UseVisualStyleBackColor = true;
            this.button_Print.Click += new EventHandler(this.button_Print_Click);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripProgressBar1, this.toolStripStatusLabel1 });
            this.statusStrip1.Location = new System.Drawing.Point(0, 0x1b1);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(0x24a, 0x16);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 0x10);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0x171, 0x11);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.TextAlign = ContentAlignment.MiddleRight;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x24a, 0x1c7);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.button_Print);
            base.Controls.Add(this.splitContainer1);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.Name = "Form_Print";
            this.Text = "Stampa del documento";
            base.Load += new EventHandler(this.Form_Print_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.trackBar_Zoom.EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void PrintDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            // The image is requested once per run with the current Commons.printsettings, and
            // every PrintPage of the run cuts from it.
            this.ImageToPrint = this.RequestGraphics(Commons.printsettings);
            this._printedheight = 0;
            this._pageCounter = 1;
            this._pageTotal = 1;
            this.toolStripProgressBar1.ProgressBar.Style = ProgressBarStyle.Marquee;
            // PrintToPreview is the action reported when the preview control renders, as opposed
            // to sending pages to a printer.
            if (e.PrintAction == PrintAction.PrintToPreview)
            {
                this.toolStripStatusLabel1.Text = "Generating Preview....";
            }
            else
            {
                this.toolStripStatusLabel1.Text = "Printing....";
            }
        }

        private void PrintDoc_EndPrint(object sender, PrintEventArgs e)
        {
            // After a preview pass the counter takes the page the preview shows (0-based), so
            // navigation continues from the visible page.
            this._pageCounter = this._printPreviewControl.StartPage;
            this.toolStripProgressBar1.ProgressBar.Style = ProgressBarStyle.Blocks;
            if (e.PrintAction == PrintAction.PrintToPreview)
            {
                this.toolStripStatusLabel1.Text = "Preview generated";
            }
            else
            {
                this.toolStripStatusLabel1.Text = "Document sended to printer";
            }
        }

        private void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.toolStripProgressBar1.ProgressBar.Style = ProgressBarStyle.Marquee;
            Bitmap bmpToPrint = null;
            // Both helpers read ImageToPrint and set _pageTotal before HasMorePages is decided
            // below. When ImageToPrint is null, both return null.
            if (!Commons.printsettings.StretchToFit)
            {
                // Page 1 of a 1000x1500 image with 600x800 margins gives 4 tiles taken column by
                // column: page 1 is the source at (0,0), page 2 at (0,800), page 3 at (600,0) and
                // page 4 at (600,800).
                bmpToPrint = this.SubdivideImage(this._pageCounter, new Rectangle(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, e.MarginBounds.Height));
            }
            else
            {
                bmpToPrint = this.StrechImage(new Rectangle(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, e.MarginBounds.Height));
            }
            // _pageCounter is still the 1-based number of the page just built, so with 4 tiles
            // pages 1 to 3 ask for more and page 4 ends the run.
            if (this._pageCounter < this._pageTotal)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            int width = bmpToPrint.Width;
            int height = bmpToPrint.Height;
            // Text width is estimated as character count times 0.625 of the font size to centre
            // it. For a 12pt, 20-character header on an 850-wide page: 20 * 7.5 = 150, so x = 425
            // - 75 = 350.
            float sizeInPoints = Commons.PrintDocumentSettings.HeaderFont.SizeInPoints * 0.625f;
            string text = Commons.PrintDocumentSettings.HeaderText;
            e.Graphics.DrawString(Commons.PrintDocumentSettings.HeaderText, Commons.PrintDocumentSettings.HeaderFont, new SolidBrush(Commons.PrintDocumentSettings.HeaderColor), (e.PageBounds.Width / 2) - ((text.Length * sizeInPoints) / 2f), 30f);
            sizeInPoints = Commons.PrintDocumentSettings.FooterFont.SizeInPoints * 0.625f;
            string str2 = Commons.PrintDocumentSettings.FooterText;
            e.Graphics.DrawString(str2, Commons.PrintDocumentSettings.FooterFont, new SolidBrush(Commons.PrintDocumentSettings.FooterColor), (e.PageBounds.Width / 2) - ((str2.Length * sizeInPoints) / 2f), (float)(e.PageBounds.Height - 50));
            int y = 0;
            int x = 0;
            string s = "Page " + this._pageCounter.ToString();
            // Superiore puts the number at the header line (y 30) and Inferiore at the footer line
            // (height - 50). Assente or any other value leaves y at 0, and the draw below is
            // skipped.
            switch (Commons.PrintDocumentSettings.PageNumberPlacement)
            {
                case TextPlacement.Superiore:
                    y = 30;
                    break;

                case TextPlacement.Inferiore:
                    y = e.PageBounds.Height - 50;
                    break;

                case TextPlacement.Assente:
                    y = 0;
                    break;
            }
            switch (Commons.PrintDocumentSettings.PageNumberAlignment)
            {
                case TextAlignment.Sinistra:
                    x = 20;
                    break;

                case TextAlignment.Destra:
                    // Right alignment estimates width as length times font size. "Page 3" at size
                    // 10 on an 850-wide page gives x = 850 - 20 - 60 = 770. Alignments other than
                    // Sinistra or Destra leave x at 0.
                    x = (e.PageBounds.Width - 20) - ((int)(s.Length * Commons.PrintDocumentSettings.PageNumberFont.Size));
                    break;
            }
            if (y != 0)
            {
                e.Graphics.DrawString(s, Commons.PrintDocumentSettings.PageNumberFont, new SolidBrush(Commons.PrintDocumentSettings.PageNumberColor), (float)x, (float)y);
            }
            // The date is formatted at the moment each page is rendered, so a preview refresh
            // shows the current time.
            string text1 = Commons.PrintDocumentSettings.FormatDateTime(DateTime.Now);
            y = 0;
            x = 0;
            // Uses the same placement and alignment rules as the page number, with the date's own
            // settings and font.
            switch (Commons.PrintDocumentSettings.DatePlacement)
            {
                case TextPlacement.Superiore:
                    y = 30;
                    break;

                case TextPlacement.Inferiore:
                    y = e.PageBounds.Height - 50;
                    break;

                case TextPlacement.Assente:
                    y = 0;
                    break;
            }
            switch (Commons.PrintDocumentSettings.DateAlignment)
            {
                case TextAlignment.Sinistra:
                    x = 20;
                    break;

                case TextAlignment.Destra:
                    x = (e.PageBounds.Width - 20) - ((int)(text1.Length * Commons.PrintDocumentSettings.DateFont.Size));
                    break;
            }
            if (y != 0)
            {
                e.Graphics.DrawString(text1, Commons.PrintDocumentSettings.DateFont, new SolidBrush(Commons.PrintDocumentSettings.DateColor), (float)x, (float)y);
            }
            // The tile is centred horizontally on the whole page and drawn from the top margin at
            // its own pixel size.
            e.Graphics.DrawImage(bmpToPrint, new Rectangle((e.PageBounds.Width / 2) - (width / 2), e.MarginBounds.Top, width, height));
            this._printedheight += height;
            // The counter moves to the next 1-based page before the status label is built, so the
            // label shows the page about to be generated.
            this._pageCounter++;
            this.toolStripStatusLabel1.Text = "Generating page " + this._pageCounter.ToString() + "/" + this._pageTotal.ToString();
            // The tile was created for this page only, so it is released once drawn; ImageToPrint
            // itself is kept for the rest of the run.
            bmpToPrint.Dispose();
        }

        private Bitmap RequestGraphics(PrintSettings ps)
        {
            // With no subscriber the result is null, which makes both cutting helpers return null.
            if (this.DrawPreviewEvent != null)
            {
                return this.DrawPreviewEvent(ps);
            }
            return null;
        }

        private Size RequestGraphics(Graphics g, PrintSettings ps)
        {
            if (this.PrintEvent != null)
            {
                return this.PrintEvent(ps, g);
            }
            return new Size(0, 0);
        }

        private void RefreshPreview()
        {
            // Makes the preview control regenerate its pages, which reruns BeginPrint, PrintPage
            // and EndPrint with the current settings.
            this._printPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// Hosts the preview control in the panel, showing one page at a time from page 0 with
        /// automatic zoom, and names the document. It forces portrait on Commons.PageSettings, then
        /// binds the document and shows PrintDocumentSettings in the property grid for editing.
        /// </summary>
        private void print()
        {
            this.toolStripProgressBar1.ProgressBar.Style = ProgressBarStyle.Blocks;
            this._printPreviewControl.Parent = this.panel_PrintPreview;
            this._printPreviewControl.AutoZoom = true;
            this._printPreviewControl.Dock = DockStyle.Fill;
            this._printPreviewControl.Columns = 1;
            this._printPreviewControl.Rows = 1;
            this._printPreviewControl.StartPage = 0;
            this.PrintDoc.DocumentName = "Norrarel Document";
            this.PrintDoc.PrinterSettings = Commons.PrinterSettings;
            Commons.PageSettings.Landscape = false;
            this._printPreviewControl.Document = this.PrintDoc;
            this.propertyGrid_PrintSettings.SelectedObject = Commons.PrintDocumentSettings;
        }

        private void propertyGrid_PrintSettings_Click(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void propertyGrid_PrintSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            this.RefreshPreview();
        }

        private Bitmap StrechImage(Rectangle PageSize)
        {
            // Stretch mode always yields exactly one page, so _pageTotal is fixed at 1 before the
            // null check.
            this._pageTotal = 1;
            Rectangle destRect = PageSize;
            if (this.ImageToPrint == null)
            {
                return null;
            }
            Bitmap bitmap = null;
            bitmap = new Bitmap(PageSize.Width, PageSize.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            // Divides by the larger of the two ratios so the whole image fits and keeps its aspect
            // ratio. A 2000x1000 image on an 800x1000 page gives ratios 2.5 and 1, so it is drawn
            // 800x400 at the top-left of a page-sized bitmap.
            double num = ((double)this.ImageToPrint.Width) / ((double)PageSize.Width);
            double num2 = ((double)this.ImageToPrint.Height) / ((double)PageSize.Height);
            double num3 = Math.Max(num, num2);
            destRect = new Rectangle(0, 0, (int)(((double)this.ImageToPrint.Width) / num3), (int)(((double)this.ImageToPrint.Height) / num3));
            graphics.DrawImage(this.ImageToPrint, destRect, new Rectangle(0, 0, this.ImageToPrint.Width, this.ImageToPrint.Height), GraphicsUnit.Pixel);
            return bitmap;
        }

        private Bitmap SubdivideImage(int pageCnt, Rectangle PageSize)
        {
            // _pageTotal is recounted on every call by walking the whole grid, so even a request
            // for page 1 leaves the full tile count behind.
            this._pageTotal = 0;
            if (this.ImageToPrint == null)
            {
                return null;
            }
            Bitmap bitmap = null;
            int num = 0;
            int num2 = 0;
            // The outer loop steps across columns and the inner loop down rows, so tiles are
            // numbered column by column.
            for (int i = 0; i < (this.ImageToPrint.Width + num); i += PageSize.Width)
            {
                for (int j = 0; j < (this.ImageToPrint.Height + num2); j += PageSize.Height)
                {
                    this._pageTotal++;
                    // Only the requested tile is drawn. A pageCnt above the tile count leaves
                    // bitmap null.
                    if (pageCnt == this._pageTotal)
                    {
                        bitmap = new Bitmap(PageSize.Width, PageSize.Height);
                        Graphics graphics = Graphics.FromImage(bitmap);
                        // The tile bitmap is always a full page. At the right and bottom edges the
                        // source rectangle runs past the image by the same page-sized amount.
                        Rectangle destRect = new Rectangle(0, 0, PageSize.Width, PageSize.Height);
                        if (i >= this.ImageToPrint.Width)
                        {
                            destRect.Width = num;
                        }
                        if (j >= this.ImageToPrint.Height)
                        {
                            destRect.Height = num2;
                        }
                        graphics.DrawImage(this.ImageToPrint, destRect, new Rectangle(i, j, destRect.Width, destRect.Height), GraphicsUnit.Pixel);
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// The floor-plan pages for Form_MainPrint's PlanimetryPrintEvent: the DrawPreviewEvent
        /// image stretched onto one page (StretchToFit) or cut into page-sized tiles. Returns null
        /// when no image comes back.
        /// </summary>
        public System.Collections.Generic.List<Bitmap> GetPages(PrintSettings ps, Rectangle PageSize)
        {
            // This replaces any image held from a print run; after GetPages the field is null
            // until BeginPrint fetches it again.
            this.ImageToPrint = this.RequestGraphics(ps);
            if (this.ImageToPrint == null)
            {
                return null;
            }
            System.Collections.Generic.List<Bitmap> pages = new System.Collections.Generic.List<Bitmap>();
            // Reads StretchToFit from the given settings, not from Commons.printsettings, which
            // PrintPage uses.
            if (ps.StretchToFit)
            {
                pages.Add(this.StrechImage(PageSize));
            }
            else
            {
                // SubdivideImage counts the tiles while it cuts, so _pageTotal is known after page 1.
                int n = 0;
                do
                {
                    pages.Add(this.SubdivideImage(++n, PageSize));
                }
                while (n < this._pageTotal);
            }
            // The returned tiles are separate bitmaps, so the source can be released here; the
            // caller owns the bitmaps in the list.
            this.ImageToPrint.Dispose();
            this.ImageToPrint = null;
            return pages;
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
            // Preview pages are 0-based here, so the last reachable index is _pageTotal - 1; with
            // 4 pages the counter stops at 3.
            this._pageCounter++;
            if (this._pageCounter > (this._pageTotal - 1))
            {
                this._pageCounter = this._pageTotal - 1;
            }
            this._printPreviewControl.StartPage = this._pageCounter;
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this._pageCounter--;
            // Clamped at 0, the first preview page.
            if (this._pageCounter < 0)
            {
                this._pageCounter = 0;
            }
            this._printPreviewControl.StartPage = this._pageCounter;
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            this._pageCounter = 0;
            this._printPreviewControl.StartPage = this._pageCounter;
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // Jumps to the last page of the most recent run. In stretch mode this is 0.
            this._pageCounter = this._pageTotal - 1;
            this._printPreviewControl.StartPage = this._pageCounter;
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            // Zoom goes up in steps of 0.5 while below 10, so from 9.5 the last step reaches 10.0.
            if (this._printPreviewControl.Zoom < 10.0)
            {
                this._printPreviewControl.Zoom += 0.5;
            }
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            // Steps down by 0.5 only while the zoom is above 0.5.
            if (this._printPreviewControl.Zoom > 0.5)
            {
                this._printPreviewControl.Zoom -= 0.5;
            }
        }

        private void trackBar_Zoom_Scroll(object sender, EventArgs e)
        {
            // Scrolling only previews the value in blue. Commons.printsettings.Zoom changes only
            // when Apply is clicked.
            this.label_zoom.ForeColor = System.Drawing.Color.Blue;
            this.label_zoom.Text = ((float)this.trackBar_Zoom.Value / 10f).ToString() + "x";
        }

        /// <summary>
        /// Called on load to sync the controls from Commons.printsettings and rebuild the preview.
        /// Setting a checkbox to a different value fires its CheckedChanged handler, which writes
        /// the same value back and refreshes. The trackbar returns to 1x without writing
        /// Commons.printsettings.Zoom.
        /// </summary>
        public void UpdateDocument()
        {
            this.checkBox_Fit.Checked = Commons.printsettings.StretchToFit;
            this.checkBox_Visible.Checked = Commons.printsettings.GridEnable;
            this.checkBox_Recalc.Checked = Commons.printsettings.RecalcImageEnabled;
            this.trackBar_Zoom.Value = 10;
            this.label_zoom.Text = ((float)this.trackBar_Zoom.Value / 10f).ToString() + "x";
            this.label_zoom.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel1.Text = "Ready";
            // print() attaches the document to the preview control, and the explicit invalidate
            // that follows forces a fresh render with the synced settings.
            this.print();
            this._printPreviewControl.InvalidatePreview();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.printDialog1.PrinterSettings = this.PrintDoc.PrinterSettings;
            this.printDialog1.Document = this.PrintDoc;
            // As with page settings, the dialog result is ignored and the dialog's PrinterSettings
            // are copied to the document and to Commons either way.
            this.printDialog1.ShowDialog();
            this.PrintDoc.PrinterSettings = this.printDialog1.PrinterSettings;
            Commons.PrinterSettings = this.PrintDoc.PrinterSettings;
            this.RefreshPreview();
        }

        /// <summary>
        /// A handler returns the full image to print for the given settings. Returning null leaves
        /// the cutting helpers with nothing to draw.
        /// </summary>
        public delegate Bitmap DrawPreviewDelegate(PrintSettings imgset);

        /// <summary>
        /// A handler receives the settings and a Graphics, and returns a size; RequestGraphics
        /// returns 0x0 when there is no handler.
        /// </summary>
        public delegate Size PrintDelegate(PrintSettings printsettings, Graphics g);
    }
}
