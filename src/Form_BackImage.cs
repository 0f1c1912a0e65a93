/*
 * Implements a dialog for setting up a background image: the user loads a picture and sets its
 * size, position, rotation or flip, opacity, a transparent colour picked from the result preview,
 * a black-and-white conversion with per-channel thresholds and weights, and edge detection. Every
 * control handler writes straight into one shared BackImageTransformProperties object, which
 * callers supply with SetImageProp and read back with GetImageProp after Ok. The
 * BackGroundImageManager holds the loaded bitmap and renders the preview on request. Sizes and
 * offsets are shown in units by calling the ItemMeasureEvent handlers, so one must be attached
 * before SetImageProp or any size or offset edit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Norrarel
{
	public class Form_BackImage : Form
	{
		/// <summary>
		/// Converts a pixel amount, passed as the X of a point, into item units; the form reads
		/// only the X of the result.
		/// </summary>
		public delegate Point ItemMeasureTransformDelegate(Point orig);

		/// <summary>
		/// Holds the loaded bitmap; LoadImage fills it and both preview buttons ask it for the
		/// rendered image.
		/// </summary>
		private BackGroundImageManager ImageMng = new BackGroundImageManager();
		/// <summary>
		/// The settings being edited; control handlers mutate this object in place, so whoever
		/// passed it in through SetImageProp sees each change.
		/// </summary>
		private BackImageTransformProperties ImageProp = new BackImageTransformProperties();
		/// <summary>
		/// Backing multicast delegate for ItemMeasureEvent; when several handlers are attached, a
		/// call returns the result of the last one.
		/// </summary>
		private ItemMeasureTransformDelegate db;
		private System.ComponentModel.IContainer components;
		private OpenFileDialog openFileDialog1;
		private ToolStrip toolStrip1;
		private Export.PicturePreview picturePreview_Orig;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Export.PicturePreview picturePreview_Dest;
		private GroupBox groupBox3;
		private GroupBox groupBox4;
		private GroupBox groupBox5;
		private Button button_Apply;
		private GroupBox groupBox6;
		private Label label1;
		private NumericUpDown numericUpDown_SizeY;
		private NumericUpDown numericUpDown_SizeX;
		private Label label2;
		private ComboBox comboBox_RotationFlip;
		private Label label3;
		private PictureBox pictureBox_TranspColor;
		private CheckBox checkBox_TransparentColorEnabled;
		private Label label4;
		private PictureBox pictureBox_TranspColorSelected;
		private Label label6;
		private Label label5;
		private TrackBar trackBar_Opacity;
		private GroupBox groupBox7;
		private CheckBox checkBox_EdgeDeetectionEnabled;
		private GroupBox groupBox8;
		private TrackBar trackBar_weight_blue;
		private TrackBar trackBar_weight_green;
		private TrackBar trackBar_weight_red;
		private GroupBox groupBox9;
		private TrackBar trackBar_soglia_blue;
		private TrackBar trackBar_soglia_green;
		private TrackBar trackBar_soglia_red;
		private GroupBox groupBox10;
		private CheckBox checkBox_BWEnabled;
		private Button button_Ok;
		private Label label_UnitY;
		private Label label_UnitX;
		private Panel panel_main;
		private ToolStripButton openToolStripButton;
		private CheckBox checkBox_MainEnabled;
		private SplitContainer splitContainer1;
		private GroupBox groupBox11;
		private Label label_UnitYPos;
		private Label label_UnitXPos;
		private Label label9;
		private Label label10;
		private NumericUpDown numericUpDown_OffsetY;
		private NumericUpDown numericUpDown_OffsetX;
		private ToolStripButton toolStripButton1;

		public Form_BackImage()
		{
			this.InitializeComponent();	
		}

		public event ItemMeasureTransformDelegate ItemMeasureEvent
		{
			add
			{
				this.db = (ItemMeasureTransformDelegate)Delegate.Combine(this.db, value);
			}
			remove
			{
				this.db = (ItemMeasureTransformDelegate)Delegate.Remove(this.db, value);
			}
		}

		/// <summary>
		/// Wires the colour picking to the result preview, not the original, and routes help
		/// requests from the form and its direct child controls to one topic.
		/// </summary>
		private void Form_BackImage_Load(object sender, EventArgs e)
		{	
			openFileDialog1.Filter = "Jpeg (*.jpg)|*.jpg|Gif (*.gif)|*.gif|Png (*.png)|*.png|Bmp (*.bmp)|*.bmp|All files (*.*)|*.*";
			openFileDialog1.FileName = "";
			openFileDialog1.FilterIndex = 0;

			this.picturePreview_Dest.PictureMouseClick += new MouseEventHandler(this.autosizePicture1_MouseClick);
			this.picturePreview_Dest.PictureMouseMove += new MouseEventHandler(this.autosizePicture1_MouseMove);

			foreach (Control c in this.Controls)
			{
				c.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
			}
			this.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
		}

		/// <summary>
		/// The field is replaced before the controls are filled because setting a spinner, check
		/// box or combo value raises its change handler, which writes back into ImageProp. The size
		/// must lie in 50–1024, the offsets in 0–1024, opacity in 1–100, thresholds in 0–255 and
		/// weights in 0–100, the ranges of the controls, or setting their Value throws.
		/// </summary>
		public void SetImageProp(BackImageTransformProperties ip)
		{
			this.ImageProp = ip;
			this.TransfertImagePropToConrol(ip);
		}

		/// <summary>
		/// Replaces the manager; the original preview is only updated when the manager reports a
		/// valid image, otherwise it keeps whatever it showed before.
		/// </summary>
		public void SetImageMng(BackGroundImageManager im)
		{
			this.ImageMng = im;
			if (im.IsValidImage())
			{
				this.picturePreview_Orig.SetImage(im.GetOriginalImage());
			}
		}

		public BackImageTransformProperties GetImageProp()
		{
			return this.ImageProp;
		}

		private void TransfertImagePropToConrol(BackImageTransformProperties ip)
		{
			this.pictureBox_TranspColorSelected.BackColor = ip.TransparentColor;
			// Reads from ImageProp rather than ip; both are the same object when called from
			// SetImageProp.
			this.checkBox_TransparentColorEnabled.Checked = this.ImageProp.TransparentColorEnabled;
			this.trackBar_Opacity.Value = this.ImageProp.Opacity;			
			this.trackBar_soglia_red.Value = this.ImageProp.BWSettings.TreshR;
			this.trackBar_soglia_green.Value = this.ImageProp.BWSettings.TreshG;
			this.trackBar_soglia_blue.Value = this.ImageProp.BWSettings.TreshB;
			this.trackBar_weight_red.Value = this.ImageProp.BWSettings.WeightR;
			this.trackBar_weight_green.Value = this.ImageProp.BWSettings.WeightG;
			this.trackBar_weight_blue.Value = this.ImageProp.BWSettings.WeightB;
			this.checkBox_BWEnabled.Checked = this.ImageProp.BWEnabled;
			this.checkBox_EdgeDeetectionEnabled.Checked = this.ImageProp.EdgeDetection;
			this.numericUpDown_SizeX.Value = ip.ImageSize.Width;
			this.numericUpDown_SizeY.Value = ip.ImageSize.Height;
			this.numericUpDown_OffsetX.Value = ip.Position.X;
			this.numericUpDown_OffsetY.Value = ip.Position.Y;

			// Height and Y offsets are also passed as the X of the point, because only X of the
			// converted point is displayed; for example a width of 200 gives label text of the
			// converted X followed by " Units".
			this.label_UnitX.Text = this.db(new Point(ImageProp.ImageSize.Width, 0)).X.ToString() + " Units";
			this.label_UnitY.Text = this.db(new Point(ImageProp.ImageSize.Height, 0)).X.ToString()+ " Units";

			this.label_UnitYPos.Text = this.db(new Point(ImageProp.Position.Y, 0)).X.ToString() + " Units";
			this.label_UnitXPos.Text = this.db(new Point(ImageProp.Position.X, 0)).X.ToString() + " Units";

			this.checkBox_MainEnabled.Checked = this.ImageProp.Enabled;
			this.panel_main.Enabled = this.ImageProp.Enabled;
			// Each RotateFlipType name aliases another (Rotate180FlipNone equals RotateNoneFlipXY,
			// and so on), so these eight cases cover every value and always select one of the
			// first eight combo entries.
			switch (ip.Rotation)
			{
				case RotateFlipType.RotateNoneFlipNone:
					this.comboBox_RotationFlip.SelectedIndex = 0;
					break;
				case RotateFlipType.RotateNoneFlipX:
					this.comboBox_RotationFlip.SelectedIndex = 1;
					break;
				case RotateFlipType.Rotate180FlipX:
					this.comboBox_RotationFlip.SelectedIndex = 2;
					break;
				case RotateFlipType.Rotate180FlipNone:
					this.comboBox_RotationFlip.SelectedIndex = 3;
					break;
				case RotateFlipType.Rotate90FlipNone:
					this.comboBox_RotationFlip.SelectedIndex = 4;
					break;
				case RotateFlipType.Rotate90FlipX:
					this.comboBox_RotationFlip.SelectedIndex = 5;
					break;
				case RotateFlipType.Rotate270FlipX:
					this.comboBox_RotationFlip.SelectedIndex = 6;
					break;
				case RotateFlipType.Rotate270FlipNone:
					this.comboBox_RotationFlip.SelectedIndex = 7;
					break;
			}
		}

		private Color GetExtColor(Control c, Point pt)
		{
			// The preview is drawn into a bitmap as shown and the pixel under the cursor is read;
			// outside the preview the colour is white.
			if (!c.ClientRectangle.Contains(pt))
			{
				return Color.White;
			}
			using (Bitmap b = new Bitmap(c.Width, c.Height))
			{
				c.DrawToBitmap(b, c.ClientRectangle);
				return b.GetPixel(pt.X, pt.Y);
			}
		}

		/// <summary>
		/// Nothing changes if the dialog is cancelled; any exception while reading or redrawing the
		/// file ends in the same error message, leaving the earlier image and settings in place.
		/// </summary>
		private void LoadImage()
		{
			if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The file is copied into a new 24-bit RGB bitmap and the loaded image
					// disposed, so the rest of the code works on one pixel format and the file
					// handle held by Image.FromFile is released.
					Bitmap bmpsrc = (Bitmap)Image.FromFile(this.openFileDialog1.FileName, false);
					Bitmap bmp = new Bitmap(bmpsrc.Width,bmpsrc.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					Graphics g = Graphics.FromImage(bmp);
					g.DrawImage(bmpsrc, 0,0,bmpsrc.Width,bmpsrc.Height);
					g.Dispose();
					bmpsrc.Dispose();
					bmpsrc = bmp;

					// The manager first receives the settings with the true pixel size of the
					// picture.
					ImageProp.ImageSize = bmpsrc.Size;
					ImageMng.SetOriginalImage(bmpsrc);	
					ImageMng.SetSettings(this.ImageProp);
					Size ns = bmpsrc.Size;
					ns = new Size(ns.Width, bmpsrc.Size.Height);
					// Clamped to the spinners' 50–1024 range because assigning an out-of-range
					// Value throws; a 2000 × 30 picture becomes 1024 × 50. Setting the spinners
					// also fires their handlers, which refresh the unit labels.
					if (ns.Width <50) ns.Width = 50;
					if (ns.Width > 1024) ns.Width = 1024;
					if (ns.Height < 50) ns.Height = 50;
					if (ns.Height > 1024) ns.Height = 1024;
				
					this.ImageProp.ImageSize = ns;
					this.numericUpDown_SizeX.Value = ns.Width;
					this.numericUpDown_SizeY.Value = ns.Height;
					this.picturePreview_Orig.SetImage(bmpsrc);
				}
				catch
				{
					MessageBox.Show("Image format not valid","Invalid Image",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		private void autosizePicture1_MouseMove(object sender, MouseEventArgs e)
		{
			// Samples the preview pixel under the cursor on every move over the result preview.
			this.pictureBox_TranspColor.BackColor = this.GetExtColor((Control)sender, e.Location);			
		}

		private void autosizePicture1_MouseClick(object sender, MouseEventArgs e)
		{
			// Clicking fixes the colour last sampled by the mouse move, which is the colour of the
			// preview as drawn, not necessarily of the source pixel.
			ImageProp.TransparentColor = this.pictureBox_TranspColor.BackColor;
			pictureBox_TranspColorSelected.BackColor = this.pictureBox_TranspColor.BackColor;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Renders with whatever settings the manager holds; the controls do not trigger a
			// preview themselves.
			this.picturePreview_Dest.SetImage(ImageMng.GetResizedImage());
		}

		private void checkBox_EdgeDeetectionEnabled_CheckedChanged(object sender, EventArgs e)
		{
			ImageProp.EdgeDetection = checkBox_EdgeDeetectionEnabled.Checked;			
		}

		/// <summary>
		/// Scroll handlers fire only on user interaction, not when TransfertImagePropToConrol sets
		/// Value, which is why that method also copies these values itself.
		/// </summary>
		private void trackBar_soglia_red_Scroll(object sender, EventArgs e)
		{
			ImageProp.BWSettings.TreshR = trackBar_soglia_red.Value;
		}

		private void trackBar_soglia_green_Scroll(object sender, EventArgs e)
		{
			ImageProp.BWSettings.TreshG = trackBar_soglia_green.Value;
		}

		private void trackBar_soglia_blue_Scroll(object sender, EventArgs e)
		{
			ImageProp.BWSettings.TreshB = trackBar_soglia_blue.Value;
		}

		private void trackBar_weight_red_Scroll(object sender, EventArgs e)
		{
			ImageProp.BWSettings.WeightR = trackBar_weight_red.Value;
		}

		private void trackBar_weight_green_Scroll(object sender, EventArgs e)
		{
			ImageProp.BWSettings.WeightG = trackBar_weight_green.Value;
		}

		private void trackBar_weight_blue_Scroll(object sender, EventArgs e)
		{
			ImageProp.BWSettings.WeightB = trackBar_weight_blue.Value;
		}

		private void checkBox_BWEnabled_CheckedChanged(object sender, EventArgs e)
		{
			ImageProp.BWEnabled = checkBox_BWEnabled.Checked;
		}

		private void numericUpDown_SizeX_ValueChanged(object sender, EventArgs e)
		{
			this.ImageProp.ImageSize.Width = (int)numericUpDown_SizeX.Value;
			this.label_UnitX.Text = this.db(new Point(ImageProp.ImageSize.Width, 0)).X.ToString() + " Units";
		}

		private void numericUpDown_SizeY_ValueChanged(object sender, EventArgs e)
		{
			ImageProp.ImageSize.Height = (int)this.numericUpDown_SizeY.Value;
			this.label_UnitY.Text = this.db(new Point(ImageProp.ImageSize.Height, 0)).X.ToString() + " Units";
		}

		private void checkBox_TransparentColorEnabled_CheckedChanged(object sender, EventArgs e)
		{
			ImageProp.TransparentColorEnabled = checkBox_TransparentColorEnabled.Checked;
		}

		private void trackBar_Opacity_Scroll(object sender, EventArgs e)
		{
			this.ImageProp.Opacity = trackBar_Opacity.Value;
		}

		private void numericUpDown_OffsetX_ValueChanged(object sender, EventArgs e)
		{
			this.ImageProp.Position.X = (int)numericUpDown_OffsetX.Value;
			this.label_UnitXPos.Text = this.db(new Point(ImageProp.Position.X, 0)).X.ToString() + " Units";
		}

		private void numericUpDown_OffsetY_ValueChanged(object sender, EventArgs e)
		{
			this.ImageProp.Position.Y = (int)this.numericUpDown_OffsetY.Value;
			this.label_UnitYPos.Text = this.db(new Point(ImageProp.Position.Y, 0)).X.ToString() + " Units";
		}

		/// <summary>
		/// Indices 0–7 list distinct transforms; indices 8–15 repeat them under their aliases, so
		/// "Rotation 180 Flip Y" at index 10 stores RotateNoneFlipX. An index of -1, before any
		/// choice, leaves Rotation unchanged.
		/// </summary>
		private void comboBox_RotationFlip_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (comboBox_RotationFlip.SelectedIndex)
			{
				case 0:
					ImageProp.Rotation = RotateFlipType.RotateNoneFlipNone;
					break;
				case 1:
					ImageProp.Rotation = RotateFlipType.RotateNoneFlipX;
					break;
				case 2:
					ImageProp.Rotation = RotateFlipType.Rotate180FlipX;
					break;
				case 3:
					ImageProp.Rotation = RotateFlipType.Rotate180FlipNone;
					break;
				case 4:
					ImageProp.Rotation = RotateFlipType.Rotate90FlipNone;
					break;
				case 5:
					ImageProp.Rotation = RotateFlipType.Rotate90FlipX;
					break;
				case 6:
					ImageProp.Rotation = RotateFlipType.Rotate270FlipX;
					break;
				case 7:
					ImageProp.Rotation = RotateFlipType.Rotate270FlipNone;
					break;

				case 8:
					ImageProp.Rotation = RotateFlipType.Rotate180FlipNone;
					break;
				case 9:
					ImageProp.Rotation = RotateFlipType.Rotate180FlipX;
					break;
				case 10:
					ImageProp.Rotation = RotateFlipType.RotateNoneFlipX;
					break;
				case 11:
					ImageProp.Rotation = RotateFlipType.RotateNoneFlipNone;
					break;

				case 12:
					ImageProp.Rotation = RotateFlipType.Rotate270FlipNone;
					break;
				case 13:
					ImageProp.Rotation = RotateFlipType.Rotate270FlipX;
					break;
				case 14:
					ImageProp.Rotation = RotateFlipType.Rotate90FlipX;
					break;
				case 15:
					ImageProp.Rotation = RotateFlipType.Rotate90FlipNone;
					break;

			}
		}

		/// <summary>
		/// Disabling the panel greys out every settings group and the preview button, while the Ok
		/// button and the split previews stay outside it.
		/// </summary>
		private void checkBox_MainEnabled_CheckedChanged(object sender, EventArgs e)
		{
			this.ImageProp.Enabled = this.checkBox_MainEnabled.Checked;
			this.panel_main.Enabled = this.ImageProp.Enabled;
		}

		/// <summary>
		/// Refreshes the result preview once more, then closes with OK; the caller reads the edited
		/// settings through GetImageProp.
		/// </summary>
		private void button_Ok_Click(object sender, EventArgs e)
		{
			this.picturePreview_Dest.SetImage(ImageMng.GetResizedImage());
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			this.LoadImage();
		}

		/// <summary>
		/// The toolbar help button and F1 open the same help topic.
		/// </summary>
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "RICALCO"));
		}

		private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "RICALCO"));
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
		/// Lays out the form: the split previews sit at the top of the area also used by
		/// panel_main, whose groups start just below the split height, and the rotation combo
		/// starts with no selection.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_BackImage));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.picturePreview_Orig = new Norrarel.Export.PicturePreview();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.picturePreview_Dest = new Norrarel.Export.PicturePreview();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.comboBox_RotationFlip = new System.Windows.Forms.ComboBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.trackBar_Opacity = new System.Windows.Forms.TrackBar();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox_TranspColorSelected = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBox_TranspColor = new System.Windows.Forms.PictureBox();
			this.checkBox_TransparentColorEnabled = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label_UnitY = new System.Windows.Forms.Label();
			this.label_UnitX = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown_SizeY = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_SizeX = new System.Windows.Forms.NumericUpDown();
			this.button_Apply = new System.Windows.Forms.Button();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.checkBox_EdgeDeetectionEnabled = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.trackBar_weight_blue = new System.Windows.Forms.TrackBar();
			this.trackBar_weight_green = new System.Windows.Forms.TrackBar();
			this.trackBar_weight_red = new System.Windows.Forms.TrackBar();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.trackBar_soglia_blue = new System.Windows.Forms.TrackBar();
			this.trackBar_soglia_green = new System.Windows.Forms.TrackBar();
			this.trackBar_soglia_red = new System.Windows.Forms.TrackBar();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.checkBox_BWEnabled = new System.Windows.Forms.CheckBox();
			this.button_Ok = new System.Windows.Forms.Button();
			this.panel_main = new System.Windows.Forms.Panel();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.label_UnitYPos = new System.Windows.Forms.Label();
			this.label_UnitXPos = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDown_OffsetY = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_OffsetX = new System.Windows.Forms.NumericUpDown();
			this.checkBox_MainEnabled = new System.Windows.Forms.CheckBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.toolStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Opacity)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_TranspColorSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_TranspColor)).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SizeY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SizeX)).BeginInit();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_weight_blue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_weight_green)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_weight_red)).BeginInit();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_soglia_blue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_soglia_green)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_soglia_red)).BeginInit();
			this.groupBox10.SuspendLayout();
			this.panel_main.SuspendLayout();
			this.groupBox11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OffsetY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OffsetX)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.toolStripButton1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(610, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// openToolStripButton
			// 
			this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
			this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.openToolStripButton.Text = "&Open";
			this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::Norrarel.Properties.Resources.Help;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "help";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.picturePreview_Orig);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 223);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Immagine originale";
			// 
			// picturePreview_Orig
			// 
			this.picturePreview_Orig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picturePreview_Orig.Location = new System.Drawing.Point(3, 16);
			this.picturePreview_Orig.Name = "picturePreview_Orig";
			this.picturePreview_Orig.Size = new System.Drawing.Size(282, 204);
			this.picturePreview_Orig.TabIndex = 4;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.picturePreview_Dest);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(288, 223);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Immagine di ricalco";
			// 
			// picturePreview_Dest
			// 
			this.picturePreview_Dest.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picturePreview_Dest.Location = new System.Drawing.Point(3, 16);
			this.picturePreview_Dest.Name = "picturePreview_Dest";
			this.picturePreview_Dest.Size = new System.Drawing.Size(282, 204);
			this.picturePreview_Dest.TabIndex = 4;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox3.Controls.Add(this.comboBox_RotationFlip);
			this.groupBox3.Location = new System.Drawing.Point(436, 378);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(141, 71);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Rotazione";
			// 
			// comboBox_RotationFlip
			// 
			this.comboBox_RotationFlip.FormattingEnabled = true;
			this.comboBox_RotationFlip.Items.AddRange(new object[] {
            "Rotation NoneFlip None",
            "Rotation None Flip X",
            "Rotation None Flip Y",
            "Rotation None Flip XY",
            "Rotation 90Flip None",
            "Rotation 90 Flip X",
            "Rotation 90 Flip Y",
            "Rotation 90 Flip XY",
            "Rotation 180 Flip None",
            "Rotation 180 Flip X",
            "Rotation 180 Flip Y",
            "Rotation 180 Flip XY",
            "Rotation 270Flip None",
            "Rotation 270 Flip X",
            "Rotation 270 Flip Y",
            "Rotation 270 Flip XY"});
			this.comboBox_RotationFlip.Location = new System.Drawing.Point(6, 20);
			this.comboBox_RotationFlip.Name = "comboBox_RotationFlip";
			this.comboBox_RotationFlip.Size = new System.Drawing.Size(121, 21);
			this.comboBox_RotationFlip.TabIndex = 0;
			this.comboBox_RotationFlip.SelectedIndexChanged += new System.EventHandler(this.comboBox_RotationFlip_SelectedIndexChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.trackBar_Opacity);
			this.groupBox4.Location = new System.Drawing.Point(436, 302);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(144, 70);
			this.groupBox4.TabIndex = 8;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Opacità";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(91, 47);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(39, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Opaco";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 47);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 13);
			this.label5.TabIndex = 1;
			this.label5.Text = "Trasparente";
			// 
			// trackBar_Opacity
			// 
			this.trackBar_Opacity.Location = new System.Drawing.Point(6, 19);
			this.trackBar_Opacity.Maximum = 100;
			this.trackBar_Opacity.Minimum = 1;
			this.trackBar_Opacity.Name = "trackBar_Opacity";
			this.trackBar_Opacity.Size = new System.Drawing.Size(130, 45);
			this.trackBar_Opacity.TabIndex = 0;
			this.trackBar_Opacity.TickFrequency = 10;
			this.trackBar_Opacity.Value = 100;
			this.trackBar_Opacity.Scroll += new System.EventHandler(this.trackBar_Opacity_Scroll);
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.Controls.Add(this.pictureBox_TranspColorSelected);
			this.groupBox5.Controls.Add(this.label3);
			this.groupBox5.Controls.Add(this.pictureBox_TranspColor);
			this.groupBox5.Controls.Add(this.checkBox_TransparentColorEnabled);
			this.groupBox5.Location = new System.Drawing.Point(294, 226);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(136, 106);
			this.groupBox5.TabIndex = 9;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Trasparenza";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(34, 78);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Selected Color";
			// 
			// pictureBox_TranspColorSelected
			// 
			this.pictureBox_TranspColorSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_TranspColorSelected.Location = new System.Drawing.Point(6, 71);
			this.pictureBox_TranspColorSelected.Name = "pictureBox_TranspColorSelected";
			this.pictureBox_TranspColorSelected.Size = new System.Drawing.Size(22, 24);
			this.pictureBox_TranspColorSelected.TabIndex = 3;
			this.pictureBox_TranspColorSelected.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(34, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Hover Color";
			// 
			// pictureBox_TranspColor
			// 
			this.pictureBox_TranspColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_TranspColor.Location = new System.Drawing.Point(6, 45);
			this.pictureBox_TranspColor.Name = "pictureBox_TranspColor";
			this.pictureBox_TranspColor.Size = new System.Drawing.Size(22, 24);
			this.pictureBox_TranspColor.TabIndex = 1;
			this.pictureBox_TranspColor.TabStop = false;
			// 
			// checkBox_TransparentColorEnabled
			// 
			this.checkBox_TransparentColorEnabled.AutoSize = true;
			this.checkBox_TransparentColorEnabled.Location = new System.Drawing.Point(6, 19);
			this.checkBox_TransparentColorEnabled.Name = "checkBox_TransparentColorEnabled";
			this.checkBox_TransparentColorEnabled.Size = new System.Drawing.Size(63, 17);
			this.checkBox_TransparentColorEnabled.TabIndex = 0;
			this.checkBox_TransparentColorEnabled.Text = "Abilitato";
			this.checkBox_TransparentColorEnabled.UseVisualStyleBackColor = true;
			this.checkBox_TransparentColorEnabled.CheckedChanged += new System.EventHandler(this.checkBox_TransparentColorEnabled_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox6.Controls.Add(this.label_UnitY);
			this.groupBox6.Controls.Add(this.label_UnitX);
			this.groupBox6.Controls.Add(this.label2);
			this.groupBox6.Controls.Add(this.label1);
			this.groupBox6.Controls.Add(this.numericUpDown_SizeY);
			this.groupBox6.Controls.Add(this.numericUpDown_SizeX);
			this.groupBox6.Location = new System.Drawing.Point(0, 226);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(141, 106);
			this.groupBox6.TabIndex = 10;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Dimensioni";
			// 
			// label_UnitY
			// 
			this.label_UnitY.AutoSize = true;
			this.label_UnitY.Location = new System.Drawing.Point(95, 68);
			this.label_UnitY.Name = "label_UnitY";
			this.label_UnitY.Size = new System.Drawing.Size(13, 13);
			this.label_UnitY.TabIndex = 5;
			this.label_UnitY.Text = "0";
			// 
			// label_UnitX
			// 
			this.label_UnitX.AutoSize = true;
			this.label_UnitX.Location = new System.Drawing.Point(96, 30);
			this.label_UnitX.Name = "label_UnitX";
			this.label_UnitX.Size = new System.Drawing.Size(13, 13);
			this.label_UnitX.TabIndex = 4;
			this.label_UnitX.Text = "0";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(82, 68);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(15, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "H";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(81, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(18, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "W";
			// 
			// numericUpDown_SizeY
			// 
			this.numericUpDown_SizeY.Location = new System.Drawing.Point(6, 64);
			this.numericUpDown_SizeY.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numericUpDown_SizeY.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDown_SizeY.Name = "numericUpDown_SizeY";
			this.numericUpDown_SizeY.Size = new System.Drawing.Size(75, 20);
			this.numericUpDown_SizeY.TabIndex = 1;
			this.numericUpDown_SizeY.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDown_SizeY.ValueChanged += new System.EventHandler(this.numericUpDown_SizeY_ValueChanged);
			// 
			// numericUpDown_SizeX
			// 
			this.numericUpDown_SizeX.Location = new System.Drawing.Point(7, 28);
			this.numericUpDown_SizeX.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numericUpDown_SizeX.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDown_SizeX.Name = "numericUpDown_SizeX";
			this.numericUpDown_SizeX.Size = new System.Drawing.Size(74, 20);
			this.numericUpDown_SizeX.TabIndex = 0;
			this.numericUpDown_SizeX.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDown_SizeX.ValueChanged += new System.EventHandler(this.numericUpDown_SizeX_ValueChanged);
			// 
			// button_Apply
			// 
			this.button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Apply.Location = new System.Drawing.Point(461, 473);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size(102, 23);
			this.button_Apply.TabIndex = 0;
			this.button_Apply.Text = "Crea anteprima";
			this.button_Apply.UseVisualStyleBackColor = true;
			this.button_Apply.Click += new System.EventHandler(this.button1_Click);
			// 
			// groupBox7
			// 
			this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox7.Controls.Add(this.checkBox_EdgeDeetectionEnabled);
			this.groupBox7.Location = new System.Drawing.Point(436, 226);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(144, 70);
			this.groupBox7.TabIndex = 11;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Riconoscimento contorni";
			// 
			// checkBox_EdgeDeetectionEnabled
			// 
			this.checkBox_EdgeDeetectionEnabled.AutoSize = true;
			this.checkBox_EdgeDeetectionEnabled.Location = new System.Drawing.Point(6, 23);
			this.checkBox_EdgeDeetectionEnabled.Name = "checkBox_EdgeDeetectionEnabled";
			this.checkBox_EdgeDeetectionEnabled.Size = new System.Drawing.Size(63, 17);
			this.checkBox_EdgeDeetectionEnabled.TabIndex = 0;
			this.checkBox_EdgeDeetectionEnabled.Text = "Abilitato";
			this.checkBox_EdgeDeetectionEnabled.UseVisualStyleBackColor = true;
			this.checkBox_EdgeDeetectionEnabled.CheckedChanged += new System.EventHandler(this.checkBox_EdgeDeetectionEnabled_CheckedChanged);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.trackBar_weight_blue);
			this.groupBox8.Controls.Add(this.trackBar_weight_green);
			this.groupBox8.Controls.Add(this.trackBar_weight_red);
			this.groupBox8.Location = new System.Drawing.Point(235, 47);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(189, 147);
			this.groupBox8.TabIndex = 13;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Peso";
			// 
			// trackBar_weight_blue
			// 
			this.trackBar_weight_blue.BackColor = System.Drawing.Color.Blue;
			this.trackBar_weight_blue.Location = new System.Drawing.Point(9, 97);
			this.trackBar_weight_blue.Maximum = 100;
			this.trackBar_weight_blue.Name = "trackBar_weight_blue";
			this.trackBar_weight_blue.Size = new System.Drawing.Size(174, 45);
			this.trackBar_weight_blue.TabIndex = 4;
			this.trackBar_weight_blue.TickFrequency = 10;
			this.trackBar_weight_blue.Value = 10;
			this.trackBar_weight_blue.Scroll += new System.EventHandler(this.trackBar_weight_blue_Scroll);
			// 
			// trackBar_weight_green
			// 
			this.trackBar_weight_green.BackColor = System.Drawing.Color.Green;
			this.trackBar_weight_green.Location = new System.Drawing.Point(9, 57);
			this.trackBar_weight_green.Maximum = 100;
			this.trackBar_weight_green.Name = "trackBar_weight_green";
			this.trackBar_weight_green.Size = new System.Drawing.Size(174, 45);
			this.trackBar_weight_green.TabIndex = 3;
			this.trackBar_weight_green.TickFrequency = 10;
			this.trackBar_weight_green.Value = 10;
			this.trackBar_weight_green.Scroll += new System.EventHandler(this.trackBar_weight_green_Scroll);
			// 
			// trackBar_weight_red
			// 
			this.trackBar_weight_red.BackColor = System.Drawing.Color.Red;
			this.trackBar_weight_red.Location = new System.Drawing.Point(9, 19);
			this.trackBar_weight_red.Maximum = 100;
			this.trackBar_weight_red.Name = "trackBar_weight_red";
			this.trackBar_weight_red.Size = new System.Drawing.Size(174, 45);
			this.trackBar_weight_red.TabIndex = 2;
			this.trackBar_weight_red.TickFrequency = 10;
			this.trackBar_weight_red.Value = 10;
			this.trackBar_weight_red.Scroll += new System.EventHandler(this.trackBar_weight_red_Scroll);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.trackBar_soglia_blue);
			this.groupBox9.Controls.Add(this.trackBar_soglia_green);
			this.groupBox9.Controls.Add(this.trackBar_soglia_red);
			this.groupBox9.Location = new System.Drawing.Point(16, 47);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(212, 147);
			this.groupBox9.TabIndex = 12;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Soglia";
			// 
			// trackBar_soglia_blue
			// 
			this.trackBar_soglia_blue.BackColor = System.Drawing.Color.Blue;
			this.trackBar_soglia_blue.Location = new System.Drawing.Point(9, 97);
			this.trackBar_soglia_blue.Maximum = 255;
			this.trackBar_soglia_blue.Name = "trackBar_soglia_blue";
			this.trackBar_soglia_blue.Size = new System.Drawing.Size(197, 45);
			this.trackBar_soglia_blue.TabIndex = 4;
			this.trackBar_soglia_blue.TickFrequency = 24;
			this.trackBar_soglia_blue.Scroll += new System.EventHandler(this.trackBar_soglia_blue_Scroll);
			// 
			// trackBar_soglia_green
			// 
			this.trackBar_soglia_green.BackColor = System.Drawing.Color.Green;
			this.trackBar_soglia_green.Location = new System.Drawing.Point(9, 57);
			this.trackBar_soglia_green.Maximum = 255;
			this.trackBar_soglia_green.Name = "trackBar_soglia_green";
			this.trackBar_soglia_green.Size = new System.Drawing.Size(197, 45);
			this.trackBar_soglia_green.TabIndex = 3;
			this.trackBar_soglia_green.TickFrequency = 24;
			this.trackBar_soglia_green.Scroll += new System.EventHandler(this.trackBar_soglia_green_Scroll);
			// 
			// trackBar_soglia_red
			// 
			this.trackBar_soglia_red.BackColor = System.Drawing.Color.Red;
			this.trackBar_soglia_red.Location = new System.Drawing.Point(9, 19);
			this.trackBar_soglia_red.Maximum = 255;
			this.trackBar_soglia_red.Name = "trackBar_soglia_red";
			this.trackBar_soglia_red.Size = new System.Drawing.Size(197, 45);
			this.trackBar_soglia_red.TabIndex = 2;
			this.trackBar_soglia_red.TickFrequency = 24;
			this.trackBar_soglia_red.Scroll += new System.EventHandler(this.trackBar_soglia_red_Scroll);
			// 
			// groupBox10
			// 
			this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox10.Controls.Add(this.checkBox_BWEnabled);
			this.groupBox10.Controls.Add(this.groupBox9);
			this.groupBox10.Controls.Add(this.groupBox8);
			this.groupBox10.Location = new System.Drawing.Point(0, 338);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(430, 200);
			this.groupBox10.TabIndex = 14;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Trasformazione Bianco e Nero";
			// 
			// checkBox_BWEnabled
			// 
			this.checkBox_BWEnabled.AutoSize = true;
			this.checkBox_BWEnabled.Location = new System.Drawing.Point(16, 24);
			this.checkBox_BWEnabled.Name = "checkBox_BWEnabled";
			this.checkBox_BWEnabled.Size = new System.Drawing.Size(61, 17);
			this.checkBox_BWEnabled.TabIndex = 14;
			this.checkBox_BWEnabled.Text = "Abiltato";
			this.checkBox_BWEnabled.UseVisualStyleBackColor = true;
			this.checkBox_BWEnabled.CheckedChanged += new System.EventHandler(this.checkBox_BWEnabled_CheckedChanged);
			// 
			// button_Ok
			// 
			this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Ok.Location = new System.Drawing.Point(514, 611);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(77, 23);
			this.button_Ok.TabIndex = 15;
			this.button_Ok.Text = "Ok";
			this.button_Ok.UseVisualStyleBackColor = true;
			this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
			// 
			// panel_main
			// 
			this.panel_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel_main.Controls.Add(this.groupBox11);
			this.panel_main.Controls.Add(this.groupBox10);
			this.panel_main.Controls.Add(this.groupBox7);
			this.panel_main.Controls.Add(this.groupBox4);
			this.panel_main.Controls.Add(this.button_Apply);
			this.panel_main.Controls.Add(this.groupBox5);
			this.panel_main.Controls.Add(this.groupBox3);
			this.panel_main.Controls.Add(this.groupBox6);
			this.panel_main.Location = new System.Drawing.Point(8, 67);
			this.panel_main.Name = "panel_main";
			this.panel_main.Size = new System.Drawing.Size(583, 538);
			this.panel_main.TabIndex = 16;
			// 
			// groupBox11
			// 
			this.groupBox11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox11.Controls.Add(this.label_UnitYPos);
			this.groupBox11.Controls.Add(this.label_UnitXPos);
			this.groupBox11.Controls.Add(this.label9);
			this.groupBox11.Controls.Add(this.label10);
			this.groupBox11.Controls.Add(this.numericUpDown_OffsetY);
			this.groupBox11.Controls.Add(this.numericUpDown_OffsetX);
			this.groupBox11.Location = new System.Drawing.Point(147, 226);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(141, 106);
			this.groupBox11.TabIndex = 15;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Posizione";
			// 
			// label_UnitYPos
			// 
			this.label_UnitYPos.AutoSize = true;
			this.label_UnitYPos.Location = new System.Drawing.Point(97, 68);
			this.label_UnitYPos.Name = "label_UnitYPos";
			this.label_UnitYPos.Size = new System.Drawing.Size(13, 13);
			this.label_UnitYPos.TabIndex = 5;
			this.label_UnitYPos.Text = "0";
			// 
			// label_UnitXPos
			// 
			this.label_UnitXPos.AutoSize = true;
			this.label_UnitXPos.Location = new System.Drawing.Point(97, 30);
			this.label_UnitXPos.Name = "label_UnitXPos";
			this.label_UnitXPos.Size = new System.Drawing.Size(13, 13);
			this.label_UnitXPos.TabIndex = 4;
			this.label_UnitXPos.Text = "0";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(83, 68);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(15, 13);
			this.label9.TabIndex = 3;
			this.label9.Text = "H";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(82, 30);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(18, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "W";
			// 
			// numericUpDown_OffsetY
			// 
			this.numericUpDown_OffsetY.Location = new System.Drawing.Point(6, 64);
			this.numericUpDown_OffsetY.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numericUpDown_OffsetY.Name = "numericUpDown_OffsetY";
			this.numericUpDown_OffsetY.Size = new System.Drawing.Size(75, 20);
			this.numericUpDown_OffsetY.TabIndex = 1;
			this.numericUpDown_OffsetY.ValueChanged += new System.EventHandler(this.numericUpDown_OffsetY_ValueChanged);
			// 
			// numericUpDown_OffsetX
			// 
			this.numericUpDown_OffsetX.Location = new System.Drawing.Point(7, 28);
			this.numericUpDown_OffsetX.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numericUpDown_OffsetX.Name = "numericUpDown_OffsetX";
			this.numericUpDown_OffsetX.Size = new System.Drawing.Size(74, 20);
			this.numericUpDown_OffsetX.TabIndex = 0;
			this.numericUpDown_OffsetX.ValueChanged += new System.EventHandler(this.numericUpDown_OffsetX_ValueChanged);
			// 
			// checkBox_MainEnabled
			// 
			this.checkBox_MainEnabled.AutoSize = true;
			this.checkBox_MainEnabled.Location = new System.Drawing.Point(8, 42);
			this.checkBox_MainEnabled.Name = "checkBox_MainEnabled";
			this.checkBox_MainEnabled.Size = new System.Drawing.Size(63, 17);
			this.checkBox_MainEnabled.TabIndex = 17;
			this.checkBox_MainEnabled.Text = "Abilitato";
			this.checkBox_MainEnabled.UseVisualStyleBackColor = true;
			this.checkBox_MainEnabled.CheckedChanged += new System.EventHandler(this.checkBox_MainEnabled_CheckedChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(8, 67);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
			this.splitContainer1.Size = new System.Drawing.Size(580, 223);
			this.splitContainer1.SplitterDistance = 288;
			this.splitContainer1.TabIndex = 15;
			// 
			// Form_BackImage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(610, 642);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.checkBox_MainEnabled);
			this.Controls.Add(this.button_Ok);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.panel_main);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(618, 668);
			this.Name = "Form_BackImage";
			this.Text = "Immagine di ricalco";
			this.Load += new System.EventHandler(this.Form_BackImage_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Opacity)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_TranspColorSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_TranspColor)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SizeY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SizeX)).EndInit();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_weight_blue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_weight_green)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_weight_red)).EndInit();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_soglia_blue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_soglia_green)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_soglia_red)).EndInit();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.panel_main.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OffsetY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OffsetX)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
