/*
 * Builds a dialog that previews an image produced by whoever subscribes to DrawPreviewEvent, lets
 * the user crop it, pick a format, JPEG quality and zoom, and then writes it to a file. Every
 * control writes into the shared Commons.quadroexportimagesettings object, then calls
 * GenerateModifiedImage. That method asks the delegate for a rendered bitmap, crops it by the
 * percentage bounds, and encodes it in memory to show the result and its size. Save repeats the
 * render and crop, writes the file and closes the form. A caller should subscribe to the event and
 * then call DrawImage, which pushes the shared settings into the controls.
 */
namespace Norrarel {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Export;

    public class Form_QuadroExportImage : Form {

        #region Windows Form Designer generated code

        private IContainer components = null;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TrackBar trackBar_Zoom;
        private Label label1;
        private Label label_source;
        private Label label_dest;
        private Label label3;
        private Label label_zoom;
        private PicturePreview picturePreview_Source;
        private PicturePreview picturePreview_Dest;
        private GroupBox groupBox4;
        private ComboBox comboBox_Format;
        private Button button_Save;
        private Label label4;
        private Label label2;
        private TrackBar trackBar_JpgQual;
        private Label label6;
        private Label label5;
        private SaveFileDialog saveFileDialog1;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private TrackBar trackBar_StartX;
        private Label label10;
        private TrackBar trackBar_Height;
        private Label label9;
        private TrackBar trackBar_Width;
        private Label label8;
        private TrackBar trackBar_StartY;
        private Label label7;
        private Button button_Close;
        private SplitContainer splitContainer1;

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not during finalization,
        /// and then lets Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The trackbar limits set here also set the ranges the settings take from the controls:
        /// zoom 1..50 in tenths, JPEG quality 1..100, start X/Y 0..99 and width/height 1..100 as
        /// percentages of the rendered image.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new GroupBox();
            this.label_source = new Label();
            this.picturePreview_Source = new PicturePreview();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.label_dest = new Label();
            this.picturePreview_Dest = new PicturePreview();
            this.label3 = new Label();
            this.groupBox3 = new GroupBox();
            this.label_zoom = new Label();
            this.trackBar_Zoom = new TrackBar();
            this.groupBox4 = new GroupBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.trackBar_JpgQual = new TrackBar();
            this.comboBox_Format = new ComboBox();
            this.button_Save = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.groupBox5 = new GroupBox();
            this.groupBox6 = new GroupBox();
            this.label10 = new Label();
            this.trackBar_Height = new TrackBar();
            this.label9 = new Label();
            this.trackBar_Width = new TrackBar();
            this.label8 = new Label();
            this.trackBar_StartY = new TrackBar();
            this.label7 = new Label();
            this.trackBar_StartX = new TrackBar();
            this.button_Close = new Button();
            this.splitContainer1 = new SplitContainer();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.trackBar_Zoom)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.trackBar_JpgQual)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((ISupportInitialize)(this.trackBar_Height)).BeginInit();
            ((ISupportInitialize)(this.trackBar_Width)).BeginInit();
            ((ISupportInitialize)(this.trackBar_StartY)).BeginInit();
            ((ISupportInitialize)(this.trackBar_StartX)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label_source);
            this.groupBox1.Controls.Add(this.picturePreview_Source);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(260, 307);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Original thumbnail";
            // 
            // label_source
            // 
            this.label_source.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label_source.AutoSize = true;
            this.label_source.Location = new Point(40, 279);
            this.label_source.Name = "label_source";
            this.label_source.Size = new Size(0, 13);
            this.label_source.TabIndex = 2;
            // 
            // picturePreview_Source
            // 
            this.picturePreview_Source.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picturePreview_Source.Location = new Point(9, 20);
            this.picturePreview_Source.Name = "picturePreview_Source";
            this.picturePreview_Source.Size = new Size(245, 252);
            this.picturePreview_Source.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 278);
            this.label1.Name = "label1";
            this.label1.Size = new Size(27, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Size";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label_dest);
            this.groupBox2.Controls.Add(this.picturePreview_Dest);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(268, 307);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Destination thumbnail";
            // 
            // label_dest
            // 
            this.label_dest.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label_dest.AutoSize = true;
            this.label_dest.Location = new Point(39, 279);
            this.label_dest.Name = "label_dest";
            this.label_dest.Size = new Size(0, 13);
            this.label_dest.TabIndex = 4;
            // 
            // picturePreview_Dest
            // 
            this.picturePreview_Dest.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picturePreview_Dest.Location = new Point(9, 20);
            this.picturePreview_Dest.Name = "picturePreview_Dest";
            this.picturePreview_Dest.Size = new Size(253, 252);
            this.picturePreview_Dest.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 278);
            this.label3.Name = "label3";
            this.label3.Size = new Size(27, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Size";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox3.Controls.Add(this.label_zoom);
            this.groupBox3.Controls.Add(this.trackBar_Zoom);
            this.groupBox3.Location = new Point(3, 313);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(55, 176);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Zoom";
            // 
            // label_zoom
            // 
            this.label_zoom.AutoSize = true;
            this.label_zoom.Location = new Point(16, 16);
            this.label_zoom.Name = "label_zoom";
            this.label_zoom.Size = new Size(18, 13);
            this.label_zoom.TabIndex = 1;
            this.label_zoom.Text = "1x";
            // 
            // trackBar_Zoom
            // 
            this.trackBar_Zoom.Location = new Point(9, 32);
            this.trackBar_Zoom.Maximum = 50;
            this.trackBar_Zoom.Minimum = 1;
            this.trackBar_Zoom.Name = "trackBar_Zoom";
            this.trackBar_Zoom.Orientation = Orientation.Vertical;
            this.trackBar_Zoom.Size = new Size(45, 135);
            this.trackBar_Zoom.TabIndex = 0;
            this.trackBar_Zoom.TickFrequency = 10;
            this.trackBar_Zoom.Value = 10;
            this.trackBar_Zoom.Scroll += new EventHandler(this.trackBar_Zoom_Scroll);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.trackBar_JpgQual);
            this.groupBox4.Controls.Add(this.comboBox_Format);
            this.groupBox4.Location = new Point(64, 313);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(155, 176);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Format";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(119, 131);
            this.label6.Name = "label6";
            this.label6.Size = new Size(27, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "high";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 131);
            this.label5.Name = "label5";
            this.label5.Size = new Size(23, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "low";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 78);
            this.label4.Name = "label4";
            this.label4.Size = new Size(92, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Image jpeg quality";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(68, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Image format";
            // 
            // trackBar_JpgQual
            // 
            this.trackBar_JpgQual.Location = new Point(6, 94);
            this.trackBar_JpgQual.Maximum = 100;
            this.trackBar_JpgQual.Minimum = 1;
            this.trackBar_JpgQual.Name = "trackBar_JpgQual";
            this.trackBar_JpgQual.Size = new Size(143, 45);
            this.trackBar_JpgQual.TabIndex = 1;
            this.trackBar_JpgQual.TickFrequency = 10;
            this.trackBar_JpgQual.Value = 90;
            this.trackBar_JpgQual.Scroll += new EventHandler(this.trackBar1_Scroll);
            // 
            // comboBox_Format
            // 
            this.comboBox_Format.FormattingEnabled = true;
            this.comboBox_Format.Items.AddRange(new object[] {
            "Jpeg",
            "Gif",
            "Png",
            "Bmp"});
            this.comboBox_Format.Location = new Point(6, 32);
            this.comboBox_Format.Name = "comboBox_Format";
            this.comboBox_Format.Size = new Size(143, 21);
            this.comboBox_Format.TabIndex = 0;
            this.comboBox_Format.SelectedIndexChanged += new EventHandler(this.comboBox_Format_SelectedIndexChanged);
            // 
            // button_Save
            // 
            this.button_Save.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button_Save.Location = new Point(454, 497);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new Size(75, 23);
            this.button_Save.TabIndex = 4;
            this.button_Save.Text = "Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new EventHandler(this.button1_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox5.Location = new Point(380, 313);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(155, 176);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Extras";
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox6.Controls.Add(this.label10);
            this.groupBox6.Controls.Add(this.trackBar_Height);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.trackBar_Width);
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.Controls.Add(this.trackBar_StartY);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.trackBar_StartX);
            this.groupBox6.Location = new Point(225, 313);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(149, 176);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Bounds";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0, 126);
            this.label10.Name = "label10";
            this.label10.Size = new Size(38, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Height";
            // 
            // trackBar_Height
            // 
            this.trackBar_Height.Location = new Point(38, 122);
            this.trackBar_Height.Maximum = 100;
            this.trackBar_Height.Minimum = 1;
            this.trackBar_Height.Name = "trackBar_Height";
            this.trackBar_Height.Size = new Size(105, 45);
            this.trackBar_Height.TabIndex = 10;
            this.trackBar_Height.TickFrequency = 10;
            this.trackBar_Height.Value = 100;
            this.trackBar_Height.Scroll += new EventHandler(this.trackBar_Height_Scroll);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0, 89);
            this.label9.Name = "label9";
            this.label9.Size = new Size(35, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Width";
            // 
            // trackBar_Width
            // 
            this.trackBar_Width.Location = new Point(38, 85);
            this.trackBar_Width.Maximum = 100;
            this.trackBar_Width.Minimum = 1;
            this.trackBar_Width.Name = "trackBar_Width";
            this.trackBar_Width.Size = new Size(105, 45);
            this.trackBar_Width.TabIndex = 8;
            this.trackBar_Width.TickFrequency = 10;
            this.trackBar_Width.Value = 100;
            this.trackBar_Width.Scroll += new EventHandler(this.trackBar_Width_Scroll);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0, 55);
            this.label8.Name = "label8";
            this.label8.Size = new Size(37, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Start y";
            // 
            // trackBar_StartY
            // 
            this.trackBar_StartY.Location = new Point(38, 51);
            this.trackBar_StartY.Maximum = 99;
            this.trackBar_StartY.Name = "trackBar_StartY";
            this.trackBar_StartY.Size = new Size(105, 45);
            this.trackBar_StartY.TabIndex = 6;
            this.trackBar_StartY.TickFrequency = 10;
            this.trackBar_StartY.Scroll += new EventHandler(this.trackBar_StartY_Scroll);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0, 20);
            this.label7.Name = "label7";
            this.label7.Size = new Size(37, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Start x";
            // 
            // trackBar_StartX
            // 
            this.trackBar_StartX.Location = new Point(38, 16);
            this.trackBar_StartX.Maximum = 99;
            this.trackBar_StartX.Name = "trackBar_StartX";
            this.trackBar_StartX.Size = new Size(105, 45);
            this.trackBar_StartX.TabIndex = 0;
            this.trackBar_StartX.TickFrequency = 10;
            this.trackBar_StartX.Scroll += new EventHandler(this.trackBar_StartX_Scroll);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button_Close.Location = new Point(373, 497);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new Size(75, 23);
            this.button_Close.TabIndex = 7;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new EventHandler(this.button_Close_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.Location = new Point(3, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new Size(532, 307);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 8;
            // 
            // Form_QuadroExportImage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(542, 532);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new Size(548, 556);
            this.Name = "Form_QuadroExportImage";
            this.Text = "Export to image";
            this.Load += new EventHandler(this.Form_ExportImage_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.trackBar_Zoom)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((ISupportInitialize)(this.trackBar_JpgQual)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((ISupportInitialize)(this.trackBar_Height)).EndInit();
            ((ISupportInitialize)(this.trackBar_Width)).EndInit();
            ((ISupportInitialize)(this.trackBar_StartY)).EndInit();
            ((ISupportInitialize)(this.trackBar_StartX)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion


        #region Delegates

        public delegate Bitmap DrawPreviewDelegate(QuadroExportImageSettings imgset);

        /// <summary>
        /// The Synchronized attribute makes add and remove lock on this form instance, so
        /// concurrent subscribers cannot lose each other's delegate while the multicast field is
        /// combined.
        /// </summary>
        public event DrawPreviewDelegate DrawPreviewEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                bs += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                bs -= value;
            }
        }

        #endregion

        #region Contructors
        public Form_QuadroExportImage() {
            InitializeComponent();
        }

        #endregion


        /// <summary>
        /// Backing multicast delegate for DrawPreviewEvent. When several handlers are attached,
        /// invoking it returns the bitmap from the last one.
        /// </summary>
        DrawPreviewDelegate bs;


        /// <summary>
        /// Does nothing until a renderer is subscribed. It re-renders the source preview, renders
        /// again with the current settings, crops, and then encodes to update the destination
        /// preview and the size label. The bitmap is disposed here because Clip may have swapped it
        /// for a new one.
        /// </summary>
        private void GenerateModifiedImage() {
            if (bs != null) {
                DrawPreview();
                Bitmap im = bs(Commons.quadroexportimagesettings);

                // apply clip
                int startx = (int)Math.Floor((im.Width * Commons.quadroexportimagesettings.ClipBound.X / 100.0));
                // The X/Y bounds are floored and the spans are ceiled, so the crop never starts
                // late and never comes out narrower than the percentage asks for.
                int starty = (int)Math.Floor((im.Height * Commons.quadroexportimagesettings.ClipBound.Y / 100.0));
                // ClipBound.Width acts as a right-edge percentage, not a span. For a 200 px image
                // with X=10 and Width=60: startx=floor(200*10/100)=20 and
                // endx=ceil(200*50/100)=100, so the crop covers columns 20..119, which ends at the
                // 60% mark.
                int endx = (int)Math.Ceiling((im.Width * (Commons.quadroexportimagesettings.ClipBound.Width - Commons.quadroexportimagesettings.ClipBound.X) / 100.0));
                int endy = (int)Math.Ceiling((im.Height * (Commons.quadroexportimagesettings.ClipBound.Height - Commons.quadroexportimagesettings.ClipBound.Y) / 100.0));
                Clip(ref im, startx, starty, endx, endy);

                // The size comes from actually encoding the cropped image, so it reflects the
                // chosen format and quality.
                int gg = GetImageSize(ref im, Commons.quadroexportimagesettings.ImageFormat, Commons.quadroexportimagesettings.JpgQuality);
                label_dest.Text = im.Size.Width.ToString() + " px X " + im.Size.Height.ToString() + " px" + " , " + gg.ToString() + " KB";
                im.Dispose();
            }
        }

        /// <summary>
        /// While true, the four bounds scroll handlers return immediately, so the bounds settings
        /// are not rewritten from the controls while DrawImage fills them.
        /// </summary>
        bool suspendcontrols = false;
        public void DrawImage() {
            suspendcontrols = true;
            // Regenerating before the controls are set means the preview uses the shared settings
            // as they stand. Setting the combo index below raises SelectedIndexChanged, which
            // writes the same format back and regenerates once more.
            GenerateModifiedImage();
            // draw to control
            TransfertFormatToCombo(Commons.quadroexportimagesettings.ImageFormat);
            // These assignments need X and Y in 0..99, Width and Height in 1..100 and the zoom in
            // 0.1..5, matching the trackbar ranges. Values outside those ranges make TrackBar throw.
            trackBar_StartX.Value = Commons.quadroexportimagesettings.ClipBound.X;
            trackBar_StartY.Value = Commons.quadroexportimagesettings.ClipBound.Y;
            trackBar_Width.Value = Commons.quadroexportimagesettings.ClipBound.Width;
            trackBar_Height.Value = Commons.quadroexportimagesettings.ClipBound.Height;
            // The zoom trackbar holds tenths, so a zoom of 1.5 becomes 15.
            trackBar_Zoom.Value = (int)Math.Round(Commons.quadroexportimagesettings.Zoom * 10);
            label_zoom.Text = ((float)Commons.quadroexportimagesettings.Zoom).ToString() + "x";
            suspendcontrols = false;
        }

        private void DrawPreview() {
            if (bs != null) {
                // The source preview always uses a freshly constructed settings object, so it
                // shows the default render unaffected by the user's zoom or crop.
                Bitmap bm = bs(new QuadroExportImageSettings());
                picturePreview_Source.SetImage(bm);
                label_source.Text = bm.Size.Width.ToString() + " px X " + bm.Size.Height.ToString() + " px";
            }
        }

        private void trackBar_Zoom_Scroll(object sender, System.EventArgs e) {
            // Converts tenths back into a factor, for example 25 becomes 2.5x.
            Commons.quadroexportimagesettings.Zoom = trackBar_Zoom.Value / 10f;
            label_zoom.Text = ((float)Commons.quadroexportimagesettings.Zoom).ToString() + "x";
            GenerateModifiedImage();
        }

        private void Form_ExportImage_Load(object sender, System.EventArgs e) {
            // Only top-level controls are walked. Controls nested in group boxes or the split
            // container are not attached here directly.
            foreach (Control c in this.Controls) {
                c.HelpRequested += new HelpEventHandler(Form_HelpRequested);
            }
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Form_HelpRequested);
        }



        /// <summary>
        /// Saves a copy so the caller's bitmap is not touched by the encoder. The encoded bytes are
        /// then decoded back for the destination preview, so that preview shows the real
        /// compression result.
        /// </summary>
        private int GetImageSize(ref Bitmap bit, ImageFormat format, int jpgqual) {
            Bitmap b = new Bitmap(bit);
            MemoryStream ms = new MemoryStream();
            if (format == ImageFormat.Jpeg) {
                ImageCodecInfo myImageCodecInfo;
                Encoder myEncoder;

                myImageCodecInfo = GetEncoderInfo("image/jpeg");
                myEncoder = Encoder.Quality;
                EncoderParameters myEncoderParameters = new EncoderParameters(1);
                EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, (long)jpgqual);
                myEncoderParameters.Param[0] = myEncoderParameter;

                b.Save(ms, myImageCodecInfo, myEncoderParameters);
                myEncoderParameters.Dispose();
                myEncoderParameter.Dispose();

            } else {
                b.Save(ms, format);
            }
            using (Image decoded = Image.FromStream(ms)) {
                // The decoded image is copied into a new Bitmap before the using block disposes
                // it, so the preview does not depend on the stream.
                picturePreview_Dest.SetImage(new Bitmap(decoded));
            }
            // Reports kilobytes as bytes divided by 1000 and truncated, so 15,600 bytes shows as
            // 15 KB.
            int size = (int)(ms.Length / 1000f);
            ms.Dispose();
            b.Dispose();
            return size;
        }

        /// <summary>
        /// Runs a linear search over the installed GDI+ encoders by exact MIME string and returns
        /// null if none matches.
        /// </summary>
        private ImageCodecInfo GetEncoderInfo(String mimeType) {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j) {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }



        private void comboBox_Format_SelectedIndexChanged(object sender, EventArgs e) {
            // Stores the format chosen in the combo, which also enables or disables the quality
            // slider, and then rebuilds the destination preview at the new format.
            Commons.quadroexportimagesettings.ImageFormat = TranfertComboToFormat();
            GenerateModifiedImage();
        }

        private void trackBar1_Scroll(object sender, EventArgs e) {
            // Quality runs 1..100 from the trackbar and is passed to the JPEG encoder as a long.
            // Other formats ignore it.
            Commons.quadroexportimagesettings.JpgQuality = trackBar_JpgQual.Value;
            GenerateModifiedImage();
        }


        /// <summary>
        /// An unrecognised format leaves the combo selection as it was. The quality slider is
        /// enabled only for JPEG.
        /// </summary>
        private void TransfertFormatToCombo(ImageFormat format) {
            if (format == ImageFormat.Jpeg) {
                comboBox_Format.SelectedIndex = 0;
            }
            if (format == ImageFormat.Gif) {
                comboBox_Format.SelectedIndex = 1;
            }
            if (format == ImageFormat.Png) {
                comboBox_Format.SelectedIndex = 2;
            }
            if (format == ImageFormat.Bmp) {
                comboBox_Format.SelectedIndex = 3;
            }
            if (format == ImageFormat.Jpeg) {
                trackBar_JpgQual.Enabled = true;
            } else {
                trackBar_JpgQual.Enabled = false;
            }
        }

        private ImageFormat TranfertComboToFormat() {
            // Bmp is the fallback when nothing is selected (index -1).
            ImageFormat format = ImageFormat.Bmp;
            if (comboBox_Format.SelectedIndex == 0) {
                format = ImageFormat.Jpeg;
            }
            if (comboBox_Format.SelectedIndex == 1) {
                format = ImageFormat.Gif;
            }
            if (comboBox_Format.SelectedIndex == 2) {
                format = ImageFormat.Png;
            }
            if (comboBox_Format.SelectedIndex == 3) {
                format = ImageFormat.Bmp;
            }
            if (format == ImageFormat.Jpeg) {
                trackBar_JpgQual.Enabled = true;
            } else {
                trackBar_JpgQual.Enabled = false;
            }

            return format;
        }

        private void button1_Click(object sender, EventArgs e) {
            //choose filename and save
            if (Commons.quadroexportimagesettings.ImageFormat == ImageFormat.Jpeg) {
                saveFileDialog1.Filter = "jpeg files (*.jpg)|*.jpg";
            }
            if (Commons.quadroexportimagesettings.ImageFormat == ImageFormat.Gif) {
                saveFileDialog1.Filter = "gif files (*.gif)|*.gif";
            }
            if (Commons.quadroexportimagesettings.ImageFormat == ImageFormat.Png) {
                saveFileDialog1.Filter = "png files (*.png)|*.png";
            }
            if (Commons.quadroexportimagesettings.ImageFormat == ImageFormat.Bmp) {
                saveFileDialog1.Filter = "bmb files (*.bmp)|*.bmp";
            }

            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.FileName = "";

            // Writes nothing unless the user confirms a file name.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                Save(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Renders at the current settings and crops with the same arithmetic as
        /// GenerateModifiedImage, so the file matches the destination preview.
        /// </summary>
        private void Save(string filename) {
            Bitmap bit = bs(Commons.quadroexportimagesettings);
            // apply clip
            int startx = (int)Math.Floor((bit.Width * Commons.quadroexportimagesettings.ClipBound.X / 100.0));
            int starty = (int)Math.Floor((bit.Height * Commons.quadroexportimagesettings.ClipBound.Y / 100.0));
            int endx = (int)Math.Ceiling((bit.Width * (Commons.quadroexportimagesettings.ClipBound.Width - Commons.quadroexportimagesettings.ClipBound.X) / 100.0));
            int endy = (int)Math.Ceiling((bit.Height * (Commons.quadroexportimagesettings.ClipBound.Height - Commons.quadroexportimagesettings.ClipBound.Y) / 100.0));
            Clip(ref bit, startx, starty, endx, endy);
            int compqual = Commons.quadroexportimagesettings.JpgQuality;
            ImageFormat format = Commons.quadroexportimagesettings.ImageFormat;
            try {
                if (format == ImageFormat.Jpeg) {
                    ImageCodecInfo myImageCodecInfo;
                    Encoder myEncoder;
                    EncoderParameter myEncoderParameter;
                    myImageCodecInfo = GetEncoderInfo("image/jpeg");
                    myEncoder = Encoder.Quality;
                    EncoderParameters myEncoderParameters = new EncoderParameters(1);
                    myEncoderParameter = new EncoderParameter(myEncoder, (long)compqual);
                    myEncoderParameters.Param[0] = myEncoderParameter;
                    bit.Save(filename, myImageCodecInfo, myEncoderParameters);
                    myEncoderParameters.Dispose();
                    myEncoderParameter.Dispose();

                } else {
                    bit.Save(filename, format);
                }
            } catch (IOException ioex) {
                MessageBox.Show("Error saving : " + ioex.Message);
            } catch (Exception ex) {
                // Bitmap.Save throws ExternalException on .NET and a plain Exception on Mono.
                MessageBox.Show("Error saving : " + ex.Message);
            }
            bit.Dispose();
            this.Close();
        }

        private void checkBox_Grid_CheckedChanged(object sender, EventArgs e) {
            GenerateModifiedImage();
        }

        private void checkBox_Recalc_CheckedChanged(object sender, EventArgs e) {
            GenerateModifiedImage();
        }

        private void button_Close_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void trackBar_StartX_Scroll(object sender, EventArgs e) {
            if (!suspendcontrols) {
                // Keeps the right edge past the start. If StartX is dragged to 70 while Width is
                // 60, Width becomes 71 and the crop is the 70%..71% strip. StartX tops out at 99,
                // so the new value stays within Width's maximum of 100.
                if (trackBar_Width.Value <= trackBar_StartX.Value) {
                    trackBar_Width.Value = trackBar_StartX.Value + 1;
                }
                TransferBoundsToCommons();
                GenerateModifiedImage();
            }
        }

        private void trackBar_StartY_Scroll(object sender, EventArgs e) {
            if (!suspendcontrols) {
                // Same rule vertically: Height is pushed to StartY+1 whenever it would not exceed
                // StartY.
                if (trackBar_Height.Value <= trackBar_StartY.Value) {
                    trackBar_Height.Value = trackBar_StartY.Value + 1;
                }
                TransferBoundsToCommons();
                GenerateModifiedImage();
            }
        }

        private void trackBar_Width_Scroll(object sender, EventArgs e) {
            if (!suspendcontrols) {
                // Dragging Width down to or below StartX snaps it back to StartX+1 instead of
                // moving the start.
                if (trackBar_Width.Value <= trackBar_StartX.Value) {
                    trackBar_Width.Value = trackBar_StartX.Value + 1;
                }
                TransferBoundsToCommons();
                GenerateModifiedImage();
            }
        }

        private void trackBar_Height_Scroll(object sender, EventArgs e) {
            if (!suspendcontrols) {
                // Dragging Height down to or below StartY snaps it back to StartY+1.
                if (trackBar_Height.Value <= trackBar_StartY.Value) {
                    trackBar_Height.Value = trackBar_StartY.Value + 1;
                }
                TransferBoundsToCommons();
                GenerateModifiedImage();
            }
        }


        /// <summary>
        /// Copies all four trackbars together, including any value just corrected by a scroll
        /// handler, so the settings always reflect the adjusted bounds.
        /// </summary>
        private void TransferBoundsToCommons() {
            Commons.quadroexportimagesettings.ClipBound.X = trackBar_StartX.Value;
            Commons.quadroexportimagesettings.ClipBound.Y = trackBar_StartY.Value;
            Commons.quadroexportimagesettings.ClipBound.Width = trackBar_Width.Value;
            Commons.quadroexportimagesettings.ClipBound.Height = trackBar_Height.Value;
        }

        /// <summary>
        /// Returns without copying when the crop is the whole image. Otherwise it copies the source
        /// rectangle 1:1 into a new 24-bit RGB bitmap, which drops any alpha. It disposes the
        /// original and replaces the caller's reference, so the caller must not keep another
        /// reference to the old bitmap.
        /// </summary>
        public void Clip(ref Bitmap imgPhoto, int startingx, int startingy, int destWidth, int destHeight) {
            int w = imgPhoto.Width;
            int h = imgPhoto.Height;
            if (w == destWidth && h == destHeight && startingx == 0 && startingy == 0) return;
            Bitmap bmPhoto = new Bitmap(destWidth, destHeight, PixelFormat.Format24bppRgb);
            // Resolution is copied only when both values are positive, since SetResolution rejects
            // zero or negative DPI.
            if (imgPhoto.HorizontalResolution > 0 && imgPhoto.VerticalResolution > 0) bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            grPhoto.DrawImage(imgPhoto,
                new Rectangle(0, 0, destWidth, destHeight),
                new Rectangle(startingx, startingy, destWidth, destHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            imgPhoto.Dispose();
            imgPhoto = bmPhoto;
        }

        private void Form_HelpRequested(object sender, HelpEventArgs hlpevent) {
            // Every help request, from any attached control or the form itself, opens the same
            // EXPORTIMAGE topic.
            GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "EXPORTIMAGE"));
        }

    }
}
