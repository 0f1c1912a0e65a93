/*
 * Holds the print options for a planimetry page set and hands its own PrintSettings object to the
 * handler on PlanimetryPrintEvent, which renders the pages. The checkbox, zoom, offset and colour
 * controls write into that shared object, then raise RefreshRefreshEvent or, for the offset,
 * RefreshNumerationEvent. _pageCount caches the page count, with -1 meaning not yet counted;
 * GetPageCount fills it by rendering once, and some handlers reset it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel.Print.GUISettings
{
    public class UPlanimetryPrint_Full : UserControl, CommonPrintInterface
    {
        public delegate void RefreshNumerationDelegate();
        public delegate void RefreshRefreshDelegate();
        public event RefreshNumerationDelegate RefreshNumerationEvent;
        public event RefreshRefreshDelegate RefreshRefreshEvent;

        /// <summary>
        /// -1 means not yet counted; any other value comes from a full render and is reused until
        /// something resets it to -1.
        /// </summary>
        private int _pageCount = -1;

        /// <summary>
        /// The same instance goes to every PlanimetryPrintEvent call, so the handlers' edits reach
        /// the next render without copying.
        /// </summary>
        protected PrintSettings _PrintSettings;
        public PrintSettings PrintSettings { get { return _PrintSettings; } }

        public delegate List<Bitmap> PlanimetryPrintDelegate(PrintSettings printsettings, Rectangle PageSize);
        public event PlanimetryPrintDelegate PlanimetryPrintEvent;

        private IContainer components = null;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private Label label_zoom;
        private TrackBar trackBar_Zoom;
        private CheckBox checkBox_Recalc;
        private CheckBox checkBox_Visible;
        private Label label1;
        private NumericUpDown numericUpDown_PageOffsett;
        private Label label11;
        private PictureBox pictureBox_ConnectionColor;
        private CheckBox checkBox_MarkConnections;
        private CheckBox checkBox_MarkInterconnections;
        private ColorDialog colorDialog1;

        public UPlanimetryPrint_Full()
        {
            InitializeComponent();
            _PrintSettings = new PrintSettings();
            _PrintSettings.StretchToFit = false;
            UpdateDocument();
        }

        /// <summary>
        /// Renders every page only to count them, disposes each bitmap at once and caches the
        /// count. With no subscriber, or a null list, -1 is returned and stays cached, so the next
        /// call tries again.
        /// </summary>
        public int GetPageCount(Rectangle PageSize)
        {
            if (_pageCount == -1)
            {
                if (PlanimetryPrintEvent != null)
                {
                    List<Bitmap> imagepages = PlanimetryPrintEvent(_PrintSettings, PageSize);
                    if (imagepages != null)
                    {
                        _pageCount = imagepages.Count;
                        foreach (Bitmap i in imagepages) { i.Dispose(); }
                        imagepages.Clear();
                    }

                    return _pageCount;
                }
                else
                {
                    return _pageCount;
                }
            }
            else
            {
                return _pageCount;
            }

        }

        /// <summary>
        /// The bitmaps are not disposed here, so the caller owns them. With no subscriber the
        /// result is an empty list; a null from the handler is returned as null. _pageCount is
        /// neither read nor set.
        /// </summary>
        public List<Bitmap> GetPages(Rectangle PageSize)
        {
            List<Bitmap> imagepages = new List<Bitmap>();

            if (PlanimetryPrintEvent != null)
            {
                imagepages = PlanimetryPrintEvent(_PrintSettings, PageSize);
            }

            return imagepages;
        }

        /// <summary>
        /// The cache ignores PageSize, so the host must call this when the page rectangle changes;
        /// otherwise the count for the old size is returned.
        /// </summary>
        public void PageCountRefresh()
        {
            _pageCount = -1;
        }

        public int GetPageOffsett()
        {
            return _PrintSettings.PageOffsett;
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value differs, so a global value
        /// equal to the box's current state is not copied into _PrintSettings. The wire colour is
        /// shown here but not copied.
        /// </summary>
        public void UpdateDocument()
        {
            checkBox_Visible.Checked = Commons.printsettings.GridEnable;
            checkBox_Recalc.Checked = Commons.printsettings.RecalcImageEnabled;
            // Setting Value in code does not raise Scroll, so _PrintSettings.Zoom and the cached
            // page count are updated here.
            trackBar_Zoom.Value = 10;
            _PrintSettings.Zoom = trackBar_Zoom.Value / 10.0f;
            _pageCount = -1;
            label_zoom.Text = (trackBar_Zoom.Value / 10f).ToString() + "x";
            label_zoom.ForeColor = Color.Black;
            checkBox_MarkConnections.Checked = Commons.printsettings.MarkConnections;
            checkBox_MarkInterconnections.Checked = Commons.printsettings.MarkInterconnections;
            pictureBox_ConnectionColor.BackColor = Commons.printsettings.WireColor;

            // Throws ArgumentOutOfRangeException if PageOffsett is outside 0 to 1000.
            numericUpDown_PageOffsett.Value = _PrintSettings.PageOffsett;
        }

        private void checkBox_Visible_CheckedChanged(object sender, EventArgs e)
        {
            
                _PrintSettings.GridEnable = checkBox_Visible.Checked;

                _pageCount = -1;

                if (RefreshRefreshEvent != null)
                {
                    RefreshRefreshEvent();
                }
        }

        private void checkBox_Recalc_CheckedChanged(object sender, EventArgs e)
        {
                _PrintSettings.RecalcImageEnabled = checkBox_Recalc.Checked;
                _pageCount = -1;
                if (RefreshRefreshEvent != null)
                {
                    RefreshRefreshEvent();
                }
        }

        /// <summary>
        /// Values 1 to 30 become zoom 0.1 to 3.0; for example, 15 gives 1.5f and the label shows
        /// "1.5x", with the culture's decimal separator.
        /// </summary>
        private void trackBar_Zoom_Scroll(object sender, EventArgs e)
        {
            _PrintSettings.Zoom = trackBar_Zoom.Value / 10.0f;
            label_zoom.Text = (trackBar_Zoom.Value / 10f).ToString() + "x";
            _pageCount = -1;
            if (RefreshRefreshEvent != null)
            {
                RefreshRefreshEvent();
            }
        }

        private void numericUpDown_PageOffsett_ValueChanged(object sender, EventArgs e)
        {
            _PrintSettings.PageOffsett = (int)numericUpDown_PageOffsett.Value;
            if (RefreshNumerationEvent != null)
            {
                RefreshNumerationEvent();
            }
        }

        /// <summary>
        /// Unlike the grid, recalc and zoom handlers, this one and the next keep _pageCount, so
        /// GetPageCount returns the earlier count without rendering.
        /// </summary>
        private void checkBox_MarkConnections_CheckedChanged(object sender, EventArgs e)
        {
            _PrintSettings.MarkConnections = checkBox_MarkConnections.Checked;
            if (RefreshRefreshEvent != null)
            {
                RefreshRefreshEvent();
            }
        }

        private void checkBox_MarkInterconnections_CheckedChanged(object sender, EventArgs e)
        {
            _PrintSettings.MarkInterconnections = checkBox_MarkInterconnections.Checked;
            if (RefreshRefreshEvent != null)
            {
                RefreshRefreshEvent();
            }
        }

        /// <summary>
        /// Cancel changes nothing; only OK stores the colour, updates the swatch and raises a
        /// refresh.
        /// </summary>
        private void pictureBox_ConnectionColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = pictureBox_ConnectionColor.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                _PrintSettings.WireColor = colorDialog1.Color;
                pictureBox_ConnectionColor.BackColor = colorDialog1.Color;
                if (RefreshRefreshEvent != null)
                {
                    RefreshRefreshEvent();
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are attached after the initial values are set, so building the controls raises
        /// none of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.numericUpDown_PageOffsett = new NumericUpDown();
            this.groupBox3 = new GroupBox();
            this.label_zoom = new Label();
            this.trackBar_Zoom = new TrackBar();
            this.checkBox_Recalc = new CheckBox();
            this.checkBox_Visible = new CheckBox();
            this.label11 = new Label();
            this.pictureBox_ConnectionColor = new PictureBox();
            this.checkBox_MarkConnections = new CheckBox();
            this.checkBox_MarkInterconnections = new CheckBox();
            this.colorDialog1 = new ColorDialog();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_PageOffsett)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.trackBar_Zoom)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_ConnectionColor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.pictureBox_ConnectionColor);
            this.groupBox1.Controls.Add(this.checkBox_MarkConnections);
            this.groupBox1.Controls.Add(this.checkBox_MarkInterconnections);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDown_PageOffsett);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.checkBox_Recalc);
            this.groupBox1.Controls.Add(this.checkBox_Visible);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(188, 134);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Impostazioni elemento";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(71, 108);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Offsett";
            // 
            // numericUpDown_PageOffsett
            // 
            this.numericUpDown_PageOffsett.Location = new Point(4, 105);
            this.numericUpDown_PageOffsett.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDown_PageOffsett.Name = "numericUpDown_PageOffsett";
            this.numericUpDown_PageOffsett.Size = new Size(61, 20);
            this.numericUpDown_PageOffsett.TabIndex = 2;
            this.numericUpDown_PageOffsett.ValueChanged += new EventHandler(this.numericUpDown_PageOffsett_ValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.label_zoom);
            this.groupBox3.Controls.Add(this.trackBar_Zoom);
            this.groupBox3.Location = new Point(125, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(57, 120);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Zoom";
            // 
            // label_zoom
            // 
            this.label_zoom.AutoSize = true;
            this.label_zoom.Location = new Point(12, 16);
            this.label_zoom.Name = "label_zoom";
            this.label_zoom.Size = new Size(18, 13);
            this.label_zoom.TabIndex = 1;
            this.label_zoom.Text = "1x";
            // 
            // trackBar_Zoom
            // 
            this.trackBar_Zoom.Location = new Point(6, 31);
            this.trackBar_Zoom.Maximum = 30;
            this.trackBar_Zoom.Minimum = 1;
            this.trackBar_Zoom.Name = "trackBar_Zoom";
            this.trackBar_Zoom.Orientation = Orientation.Vertical;
            this.trackBar_Zoom.Size = new Size(45, 83);
            this.trackBar_Zoom.TabIndex = 0;
            this.trackBar_Zoom.TickFrequency = 10;
            this.trackBar_Zoom.Value = 10;
            this.trackBar_Zoom.Scroll += new EventHandler(this.trackBar_Zoom_Scroll);
            // 
            // checkBox_Recalc
            // 
            this.checkBox_Recalc.AutoSize = true;
            this.checkBox_Recalc.Location = new Point(5, 33);
            this.checkBox_Recalc.Name = "checkBox_Recalc";
            this.checkBox_Recalc.Size = new Size(116, 17);
            this.checkBox_Recalc.TabIndex = 5;
            this.checkBox_Recalc.Text = "Immagine di ricalco";
            this.checkBox_Recalc.UseVisualStyleBackColor = true;
            this.checkBox_Recalc.CheckedChanged += new EventHandler(this.checkBox_Recalc_CheckedChanged);
            // 
            // checkBox_Visible
            // 
            this.checkBox_Visible.AutoSize = true;
            this.checkBox_Visible.Location = new Point(5, 17);
            this.checkBox_Visible.Name = "checkBox_Visible";
            this.checkBox_Visible.Size = new Size(55, 17);
            this.checkBox_Visible.TabIndex = 3;
            this.checkBox_Visible.Text = "Griglia";
            this.checkBox_Visible.UseVisualStyleBackColor = true;
            this.checkBox_Visible.CheckedChanged += new EventHandler(this.checkBox_Visible_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(21, 85);
            this.label11.Name = "label11";
            this.label11.Size = new Size(96, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Colore connessioni";
            // 
            // pictureBox_ConnectionColor
            // 
            this.pictureBox_ConnectionColor.Location = new Point(5, 83);
            this.pictureBox_ConnectionColor.Name = "pictureBox_ConnectionColor";
            this.pictureBox_ConnectionColor.Size = new Size(13, 14);
            this.pictureBox_ConnectionColor.TabIndex = 9;
            this.pictureBox_ConnectionColor.TabStop = false;
            this.pictureBox_ConnectionColor.Click += new EventHandler(this.pictureBox_ConnectionColor_Click);
            // 
            // checkBox_MarkConnections
            // 
            this.checkBox_MarkConnections.AutoSize = true;
            this.checkBox_MarkConnections.Location = new Point(5, 49);
            this.checkBox_MarkConnections.Name = "checkBox_MarkConnections";
            this.checkBox_MarkConnections.Size = new Size(83, 17);
            this.checkBox_MarkConnections.TabIndex = 7;
            this.checkBox_MarkConnections.Text = "Connessioni";
            this.checkBox_MarkConnections.UseVisualStyleBackColor = true;
            this.checkBox_MarkConnections.CheckedChanged += new EventHandler(this.checkBox_MarkConnections_CheckedChanged);
            // 
            // checkBox_MarkInterconnections
            // 
            this.checkBox_MarkInterconnections.AutoSize = true;
            this.checkBox_MarkInterconnections.Location = new Point(5, 65);
            this.checkBox_MarkInterconnections.Name = "checkBox_MarkInterconnections";
            this.checkBox_MarkInterconnections.Size = new Size(98, 17);
            this.checkBox_MarkInterconnections.TabIndex = 8;
            this.checkBox_MarkInterconnections.Text = "Interconnesioni";
            this.checkBox_MarkInterconnections.UseVisualStyleBackColor = true;
            this.checkBox_MarkInterconnections.CheckedChanged += new EventHandler(this.checkBox_MarkInterconnections_CheckedChanged);
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.FullOpen = true;
            // 
            // UPlanimetryPrint_Full
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UPlanimetryPrint_Full";
            this.Size = new Size(198, 144);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_PageOffsett)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.trackBar_Zoom)).EndInit();
            ((ISupportInitialize)(this.pictureBox_ConnectionColor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
