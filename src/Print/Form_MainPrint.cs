/*
 * A print window that turns the application's drawings and lists into numbered, printed pages. The
 * user drags elements from the available list into the print list, where the order of items sets
 * the page numbering. Each list item's Tag holds a settings control that the form treats as
 * CommonPrintInterface to count and render pages. A control's render request goes back out through
 * this form's public events to whichever host subscribes. Before every count, preview or print, a
 * hidden document is run to copy the printer's real page settings into Commons.PageSettings, from
 * which the printable rectangle is derived. Rendered pages are collected in _PrintedImages and
 * drawn one per PrintPage call with header, footer, page number and date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.Services.Protocols;

using Norrarel.Print;
using Norrarel.Print.GUISettings;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Norrarel.Print
{
    /// <summary>
    /// A tool-window form with two tabs: settings (lists, page layout grid, printer and page
    /// buttons) and a full-size preview of printDocument1 driven by a toolbar.
    /// </summary>
    public class Form_MainPrint : Form
    {
        /// <summary>
        /// Designer container for non-control components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ListView listView_Destination;
        private ColumnHeader columnHeader1;
        private ListView listView_Source;
        private ColumnHeader columnHeader2;
        private Panel panel_ImpostazioniElemento;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Button button_PrinterSettings;
        private Button button_PageSettings;
        private PrintDialog printDialog1;
        private PageSetupDialog pageSetupDialog1;
        private PrintDocument printDocument1;
        private Panel panel_Settings;
        private PropertyGrid propertyGrid_PrintSettings;
        private GroupBox groupBox3;
        private Button button_SwitchToPreview;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel panel_Preview;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private Panel panel_PrintPreview;
        private Button button_PreviewGlobal;
        private Button button_Print;
        private PrintPreviewControl printPreviewControl_Sim;
        private PrintDocument printDocument_Sim;
        private PrintPreviewControl _printPreviewControl;
// QuadroRelazionePrint
        public delegate List<Bitmap> QuadroRelationTreePrintDelegate(QuadroPrintSettings printsettings, Rectangle PageSize);
        /// <summary>
        /// Raised when a settings control asks for rendered pages; the subscriber returns one
        /// bitmap per page for the given printable rectangle, or null.
        /// </summary>
        public event QuadroRelationTreePrintDelegate QuadroRelationTreePrintEvent;
        public delegate List<Bitmap> QuadroRelationPrintDelegate(QuadroPrintSettings printsettings, Rectangle PageSize);
        public event QuadroRelationPrintDelegate QuadroRelationPrintEvent;
        public delegate List<Bitmap> QuadroSchemaPrintDelegate(QuadroPrintSettings printsettings, Rectangle PageSize);
        public event QuadroSchemaPrintDelegate QuadroSchemaPrintEvent;
        public delegate List<Bitmap> QuadroDispositionPrintDelegate(QuadroPrintSettings printsettings, Rectangle PageSize);
        public event QuadroDispositionPrintDelegate QuadroDispositionPrintEvent;
        public delegate List<Bitmap> QuadroCombiPrintDelegate(QuadroPrintSettings printsettings, Rectangle PageSize);
        public event QuadroCombiPrintDelegate QuadroCombiPrintEvent;
        public delegate List<Bitmap> PlanimetryPrintDelegate(PrintSettings printsettings, Rectangle PageSize);
        public event PlanimetryPrintDelegate PlanimetryPrintEvent;
        public delegate List<Bitmap> MaterialPrintDelegate(MaterialPrintSettings printsettings, Rectangle PageSize);
        public event MaterialPrintDelegate MaterialPrintEvent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Button clicks, toolbar clicks and the destination list's selection
        /// change are wired here; drag and drop, print events and the worker are wired in the
        /// constructor. The 18x18 printPreviewControl_Sim only exists to run printDocument_Sim
        /// without showing it.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.listView_Source = new ListView();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.listView_Destination = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.groupBox2 = new GroupBox();
            this.button_SwitchToPreview = new Button();
            this.panel_ImpostazioniElemento = new Panel();
            this.button_PrinterSettings = new Button();
            this.button_PageSettings = new Button();
            this.printDialog1 = new PrintDialog();
            this.pageSetupDialog1 = new PageSetupDialog();
            this.printDocument1 = new PrintDocument();
            this.panel_Settings = new Panel();
            this.printPreviewControl_Sim = new PrintPreviewControl();
            this.printDocument_Sim = new PrintDocument();
            this.button_Print = new Button();
            this.button_PreviewGlobal = new Button();
            this.groupBox3 = new GroupBox();
            this.propertyGrid_PrintSettings = new PropertyGrid();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.panel_Preview = new Panel();
            this.toolStrip2 = new ToolStrip();
            this.toolStripButton4 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripButton7 = new ToolStripButton();
            this.panel_PrintPreview = new Panel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel_Settings.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel_Preview.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listView_Source);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(250, 215);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Elementi disponibili";
            // 
            // listView_Source
            // 
            this.listView_Source.AllowDrop = true;
            this.listView_Source.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.listView_Source.FullRowSelect = true;
            this.listView_Source.GridLines = true;
            this.listView_Source.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView_Source.Location = new Point(16, 19);
            this.listView_Source.MultiSelect = false;
            this.listView_Source.Name = "listView_Source";
            this.listView_Source.Size = new Size(217, 182);
            this.listView_Source.TabIndex = 2;
            this.listView_Source.UseCompatibleStateImageBehavior = false;
            this.listView_Source.View = View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Elemento";
            this.columnHeader2.Width = 164;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Pagine";
            this.columnHeader3.Width = 49;
            // 
            // listView_Destination
            // 
            this.listView_Destination.AllowDrop = true;
            this.listView_Destination.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader5,
            this.columnHeader6});
            this.listView_Destination.FullRowSelect = true;
            this.listView_Destination.GridLines = true;
            this.listView_Destination.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView_Destination.Location = new Point(11, 20);
            this.listView_Destination.MultiSelect = false;
            this.listView_Destination.Name = "listView_Destination";
            this.listView_Destination.Size = new Size(282, 182);
            this.listView_Destination.TabIndex = 1;
            this.listView_Destination.UseCompatibleStateImageBehavior = false;
            this.listView_Destination.View = View.Details;
            this.listView_Destination.SelectedIndexChanged += new EventHandler(this.listView_Destination_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Elemento";
            this.columnHeader1.Width = 158;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Pagine";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Intervallo";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_SwitchToPreview);
            this.groupBox2.Controls.Add(this.panel_ImpostazioniElemento);
            this.groupBox2.Controls.Add(this.listView_Destination);
            this.groupBox2.Location = new Point(259, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(307, 365);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Elementi da stampare";
            // 
            // button_SwitchToPreview
            // 
            this.button_SwitchToPreview.Location = new Point(209, 208);
            this.button_SwitchToPreview.Name = "button_SwitchToPreview";
            this.button_SwitchToPreview.Size = new Size(75, 23);
            this.button_SwitchToPreview.TabIndex = 7;
            this.button_SwitchToPreview.Text = "Anteprima elemento";
            this.button_SwitchToPreview.UseVisualStyleBackColor = true;
            this.button_SwitchToPreview.Click += new EventHandler(this.button_SwitchToPreview_Click);
            // 
            // panel_ImpostazioniElemento
            // 
            this.panel_ImpostazioniElemento.Location = new Point(11, 208);
            this.panel_ImpostazioniElemento.Name = "panel_ImpostazioniElemento";
            this.panel_ImpostazioniElemento.Size = new Size(192, 142);
            this.panel_ImpostazioniElemento.TabIndex = 0;
            // 
            // button_PrinterSettings
            // 
            this.button_PrinterSettings.Location = new Point(259, 403);
            this.button_PrinterSettings.Name = "button_PrinterSettings";
            this.button_PrinterSettings.Size = new Size(137, 23);
            this.button_PrinterSettings.TabIndex = 4;
            this.button_PrinterSettings.Text = "Impostazione stampante";
            this.button_PrinterSettings.UseVisualStyleBackColor = true;
            this.button_PrinterSettings.Click += new EventHandler(this.button_PrinterSettings_Click);
            // 
            // button_PageSettings
            // 
            this.button_PageSettings.Location = new Point(259, 374);
            this.button_PageSettings.Name = "button_PageSettings";
            this.button_PageSettings.Size = new Size(137, 23);
            this.button_PageSettings.TabIndex = 5;
            this.button_PageSettings.Text = "Impostazione pagina";
            this.button_PageSettings.UseVisualStyleBackColor = true;
            this.button_PageSettings.Click += new EventHandler(this.button_PageSettings_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.EnableMetric = true;
            // 
            // panel_Settings
            // 
            this.panel_Settings.Controls.Add(this.printPreviewControl_Sim);
            this.panel_Settings.Controls.Add(this.button_Print);
            this.panel_Settings.Controls.Add(this.button_PreviewGlobal);
            this.panel_Settings.Controls.Add(this.groupBox3);
            this.panel_Settings.Controls.Add(this.groupBox1);
            this.panel_Settings.Controls.Add(this.button_PrinterSettings);
            this.panel_Settings.Controls.Add(this.button_PageSettings);
            this.panel_Settings.Controls.Add(this.groupBox2);
            this.panel_Settings.Dock = DockStyle.Fill;
            this.panel_Settings.Location = new Point(3, 3);
            this.panel_Settings.Name = "panel_Settings";
            this.panel_Settings.Size = new Size(582, 451);
            this.panel_Settings.TabIndex = 6;
            // 
            // printPreviewControl_Sim
            // 
            this.printPreviewControl_Sim.AutoZoom = false;
            this.printPreviewControl_Sim.Zoom = 0.3D;
            this.printPreviewControl_Sim.Document = this.printDocument_Sim;
            this.printPreviewControl_Sim.Location = new Point(259, 430);
            this.printPreviewControl_Sim.Name = "printPreviewControl_Sim";
            this.printPreviewControl_Sim.Size = new Size(18, 18);
            this.printPreviewControl_Sim.TabIndex = 8;
            // 
            // button_Print
            // 
            this.button_Print.Location = new Point(491, 418);
            this.button_Print.Name = "button_Print";
            this.button_Print.Size = new Size(75, 23);
            this.button_Print.TabIndex = 9;
            this.button_Print.Text = "Stampa";
            this.button_Print.UseVisualStyleBackColor = true;
            this.button_Print.Click += new EventHandler(this.button_Print_Click);
            // 
            // button_PreviewGlobal
            // 
            this.button_PreviewGlobal.Location = new Point(446, 374);
            this.button_PreviewGlobal.Name = "button_PreviewGlobal";
            this.button_PreviewGlobal.Size = new Size(120, 23);
            this.button_PreviewGlobal.TabIndex = 8;
            this.button_PreviewGlobal.Text = "Anteprima stampa";
            this.button_PreviewGlobal.UseVisualStyleBackColor = true;
            this.button_PreviewGlobal.Click += new EventHandler(this.button_PreviewGlobal_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.propertyGrid_PrintSettings);
            this.groupBox3.Location = new Point(3, 224);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(250, 223);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Layout di pagina";
            // 
            // propertyGrid_PrintSettings
            // 
            this.propertyGrid_PrintSettings.Location = new Point(16, 19);
            this.propertyGrid_PrintSettings.Name = "propertyGrid_PrintSettings";
            this.propertyGrid_PrintSettings.Size = new Size(217, 198);
            this.propertyGrid_PrintSettings.TabIndex = 6;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(596, 483);
            this.tabControl1.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel_Settings);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(588, 457);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Impostazioni";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel_Preview);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(588, 457);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Anteprima";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel_Preview
            // 
            this.panel_Preview.Controls.Add(this.toolStrip2);
            this.panel_Preview.Controls.Add(this.panel_PrintPreview);
            this.panel_Preview.Dock = DockStyle.Fill;
            this.panel_Preview.Location = new Point(3, 3);
            this.panel_Preview.Name = "panel_Preview";
            this.panel_Preview.Size = new Size(582, 451);
            this.panel_Preview.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton4,
            this.toolStripButton3,
            this.toolStripButton2,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton7});
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(582, 36);
            this.toolStrip2.TabIndex = 3;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = global::Norrarel.Properties.Resources.DiffFirst16;
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(72, 33);
            this.toolStripButton4.Text = "Prima pagina";
            this.toolStripButton4.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::Norrarel.Properties.Resources.DiffPrevious16;
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(101, 33);
            this.toolStripButton3.Text = "Pagina precedente";
            this.toolStripButton3.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::Norrarel.Properties.Resources.DiffNext16;
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(97, 33);
            this.toolStripButton2.Text = "Pagina successiva";
            this.toolStripButton2.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = global::Norrarel.Properties.Resources.DiffLast16;
            this.toolStripButton5.ImageTransparentColor = Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new Size(75, 33);
            this.toolStripButton5.Text = "Ultima pagina";
            this.toolStripButton5.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton5.Click += new EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = global::Norrarel.Properties.Resources.zoomin;
            this.toolStripButton6.ImageTransparentColor = Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new Size(91, 33);
            this.toolStripButton6.Text = "Ingrandisci zoom";
            this.toolStripButton6.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton6.Click += new EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Image = global::Norrarel.Properties.Resources.zoomout;
            this.toolStripButton7.ImageTransparentColor = Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new Size(67, 33);
            this.toolStripButton7.Text = "Riduci zoom";
            this.toolStripButton7.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton7.Click += new EventHandler(this.toolStripButton7_Click);
            // 
            // panel_PrintPreview
            // 
            this.panel_PrintPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel_PrintPreview.Location = new Point(3, 39);
            this.panel_PrintPreview.Name = "panel_PrintPreview";
            this.panel_PrintPreview.Size = new Size(574, 409);
            this.panel_PrintPreview.TabIndex = 2;
            // 
            // Form_MainPrint
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(596, 483);
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "Form_MainPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Stampa";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel_Settings.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel_Preview.ResumeLayout(false);
            this.panel_Preview.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Costruttore
        /// <summary>
        /// Runs the page count of every item off the UI thread; started by RecalculateAll and
        /// cancelled on close.
        /// </summary>
        BackgroundWorker _BackGroundWorker;
        public Form_MainPrint()
        {
            // InitializeComponent must run first, because every statement below uses the controls
            // it creates.
            InitializeComponent();
            this.Load += this.Form_MainPrint_Load;
            _BackGroundWorker = new BackgroundWorker();
            // Disabled until a destination item is selected;
            // listView_Destination_SelectedIndexChanged keeps this in step.
            button_SwitchToPreview.Enabled = false;

            this.Shown += new EventHandler(this.Form_MainPrint_Shown);

            this.FormClosing += new FormClosingEventHandler(this.Form_MainPrint_FormClosing);

            // Gestione Drag & Drop

	        listView_Destination.AllowDrop = true;
	        // Both lists take part in one drag protocol: ItemDrag starts a Move carrying the
	        // ListViewItem, DragEnter/DragOver accept it, and DragDrop moves the item and
	        // renumbers the print list.
	        listView_Destination.GiveFeedback += new GiveFeedbackEventHandler(this.listBox_Destination_GiveFeedback);
            listView_Destination.DragEnter += new DragEventHandler(this.listBox_Destination_DragEnter);
            listView_Destination.DragOver += new DragEventHandler(this.listBox_Destination_DragOver);
            listView_Destination.DragLeave += new EventHandler(this.listBox_Destination_DragLeave);
            listView_Destination.ItemDrag += new ItemDragEventHandler(this.listBox_Destination_ItemDrag);
            listView_Destination.DragDrop += new DragEventHandler(this.listBox_Destination_DragDrop);
            
            listView_Source.AllowDrop = true;
            listView_Source.GiveFeedback += new GiveFeedbackEventHandler(this.listView_Source_GiveFeedback);
            listView_Source.DragEnter += new DragEventHandler(this.listView_Source_DragEnter);
            listView_Source.DragOver += new DragEventHandler(this.listView_Source_DragOver);
            listView_Source.DragLeave += new EventHandler(this.listView_Source_DragLeave);
            listView_Source.ItemDrag += new ItemDragEventHandler(this.listView_Source_ItemDrag);
            listView_Source.DragDrop += new DragEventHandler(this.listView_Source_DragDrop);

            // WorkerSupportsCancellation lets FormClosing call CancelAsync; WorkerReportsProgress
            // is set but the progress handler is empty.
            this._BackGroundWorker.DoWork +=new DoWorkEventHandler(_BackGroundWorker_DoWork);
            this._BackGroundWorker.ProgressChanged += new ProgressChangedEventHandler(_BackGroundWorker_ProgressChanged);
            this._BackGroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_BackGroundWorker_RunWorkerCompleted);
            this._BackGroundWorker.WorkerReportsProgress = true;
            this._BackGroundWorker.WorkerSupportsCancellation = true;

            // WorkForCalculatingPages writes list subitem text from the worker thread; with this
            // check off, WinForms does not raise its cross-thread exception for those writes.
            Control.CheckForIllegalCrossThreadCalls = false;

            // The grid edits the shared header, footer, page number and date settings that
            // printDocument1_PrintPage reads.
            propertyGrid_PrintSettings.SelectedObject = Commons.PrintDocumentSettings;

            // Gestione Stampe

            printDocument1.BeginPrint += new PrintEventHandler(this.printDocument1_BeginPrint);
            // printDocument1 is the real document; both the preview tab and button_Print_Click run
            // it, and its PrintPage draws from _PrintedImages.
            printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            printDocument1.EndPrint += new PrintEventHandler(this.printDocument1_EndPrint);            
            printDocument1.DocumentName = "Norrarel Document";
            printDocument1.PrinterSettings = Commons.PrinterSettings;

            // printDocument_Sim prints no content; its PrintPage only copies the applied page
            // settings into Commons.PageSettings.
            printDocument_Sim.BeginPrint += new PrintEventHandler(this.printDocument_Sim_BeginPrint);
            printDocument_Sim.PrintPage += new PrintPageEventHandler(this.printDocument_Sim_PrintPage);
            printDocument_Sim.EndPrint += new PrintEventHandler(this.printDocument_Sim_EndPrint);
            printDocument_Sim.DocumentName = "Simulation Document";
            printDocument_Sim.PrinterSettings = Commons.PrinterSettings;

            _printPreviewControl = new PrintPreviewControl();

            // The preview control is created in code and docked into panel_PrintPreview, showing
            // one page at a time from StartPage.
            _printPreviewControl.Parent = panel_PrintPreview;
            _printPreviewControl.AutoZoom = true;
            _printPreviewControl.Dock = DockStyle.Fill;

            _printPreviewControl.Columns = 1;
            _printPreviewControl.Rows = 1;
            _printPreviewControl.StartPage = 0;
            _printPreviewControl.Document = printDocument1;
            // SimulateDrawing at the end of the constructor points the hidden control back at
            // printDocument_Sim.
            printPreviewControl_Sim.Document = printDocument1; 

            // Populate fills the available list before any recount; RecalculateAll on Shown
            // expects every item's Tag and both subitems to exist.
            this.Populate();

            pageSetupDialog1.Document = this.printDocument1;
            pageSetupDialog1.PageSettings = Commons.PageSettings;
            pageSetupDialog1.PrinterSettings = printDocument1.PrinterSettings;

            // Captures the printer's page settings once, so Commons.PageSettings holds them before
            // the first page count.
            SimulateDrawing();
        }
        #endregion

        private void Form_MainPrint_Load(object sender, EventArgs e)
        {
            // spooler up?
            try
            {
                // If the spooler is not running, the user is told and the form closes before
                // anything else loads. Any exception from the service query is swallowed and
                // loading continues.
                System.ServiceProcess.ServiceController ctl = new System.ServiceProcess.ServiceController("Print Spooler");
                if (ctl.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                { // "The print spooler service is not available. Cannot continue."
                    MessageBox.Show("The print spooler service is not available. Cannot continue.", "Print preview...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    Close();
                    return;
                }
            }
            catch (Exception)
            {
            }

            // 1. Aggancio HelpRequested
            foreach (Control ctrl in this.Controls)
            {
                // this.Controls holds only the direct children of the form, here the tab control;
                // the form itself is hooked on the next line.
                ctrl.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
            }
            this.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);

        }

        #region Popolamento
        /// <summary>
        /// Builds the twelve available elements. Each Tag is a settings control whose render event
        /// is routed to the form handler of the same kind, and whose RefreshNumerationEvent
        /// renumbers the print list. Only the two planimetry controls also raise
        /// RefreshRefreshEvent.
        /// </summary>
        private void Populate()
        {
            // PlanimetriaStampaIntera
            ListViewItem item0 = new ListViewItem();
            // The Tag object does three jobs: CalculatingPages casts it to CommonPrintInterface,
            // the previews do the same, and SelectedIndexChanged hosts it as a Control.
            item0.Tag = new Norrarel.Print.GUISettings.UPlanimetryPrint_Full();
            ((item0.Tag as Norrarel.Print.GUISettings.UPlanimetryPrint_Full)).PlanimetryPrintEvent += new Norrarel.Print.GUISettings.UPlanimetryPrint_Full.PlanimetryPrintDelegate(this.Form_MainPrint_PlanimetryPrintEvent);
            ((item0.Tag as Norrarel.Print.GUISettings.UPlanimetryPrint_Full)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UPlanimetryPrint_Full.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            ((item0.Tag as Norrarel.Print.GUISettings.UPlanimetryPrint_Full)).RefreshRefreshEvent += new Norrarel.Print.GUISettings.UPlanimetryPrint_Full.RefreshRefreshDelegate(this.Form_MainPrint_RefreshRefreshEvent);
            item0.Text = "Planimetria intera";
            this.listView_Source.Items.Add(item0);
            // PlanimetriaStampaAdattata
            ListViewItem item1 = new ListViewItem();
            item1.Tag = new Norrarel.Print.GUISettings.UPlanimetryPrint_Streched();
            ((item1.Tag as Norrarel.Print.GUISettings.UPlanimetryPrint_Streched)).PlanimetryPrintEvent += new Norrarel.Print.GUISettings.UPlanimetryPrint_Streched.PlanimetryPrintDelegate(this.Form_MainPrint_PlanimetryPrintEvent);
            ((item1.Tag as Norrarel.Print.GUISettings.UPlanimetryPrint_Streched)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UPlanimetryPrint_Streched.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            ((item1.Tag as Norrarel.Print.GUISettings.UPlanimetryPrint_Streched)).RefreshRefreshEvent += new Norrarel.Print.GUISettings.UPlanimetryPrint_Streched.RefreshRefreshDelegate(this.Form_MainPrint_RefreshRefreshEvent);
            item1.Text = "Planimetria sinottica";
            this.listView_Source.Items.Add(item1);
            // QuadroRelationStampa
            ListViewItem item2 = new ListViewItem();
            item2.Tag = new Norrarel.Print.GUISettings.UQuadroRelationsTreePrintFull();
            ((item2.Tag as Norrarel.Print.GUISettings.UQuadroRelationsTreePrintFull)).QuadroRelationTreePrintTree += new Norrarel.Print.GUISettings.UQuadroRelationsTreePrintFull.QuadroRelationTreePrintDelegate(this.Form_MainPrint_QuadroRelationTreePrintTree);
            ((item2.Tag as Norrarel.Print.GUISettings.UQuadroRelationsTreePrintFull)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroRelationsTreePrintFull.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item2.Text = "Relazione tra quadri ridotta";
            this.listView_Source.Items.Add(item2);
            // QuadroRelationStampa
            ListViewItem item3 = new ListViewItem();
            item3.Tag = new Norrarel.Print.GUISettings.UQuadroRelationsPrintFull();
            ((item3.Tag as Norrarel.Print.GUISettings.UQuadroRelationsPrintFull)).QuadroRelationsPrintEvent += new Norrarel.Print.GUISettings.UQuadroRelationsPrintFull.QuadroRelationPrintDelegate(this.Form_MainPrint_QuadroRelationsPrintEvent);
            ((item3.Tag as Norrarel.Print.GUISettings.UQuadroRelationsPrintFull)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroRelationsPrintFull.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item3.Text = "Relazione tra quadri intero";
            this.listView_Source.Items.Add(item3);
            // QuadroRelationStampa
            ListViewItem item4 = new ListViewItem();
            item4.Tag = new Norrarel.Print.GUISettings.UQuadroRelationsPrintStreched();
            ((item4.Tag as Norrarel.Print.GUISettings.UQuadroRelationsPrintStreched)).QuadroRelationsPrintEvent += new Norrarel.Print.GUISettings.UQuadroRelationsPrintStreched.QuadroRelationPrintDelegate(this.Form_MainPrint_QuadroRelationsPrintEvent);
            ((item4.Tag as Norrarel.Print.GUISettings.UQuadroRelationsPrintStreched)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroRelationsPrintStreched.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item4.Text = "Relazione tra quadri sinottica";
            this.listView_Source.Items.Add(item4);
            ////// Quadro quadro combinato
            ListViewItem item5 = new ListViewItem();
            item5.Tag = new Norrarel.Print.GUISettings.UQuadroPrintCombiFull();
            ((item5.Tag as Norrarel.Print.GUISettings.UQuadroPrintCombiFull)).QuadroCombiPrintEvent += new Norrarel.Print.GUISettings.UQuadroPrintCombiFull.QuadroCombiPrintDelegate(this.Form_MainPrint_QuadroCombiPrintEvent);
            ((item5.Tag as Norrarel.Print.GUISettings.UQuadroPrintCombiFull)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroPrintCombiFull.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item5.Text = "Alternato intero";
            this.listView_Source.Items.Add(item5);
            ListViewItem item6 = new ListViewItem();
            item6.Tag = new Norrarel.Print.GUISettings.UQuadroPrintCombiStreched();
            ((item6.Tag as Norrarel.Print.GUISettings.UQuadroPrintCombiStreched)).QuadroCombiPrintEvent += new Norrarel.Print.GUISettings.UQuadroPrintCombiStreched.QuadroCombiPrintDelegate(this.Form_MainPrint_QuadroCombiPrintEvent);
            ((item6.Tag as Norrarel.Print.GUISettings.UQuadroPrintCombiStreched)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroPrintCombiStreched.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item6.Text = "Alternato sinottico";
            this.listView_Source.Items.Add(item6);
            ////// Quadro quadro di schema
            ListViewItem item7 = new ListViewItem();
            item7.Tag = new Norrarel.Print.GUISettings.UQuadroSchemaPrintFull();
            ((item7.Tag as Norrarel.Print.GUISettings.UQuadroSchemaPrintFull)).QuadroSchemaPrintEvent += new Norrarel.Print.GUISettings.UQuadroSchemaPrintFull.QuadroSchemaPrintDelegate(this.Form_MainPrint_QuadroSchemaPrintEvent);
            ((item7.Tag as Norrarel.Print.GUISettings.UQuadroSchemaPrintFull)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroSchemaPrintFull.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item7.Text = "Schema intero";
            this.listView_Source.Items.Add(item7);
            ListViewItem item8 = new ListViewItem();
            item8.Tag = new Norrarel.Print.GUISettings.UQuadroSchemaPrintStreched();
            ((item8.Tag as Norrarel.Print.GUISettings.UQuadroSchemaPrintStreched)).QuadroSchemaPrintEvent += new Norrarel.Print.GUISettings.UQuadroSchemaPrintStreched.QuadroSchemaPrintDelegate(this.Form_MainPrint_QuadroSchemaPrintEvent);
            ((item8.Tag as Norrarel.Print.GUISettings.UQuadroSchemaPrintStreched)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroSchemaPrintStreched.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item8.Text = "Schema sinottico";
            this.listView_Source.Items.Add(item8);
            ////// Quadro di disposizione
            ListViewItem item9 = new ListViewItem();
            item9.Tag = new Norrarel.Print.GUISettings.UQuadroDispositionPrintFull();
            ((item9.Tag as Norrarel.Print.GUISettings.UQuadroDispositionPrintFull)).QuadroDispositionPrintEvent += new Norrarel.Print.GUISettings.UQuadroDispositionPrintFull.QuadroDispositionPrintDelegate(this.Form_MainPrint_QuadroDispositionPrintEvent);
            ((item9.Tag as Norrarel.Print.GUISettings.UQuadroDispositionPrintFull)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroDispositionPrintFull.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item9.Text = "Disposizione intero";
            this.listView_Source.Items.Add(item9);
            ListViewItem item10 = new ListViewItem();
            item10.Tag = new Norrarel.Print.GUISettings.UQuadroDispositionPrintStreched();
            ((item10.Tag as Norrarel.Print.GUISettings.UQuadroDispositionPrintStreched)).QuadroDispositionPrintEvent += new Norrarel.Print.GUISettings.UQuadroDispositionPrintStreched.QuadroDispositionPrintDelegate(this.Form_MainPrint_QuadroDispositionPrintEvent);
            ((item10.Tag as Norrarel.Print.GUISettings.UQuadroDispositionPrintStreched)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UQuadroDispositionPrintStreched.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item10.Text = "Disposizione sinottico";
            this.listView_Source.Items.Add(item10);
            ////// Quadro distinta materiale
            ListViewItem item11 = new ListViewItem();
            item11.Tag = new Norrarel.Print.GUISettings.UMaterialPrint();
            ((item11.Tag as Norrarel.Print.GUISettings.UMaterialPrint)).MaterialPrintEvent += new Norrarel.Print.GUISettings.UMaterialPrint.MaterialPrintDelegate(this.Form_MainPrint_MaterialPrintEvent);
            ((item11.Tag as Norrarel.Print.GUISettings.UMaterialPrint)).RefreshNumerationEvent += new Norrarel.Print.GUISettings.UMaterialPrint.RefreshNumerationDelegate(this.Form_MainPrint_RefreshNumerationEvent);
            item11.Text = "Lista dei materiali";
            this.listView_Source.Items.Add(item11);
            // Adds a pages subitem [1] and a range subitem [2] to every item;
            // WorkForCalculatingPages and CalculatingPages write these indexes directly. The
            // available list shows only two columns, so the range is not visible there.
            foreach (ListViewItem item in listView_Source.Items)
            {
                ListViewItem.ListViewSubItem sub = new ListViewItem.ListViewSubItem();
                sub.Text = "-";
                item.SubItems.Add(sub);

                ListViewItem.ListViewSubItem sub2 = new ListViewItem.ListViewSubItem();
                sub2.Text = "-";
                item.SubItems.Add(sub2);
            }
        }
        #endregion


        #region ListView Index Changed
        /// <summary>
        /// Shows the settings control of the selected print item in the side panel. Clear takes the
        /// previous control out before the new one is added, so the panel holds at most one.
        /// </summary>
        private void listView_Destination_SelectedIndexChanged(object sender, EventArgs e)
        {
            panel_ImpostazioniElemento.Controls.Clear();
            if (listView_Destination.SelectedItems.Count > 0)
            {
                ListViewItem item = listView_Destination.SelectedItems[0];

                // Adding the control to the panel makes the panel its parent, which moves it out
                // of any earlier parent.
                panel_ImpostazioniElemento.Controls.Add(item.Tag as Control);

                button_SwitchToPreview.Enabled = true;

            }
            else
            {
                button_SwitchToPreview.Enabled = false;

            }
        }
        #endregion

        #region Gestione dragdrop Sorgente

        private void listView_Source_DragLeave(object sender, EventArgs e)
        {
        }

        private void listView_Source_DragOver(object sender, DragEventArgs e)
        {
        }
        private void listView_Source_DragEnter(object sender, DragEventArgs e)
        {
            // Accepting AllowedEffect here (Move, from ItemDrag) is what lets a drop land on this
            // list.
            e.Effect = e.AllowedEffect;
        }

        private void listView_Source_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }

        private void listView_Source_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only a left-button drag starts; the payload is the ListViewItem itself, which
            // DragDrop reads back by type.
            if (e.Button == MouseButtons.Left)
                this.DoDragDrop(e.Item, DragDropEffects.Move);
        }


        /// <summary>
        /// Handles drops on the available list. Only items coming from the print list are moved; an
        /// item dropped back onto the available list stays where it is. The print list is
        /// renumbered in both cases.
        /// </summary>
        private void listView_Source_DragDrop(object sender, DragEventArgs e)
        {
            ListView sourceListView = sender as ListView;
            if (sourceListView == null) return;

            // e.X and e.Y are screen coordinates; they must be converted before GetItemAt.
            Point p = sourceListView.PointToClient(new Point(e.X, e.Y));
            ListViewItem dropOnItem = sourceListView.GetItemAt(p.X, p.Y);

            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                ListViewItem i = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                if (listView_Destination.Items.Contains(i))
                {
                    if (dropOnItem != null)
                    {
                        // The index is taken in the available list, where the item is inserted;
                        // the item is removed from the print list. Dropping on the second entry
                        // puts it in second place.
                        int index = listView_Source.Items.IndexOf(dropOnItem);
                        listView_Destination.Items.Remove(i);
                        listView_Source.Items.Insert(index, i);
                        listView_Source.SuspendLayout();
                        foreach (ListViewItem li in listView_Source.Items)
                            li.Selected = false;
                        listView_Source.ResumeLayout(true);
                        i.Selected = true;
                    }
                    else
                    {
                        // Dropping on empty space appends at the end of the available list.
                        int pos = 0;
                        if (listView_Source.Items.Count > 0)
                            pos = listView_Source.Items.Count;
                        listView_Destination.Items.Remove(i);
                        listView_Source.Items.Insert(pos, i);
                        listView_Source.SuspendLayout();
                        foreach (ListViewItem li in listView_Source.Items)
                            li.Selected = false;
                        listView_Source.ResumeLayout(true);
                        i.Selected = true;
                    }
                }
                CalculatingPages(listView_Destination.Items);

            }
        }

        private void listBox_Destination_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Gestione dragdrop destinazione
        private void listBox_Destination_DragLeave(object sender, EventArgs e)
        {
        }

        private void listBox_Destination_DragOver(object sender, DragEventArgs e)
        {

            e.Effect = e.AllowedEffect;
        }

        private void listBox_Destination_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        private void listBox_Destination_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }


        private void listBox_Destination_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                this.DoDragDrop(e.Item, DragDropEffects.Move);
        }


        /// <summary>
        /// Handles drops on the print list. It reorders an item already in the print list or moves
        /// one in from the available list, then renumbers every print item.
        /// </summary>
        private void listBox_Destination_DragDrop(object sender, DragEventArgs e)
        {
            ListView sourceListView = sender as ListView;
            if (sourceListView == null) return;

            Point p = sourceListView.PointToClient(new Point(e.X, e.Y));
            ListViewItem dropOnItem = sourceListView.GetItemAt(p.X, p.Y);

            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                ListViewItem i = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                if (this.listView_Destination.Items.Contains(i))
                {
                    if (dropOnItem != null)
                    {
                        // The index is read before Remove. With A B C, dragging A onto C gives
                        // index 2; after removal B C, the insert at 2 yields B C A. Dragging C
                        // onto A gives index 0 and yields C A B.
                        int index = this.listView_Destination.Items.IndexOf(dropOnItem);
                        this.listView_Destination.Items.Remove(i);
                        this.listView_Destination.Items.Insert(index, i);
                        this.listView_Destination.SuspendLayout();
                        foreach (ListViewItem li in listView_Destination.Items)
                            li.Selected = false;
                        listView_Destination.ResumeLayout(true);
                        i.Selected = true;
                    }
                    else
                    {
                        // Count-1 is taken before Remove, so it equals the count afterwards and
                        // the insert lands at the end: with 3 items pos is 2, 2 remain, the item
                        // goes back to index 2.
                        int pos = 0;
                        if (listView_Destination.Items.Count > 0)
                            pos = listView_Destination.Items.Count - 1;
                        listView_Destination.Items.Remove(i);
                        listView_Destination.Items.Insert(pos, i);
                        listView_Destination.SuspendLayout();
                        foreach (ListViewItem li in listView_Destination.Items)
                            li.Selected = false;
                        listView_Destination.ResumeLayout(true);
                        i.Selected = true;
                    }
                }
                else if (listView_Source.Items.Contains(i))
                {
                    if (dropOnItem != null)
                    {
                        // dropOnItem comes from the print list (the sender), so the index is a
                        // print-list position and the new item goes in before the target.
                        int index = this.listView_Destination.Items.IndexOf(dropOnItem);
                        this.listView_Source.Items.Remove(i);
                        this.listView_Destination.Items.Insert(index, i);
                        listView_Destination.SuspendLayout();
                        foreach (ListViewItem li in listView_Destination.Items)
                            li.Selected = false;
                        listView_Destination.ResumeLayout(true);
                        i.Selected = true;
                    }
                    else
                    {
                        // Nothing is removed from the print list here, so pos = Count appends.
                        int pos = 0;
                        if (listView_Destination.Items.Count > 0)
                            pos = listView_Destination.Items.Count;
                        listView_Source.Items.Remove(i);
                        listView_Destination.Items.Insert(pos, i);
                        listView_Destination.SuspendLayout();
                        foreach (ListViewItem li in listView_Destination.Items)
                            li.Selected = false;
                        listView_Destination.ResumeLayout(true);

                    }
                }
                CalculatingPages(listView_Destination.Items);
            }
        }

        #endregion

        #region Gestione Chiusura
        /// <summary>
        /// Restores cursor and input in case a recount was still running, asks the worker to stop,
        /// and detaches the preview so it stops rendering the page list.
        /// </summary>
        private void Form_MainPrint_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            this.Enabled = true;
            if (this._BackGroundWorker.IsBusy && !this._BackGroundWorker.CancellationPending && this._BackGroundWorker.WorkerSupportsCancellation)
            {
                this._BackGroundWorker.CancelAsync();
            }

            this._PrintedImages = null;
            _printPreviewControl.Document = null;
            _printPreviewControl.InvalidatePreview();
        }

        private void Form_MainPrint_Shown(object sender, EventArgs e)
        {
            // Opens on the settings tab, then starts the background recount, which disables the
            // form until it finishes.
            this.tabControl1.SelectedIndex = 0;
            RecalculateAll();
        }
        #endregion

        #region Delegates
        /// <summary>
        /// Returns null when nothing is subscribed. The preview and print loops skip a null list.
        /// </summary>
        List<Bitmap> Form_MainPrint_PlanimetryPrintEvent(PrintSettings printsettings, Rectangle PageSize)
        {
            if (PlanimetryPrintEvent != null)
            {
                return PlanimetryPrintEvent(printsettings, PageSize);
            }
            return null;
        }
        /// <summary>
        /// Each forwarder passes a settings control's request to the form event of the same kind.
        /// With several subscribers, invoking a delegate returns only the last subscriber's list.
        /// </summary>
        List<Bitmap> Form_MainPrint_QuadroRelationTreePrintTree(QuadroPrintSettings printsettings, Rectangle PageSize)
        {
            if (QuadroRelationTreePrintEvent != null)
            {
                return QuadroRelationTreePrintEvent(printsettings, PageSize);
            }
            return null;
        }
        List<Bitmap> Form_MainPrint_QuadroRelationsPrintEvent(QuadroPrintSettings printsettings, Rectangle PageSize)
        {
            if (QuadroRelationPrintEvent != null)
            {
                return QuadroRelationPrintEvent(printsettings, PageSize);
            }
            return null;
        }
        List<Bitmap> Form_MainPrint_QuadroCombiPrintEvent(QuadroPrintSettings printsettings, Rectangle PageSize)
        {
            if (QuadroCombiPrintEvent != null)
            {
                return QuadroCombiPrintEvent(printsettings, PageSize);
            }
            return null;
        }
        List<Bitmap> Form_MainPrint_QuadroSchemaPrintEvent(QuadroPrintSettings printsettings, Rectangle PageSize)
        {
            if (QuadroSchemaPrintEvent != null)
            {
                return QuadroSchemaPrintEvent(printsettings, PageSize);
            }
            return null;
        }
        List<Bitmap> Form_MainPrint_QuadroDispositionPrintEvent(QuadroPrintSettings printsettings, Rectangle PageSize)
        {
            if (QuadroDispositionPrintEvent != null)
            {
                return QuadroDispositionPrintEvent(printsettings, PageSize);
            }
            return null;
        }
        List<Bitmap> Form_MainPrint_MaterialPrintEvent(MaterialPrintSettings printsettings, Rectangle PageSize)
        {
            if (MaterialPrintEvent != null)
            {
                return MaterialPrintEvent(printsettings, PageSize);
            }
            return null;
        }
        #endregion

        

        #region OfflinePrinting

        /// <summary>
        /// AllowCurrentPage is off because there is no current-page idea in this print list. On OK
        /// the new printer is stored, its page settings re-captured, every count refreshed and the
        /// cached preview pages dropped.
        /// </summary>
        private void button_PrinterSettings_Click(object sender, EventArgs e)
        {
            printDialog1.PrinterSettings = printDocument1.PrinterSettings;
            printDialog1.AllowCurrentPage = false;
            DialogResult result = printDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                Commons.PrinterSettings = printDialog1.PrinterSettings;
                _printPreviewControl.Document = printDocument1;
                SimulateDrawing();
                RecalculateAll();
                _PrintedImages = null;
                _printPreviewControl.InvalidatePreview();
            }
        }

        private void button_PageSettings_Click(object sender, EventArgs e)
        {
            // The dialog is bound to the simulation document, so it opens with that document's
            // settings. On OK the result is copied to Commons, printDocument1 and
            // printDocument_Sim before re-capturing and recounting.
            pageSetupDialog1.Document = printDocument_Sim;
            DialogResult result = pageSetupDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                Commons.PrinterSettings = pageSetupDialog1.PrinterSettings;
                printDocument1.PrinterSettings = pageSetupDialog1.PrinterSettings;
                Commons.PageSettings = pageSetupDialog1.PageSettings;
                printDocument1.DefaultPageSettings = pageSetupDialog1.PageSettings;
                _printPreviewControl.Document = printDocument1;
                printDocument_Sim.PrinterSettings = pageSetupDialog1.PrinterSettings;
                SimulateDrawing();
                RecalculateAll();
                _PrintedImages = null;
                _printPreviewControl.InvalidatePreview();
            }
        }

        /// <summary>
        /// Runs at the end of every pass of printDocument1, preview or print, and disposes each
        /// page bitmap collected for it.
        /// </summary>
        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            if (_PrintedImages != null)
            {
                foreach (PrintingPage ppg in _PrintedImages)
                {
                    ppg.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws page _PrintedPage of _PrintedImages, then advances it. HasMorePages is true while
        /// the index is below the last: with 3 pages, calls 0 and 1 say more, call 2 ends the job.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {

            if (this._PrintedPage < this._PrintedPages - 1)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            // A clone is drawn and disposed here, so the stored PrintingPage bitmap stays
            // untouched until EndPrint.
            Bitmap bmp = (Bitmap)this._PrintedImages[this._PrintedPage].Bitmap.Clone();

            // Header
            float PointLenght = Commons.PrintDocumentSettings.HeaderFont.SizeInPoints * 0.625f;
            // The text width is estimated as 0.625 times the font size per character. Width 850,
            // 12pt font, 20 characters: 850/2 - 20*7.5/2 = 425 - 75 = 350 as the left edge.
            string HeaderText = Commons.PrintDocumentSettings.HeaderText;
            e.Graphics.DrawString(Commons.PrintDocumentSettings.HeaderText, Commons.PrintDocumentSettings.HeaderFont, new SolidBrush(Commons.PrintDocumentSettings.HeaderColor), e.PageBounds.Width / 2 - HeaderText.Length * PointLenght / 2, 30);


            // Footer
            PointLenght = Commons.PrintDocumentSettings.FooterFont.SizeInPoints * 0.625f;
            // Same centring estimate as the header, placed 50 units above the bottom edge of the
            // page.
            string FooterText = Commons.PrintDocumentSettings.FooterText;
            e.Graphics.DrawString(FooterText, Commons.PrintDocumentSettings.FooterFont, new SolidBrush(Commons.PrintDocumentSettings.FooterColor), e.PageBounds.Width / 2 - FooterText.Length * PointLenght / 2, e.PageBounds.Height - 50);

            //PageNumber
            int yN = 0, xN = 0;
            // PageNumber is the number given when the page was collected, so it can start above 1
            // and skip numbers where items have an offset.
            string PageNum = "Pag " + this._PrintedImages[this._PrintedPage].PageNumber;
            switch (Commons.PrintDocumentSettings.PageNumberPlacement)
            {
                case TextPlacement.Superiore:
                    yN = 30;
                    break;
                case TextPlacement.Inferiore:
                    // Top and bottom positions match the header (30) and footer (Height-50) lines,
                    // so the number shares a line with them.
                    yN = e.PageBounds.Height - 50;
                    break;
                case TextPlacement.Assente:
                    // A y of 0 means no drawing below; the placement check skips it.
                    yN = 0;
                    break;
            }
            switch (Commons.PrintDocumentSettings.PageNumberAlignment)
            {
                case TextAlignment.Sinistra:
                    xN = 20;
                    break;
                case TextAlignment.Destra:
                    // Right alignment estimates one font size per character: width 850, 10pt, "Pag
                    // 12" (6 chars) gives 850 - 20 - 60 = 770. Any other alignment leaves x at 0.
                    xN = e.PageBounds.Width - 20 - (int)(PageNum.Length * Commons.PrintDocumentSettings.PageNumberFont.Size);
                    break;
            }
            if (yN != 0) e.Graphics.DrawString(PageNum, Commons.PrintDocumentSettings.PageNumberFont, new SolidBrush(Commons.PrintDocumentSettings.PageNumberColor), xN, yN);

            //Date
            string Date = Commons.PrintDocumentSettings.FormatDateTime(DateTime.Now);
            // Both coordinates are reset so the date does not inherit the page number position
            // when its placement or alignment matches no case.
            yN = 0; xN = 0;
            switch (Commons.PrintDocumentSettings.DatePlacement)
            {
                case TextPlacement.Superiore:
                    yN = 30;
                    break;
                case TextPlacement.Inferiore:
                    yN = e.PageBounds.Height - 50;
                    break;
                case TextPlacement.Assente:
                    yN = 0;
                    break;
            }
            switch (Commons.PrintDocumentSettings.DateAlignment)
            {
                case TextAlignment.Sinistra:
                    xN = 20;
                    break;
                case TextAlignment.Destra:
                    xN = e.PageBounds.Width - 20 - (int)(Date.Length * Commons.PrintDocumentSettings.DateFont.Size);
                    break;
            }
            if (yN != 0) e.Graphics.DrawString(Date, Commons.PrintDocumentSettings.DateFont, new SolidBrush(Commons.PrintDocumentSettings.DateColor), xN, yN);


            // Disegno del bitmap

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // These modes are set before DrawImage so they affect the bitmap, not the texts drawn
            // above.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // The page image is drawn at the top-left of the margin area, at the size it was
            // rendered; it is not scaled to fit.
            e.Graphics.DrawImage(bmp, new Point(e.MarginBounds.X, e.MarginBounds.Y));
            bmp.Dispose();
            _PrintedPage++;
        }
        /// <summary>
        /// Cancels the job when there is nothing to print, which also leaves the preview empty.
        /// Otherwise it resets the counters, so every preview refresh or print starts at the first
        /// collected page.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            if (_PrintedImages == null || _PrintedImages.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            _PrintedPages = _PrintedImages.Count;
            _PrintedPage = 0;
            _PrintedIndex = 0;

        }
        #endregion



        /// <summary>
        /// Number of collected pages, set in BeginPrint; the navigation buttons clamp against it.
        /// </summary>
        int _PrintedPages;
        /// <summary>
        /// Index of the next page PrintPage will draw.
        /// </summary>
        int _PrintedPage;
        /// <summary>
        /// Page shown by the preview tab; navigation only, separate from the print counter.
        /// </summary>
        int _PrintedIndex;
        /// <summary>
        /// Rendered pages with their printed numbers. Null after a refresh or close, which makes
        /// BeginPrint cancel.
        /// </summary>
        List<PrintingPage> _PrintedImages = new List<PrintingPage>();

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            this._PrintedIndex = 0;
            // StartPage selects which page the single-page preview shows.
            _printPreviewControl.StartPage = _PrintedIndex;
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this._PrintedIndex--;
            if (this._PrintedIndex < 0)
            {
                this._PrintedIndex = 0;
            }
            _printPreviewControl.StartPage = _PrintedIndex;
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this._PrintedIndex++;
            // Keeps the index inside 0..pages-1: with 5 pages, Next at 4 stays at 4. With no pages
            // the upper clamp gives -1, which the lower clamp raises to 0.
            if (this._PrintedIndex > this._PrintedPages - 1)
            {
                this._PrintedIndex = this._PrintedPages - 1;
            }
            if (this._PrintedIndex < 0)
            {
                this._PrintedIndex = 0;
            }
            _printPreviewControl.StartPage = _PrintedIndex;
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            this._PrintedIndex = this._PrintedPages - 1;
            if (this._PrintedIndex < 0)
            {
                this._PrintedIndex = 0;
            }
            _printPreviewControl.StartPage = _PrintedIndex;
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            // Zoom rises by 0.1 while below 4 and falls by 0.1 while above 0.1.
            if (_printPreviewControl.Zoom < 4)
            {
                _printPreviewControl.Zoom += 0.1;
            }
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            if (_printPreviewControl.Zoom > 0.1)
            {
                _printPreviewControl.Zoom -= 0.1;
            }
        }


        /// <summary>
        /// Renders every print item into _PrintedImages and shows the preview tab. SimulateDrawing
        /// first refreshes the page settings that the printable rectangle is built from.
        /// </summary>
        private void button_PreviewGlobal_Click(object sender, EventArgs e)
        {
            SimulateDrawing();
            _PrintedImages = new List<PrintingPage>();
            if (listView_Destination.Items.Count > 0)
            {
                _printPreviewControl.Columns = 1;
                _printPreviewControl.Rows = 1;
                _printPreviewControl.StartPage = 0;
                printDocument1.PrinterSettings = Commons.PrinterSettings;
                _printPreviewControl.Document = printDocument1;

                // Numbering starts at 1; each element first adds its own offset, then one number
                // per page. Offset 0 with 3 pages gives 1-3; a next element with offset 2 starts
                // at 6.
                int StartPage = 1;
                foreach (ListViewItem item in listView_Destination.Items)
                {
                    CommonPrintInterface Element = item.Tag as CommonPrintInterface;
                    StartPage += Element.GetPageOffsett();

                    // The printable rectangle: origin at the top-left margins, width Bounds.Right
                    // minus both side margins, height likewise. A page of 850x1100 with 100
                    // margins gives (100,100,650,900).
                    List<Bitmap> bmps = Element.GetPages(new Rectangle(Commons.PageSettings.Margins.Left, Commons.PageSettings.Margins.Top, Commons.PageSettings.Bounds.Right - Commons.PageSettings.Margins.Right - Commons.PageSettings.Margins.Left, Commons.PageSettings.Bounds.Bottom - Commons.PageSettings.Margins.Bottom - Commons.PageSettings.Margins.Top));
                    if (bmps != null)
                    {
                        foreach (Bitmap bmp in bmps)
                        {
                            _PrintedImages.Add(new PrintingPage(bmp, StartPage));
                            StartPage++;
                        }
                        
                    }

                }
                _printPreviewControl.InvalidatePreview();
                this.tabControl1.SelectedIndex = 1;
            }
        }


        /// <summary>
        /// Previews only the selected print item but keeps the numbers it would have in the whole
        /// document. If the first item (3 pages) is not selected, the selected second item's pages
        /// start at 4.
        /// </summary>
        private void button_SwitchToPreview_Click(object sender, EventArgs e)
        {
            SimulateDrawing();
            _PrintedImages = new List<PrintingPage>();
            if (listView_Destination.SelectedItems.Count > 0)
            {
                _printPreviewControl.Columns = 1;
                _printPreviewControl.Rows = 1;
                _printPreviewControl.StartPage = 0;
                printDocument1.PrinterSettings = Commons.PrinterSettings;
                _printPreviewControl.Document = printDocument1;

                int StartPage = 1;
                foreach (ListViewItem item in listView_Destination.Items)
                {
                    CommonPrintInterface Element = item.Tag as CommonPrintInterface;
                    StartPage += Element.GetPageOffsett();
                    if (item.Selected)
                    {
                        List<Bitmap> bmps = Element.GetPages(new Rectangle(Commons.PageSettings.Margins.Left, Commons.PageSettings.Margins.Top, Commons.PageSettings.Bounds.Right - Commons.PageSettings.Margins.Right - Commons.PageSettings.Margins.Left, Commons.PageSettings.Bounds.Bottom - Commons.PageSettings.Margins.Bottom - Commons.PageSettings.Margins.Top));
                        if (bmps != null)
                        {
                            foreach (Bitmap bmp in bmps)
                            {
                                _PrintedImages.Add(new PrintingPage(bmp, StartPage));
                                StartPage++;
                            }
                        }
                    }
                    else
                    {
                        // Unselected items are only counted, not rendered, and a negative count
                        // adds nothing.
                        int pagecount = Element.GetPageCount(new Rectangle(Commons.PageSettings.Margins.Left, Commons.PageSettings.Margins.Top, Commons.PageSettings.Bounds.Right - Commons.PageSettings.Margins.Right - Commons.PageSettings.Margins.Left, Commons.PageSettings.Bounds.Bottom - Commons.PageSettings.Margins.Bottom - Commons.PageSettings.Margins.Top));
                        if (pagecount < 0) pagecount = 0;
                        StartPage += pagecount;
                    }

                }
                _printPreviewControl.InvalidatePreview();
                this.tabControl1.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Collects every page the same way as the full preview, then prints synchronously; Print
        /// returns after all PrintPage calls have run.
        /// </summary>
        private void button_Print_Click(object sender, EventArgs e)
        {
            if (listView_Destination.Items.Count > 0)
            {
                SimulateDrawing();
                StandardPrintController controller = new StandardPrintController();
                // The wrapper shows a status dialog while printing; the plain controller is put
                // back after Print so later previews run without it.
                printDocument1.PrintController = new PrintControllerWithStatusDialog(controller, "Printing norrarel document to " + Commons.PrinterSettings.PrinterName);
                _PrintedImages = new List<PrintingPage>();
                _printPreviewControl.Columns = 1;
                _printPreviewControl.Rows = 1;
                _printPreviewControl.StartPage = 0;

                printDocument1.PrinterSettings = Commons.PrinterSettings;
                _printPreviewControl.Document = printDocument1;

                int StartPage = 1;
                foreach (ListViewItem item in listView_Destination.Items)
                {
                    CommonPrintInterface Element = item.Tag as CommonPrintInterface;
                    StartPage += Element.GetPageOffsett();
                    List<Bitmap> bmps = Element.GetPages(new Rectangle(Commons.PageSettings.Margins.Left, Commons.PageSettings.Margins.Top, Commons.PageSettings.Bounds.Right - Commons.PageSettings.Margins.Right - Commons.PageSettings.Margins.Left, Commons.PageSettings.Bounds.Bottom - Commons.PageSettings.Margins.Bottom - Commons.PageSettings.Margins.Top));
                    if (bmps != null)
                    {
                        foreach (Bitmap bmp in bmps)
                        {
                            _PrintedImages.Add(new PrintingPage(bmp, StartPage));
                            StartPage++;
                        }
                    }
                }

                printDocument1.Print();
                printDocument1.PrintController = controller;
                // The confirmation tooltip appears only when a sender is passed, as with a click.
                if (sender != null)
                {
                    Commons.ShowToolTip(5000, "Stampa", "Documento inviato correttamente alla stampante", ToolTipIcon.Info);
                }
            }
        }

        #region Anteprima In simulazione con printdocument invisibile

        /// <summary>
        /// Re-captures the applied page settings into Commons.PageSettings. Every caller runs this
        /// before computing a page rectangle.
        /// </summary>
        private void SimulateDrawing()
        {
            printPreviewControl_Sim.Document = printDocument_Sim;
            // With a valid printer the simulation document is run at once through a preview
            // controller, so its PrintPage refreshes Commons.PageSettings before this method
            // returns; without one the controller would throw InvalidPrinterException.
            if (printDocument_Sim.PrinterSettings.IsValid)
            {
                printDocument_Sim.PrintController = new PreviewPrintController();
                printDocument_Sim.Print();
            }
            // This also asks the hidden control to regenerate its preview.
            printPreviewControl_Sim.InvalidatePreview();
        }

        private void printDocument_Sim_EndPrint(object sender, PrintEventArgs e)
        {
        }

        private void printDocument_Sim_PrintPage(object sender, PrintPageEventArgs e)
        {
            // SimulateDrawing and the hidden 18x18 preview run this document only to capture the
            // page settings the printer actually applies. Every page count and page rectangle in
            // this form is computed from Commons.PageSettings, so SimulateDrawing is called before
            // each recalculation, preview and print. One page is enough.
            Commons.PageSettings = e.PageSettings;
            // Stopping after one page ends the simulation job at once.
            e.HasMorePages = false;
        }

        private void printDocument_Sim_BeginPrint(object sender, PrintEventArgs e)
        {
        }
        #endregion

        #region Gestione Aggiornamento
        /// <summary>
        /// Raised by the settings controls; renumbers only the print list, since the available list
        /// shows no ranges.
        /// </summary>
        void Form_MainPrint_RefreshNumerationEvent()
        {
            CalculatingPages(listView_Destination.Items);
        }
        void Form_MainPrint_RefreshRefreshEvent()
        {
            CalculatingPages(listView_Destination.Items);
            CalculatingPages(listView_Source.Items); // per completezza ma non dovrebbe servire
            // Dropping the preview document and the collected pages keeps the preview from showing
            // pages built with the old settings.
            _printPreviewControl.Document = null;
            this._PrintedImages = null;
            _printPreviewControl.InvalidatePreview();
        }
        #endregion

        #region BackGroundWorker
        /// <summary>
        /// Copies both lists into a plain List so the worker does not walk the ListView
        /// collections. The form stays disabled until RunWorkerCompleted. RunWorkerAsync throws
        /// InvalidOperationException if the worker is already busy.
        /// </summary>
        private void RecalculateAll()
        {
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ListViewItem item in listView_Source.Items)
            {
                items.Add(item);
            }
            foreach (ListViewItem item in listView_Destination.Items)
            {
                items.Add(item);
            }
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            this._BackGroundWorker.RunWorkerAsync(items);
        }

        void _BackGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the worker. It fills page ranges only for the print
            // list; available items keep the counts written by the worker.
            this.Cursor = Cursors.Arrow;
            this.Enabled = true;
            CalculatingPages(listView_Destination.Items);
        }

        void _BackGroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        void _BackGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the list built in RecalculateAll.
            List<ListViewItem> items = e.Argument as List<ListViewItem>;
            WorkForCalculatingPages(items);
        }

        /// <summary>
        /// Resets both columns of every item to "-", then counts each item in turn, showing "..."
        /// while it counts. PageCountRefresh runs before GetPageCount; a negative count shows as 0.
        /// The short pauses space out the updates written to the list.
        /// </summary>
        private void WorkForCalculatingPages(List<ListViewItem> Items)
        {
            System.Threading.Thread.Sleep(100);
            foreach (ListViewItem item in Items)
            {
                item.SubItems[1].Text = "-";
                item.SubItems[2].Text = "-";
            }
            foreach (ListViewItem item in Items)
            {
                item.SubItems[1].Text = "...";

                CommonPrintInterface ui = item.Tag as CommonPrintInterface;
                // An exception thrown here ends DoWork; BackgroundWorker passes it to
                // RunWorkerCompleted as e.Error. The completed handler does not read it, so the
                // form is re-enabled either way.
                if (ui == null) throw new Exception("Inconsistance error in lvi tag");
                ui.PageCountRefresh();
                int count = ui.GetPageCount(new Rectangle(Commons.PageSettings.Margins.Left, Commons.PageSettings.Margins.Top, Commons.PageSettings.Bounds.Right - Commons.PageSettings.Margins.Right - Commons.PageSettings.Margins.Left, Commons.PageSettings.Bounds.Bottom - Commons.PageSettings.Margins.Bottom - Commons.PageSettings.Margins.Top));
                if (count < 0) count = 0;
                item.SubItems[1].Text = count.ToString();
                System.Threading.Thread.Sleep(10);
            }
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Writes each item's page count and the page range it will occupy, in list order. Offset 0
        /// with 3 pages shows 1-3; the next item with offset 1 and 2 pages shows 5-6. The running
        /// number is the same one the previews and printing use.
        /// </summary>
        private void CalculatingPages(ListView.ListViewItemCollection Items)
        {
            int StartPage = 1;
            foreach (ListViewItem item in Items)
            {
                CommonPrintInterface ui = item.Tag as CommonPrintInterface;
                if (ui == null) throw new Exception("Inconsistance error in lvi tag");
                int offsett = ui.GetPageOffsett();
                StartPage += offsett;
                int count = ui.GetPageCount(new Rectangle(Commons.PageSettings.Margins.Left, Commons.PageSettings.Margins.Top, Commons.PageSettings.Bounds.Right - Commons.PageSettings.Margins.Right - Commons.PageSettings.Margins.Left, Commons.PageSettings.Bounds.Bottom - Commons.PageSettings.Margins.Bottom - Commons.PageSettings.Margins.Top));
                if (count < 0) count = 0;
                item.SubItems[2].Text = StartPage.ToString() + "-" + (StartPage + count - 1);
                item.SubItems[1].Text = count.ToString();
                StartPage += count;
            }
        }
        #endregion
        private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Every help request from the form opens the help topic for the "PRINT" category.
            GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "PRINT"));
        }
    }
}
