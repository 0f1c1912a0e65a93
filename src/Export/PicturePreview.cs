/*
 * Previews an image in one of three modes chosen by radio buttons: Normal shows it at actual size
 * inside the scrolling autosizePicture1, while Zoom and Centre show it in pictureBox_Zoom with the
 * matching SizeMode. Both picture controls sit in the same rectangle, and visibility decides which
 * one is shown. Mouse move and mouse down events from both are forwarded through two public
 * delegate fields, so a caller sees a single source whatever the mode.
 */
namespace Norrarel.Export
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class PicturePreview : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Plain delegate fields, not events, so a caller may assign or replace them; when null,
        /// nothing is forwarded. PictureMouseClick fires on MouseDown, not on a completed click.
        /// </summary>
        public System.Windows.Forms.MouseEventHandler PictureMouseClick;
        public System.Windows.Forms.MouseEventHandler PictureMouseMove;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RadioButton radioButton_Normal;

        private System.Windows.Forms.RadioButton radioButton_Zoom;

        private System.Windows.Forms.RadioButton radioButton_Center;

        private System.Windows.Forms.PictureBox pictureBox_Zoom;

        public AutosizePicture autosizePicture1;

        public PicturePreview()
            : base()
        {
            InitializeComponent();
            this.autosizePicture1.PictureMouseMove += new MouseEventHandler(this.autosizePicture1_MouseMove);
            this.autosizePicture1.PictureMouseClick += new MouseEventHandler(this.autosizePicture1_MouseDown);

            this.pictureBox_Zoom.MouseMove += new MouseEventHandler(this.autosizePicture1_MouseMove);
            this.pictureBox_Zoom.MouseDown += new MouseEventHandler(this.autosizePicture1_MouseDown);

        }

        private void autosizePicture1_MouseDown(object sender, MouseEventArgs e)
        {
            if (PictureMouseClick != null)
                PictureMouseClick(sender, e);
        }

        private void autosizePicture1_MouseMove(object sender, MouseEventArgs e)
        {
            if (PictureMouseMove != null)
                PictureMouseMove(sender, e);
        }

        public void SetImage(System.Drawing.Image img)
        {
            this.autosizePicture1.SetImage(img);
            this.pictureBox_Zoom.Image = img;
            // Reapplies the Normal layout with the new image, but only while Normal is checked;
            // the other modes already show it through pictureBox_Zoom.
            radioButton_Normal_CheckedChanged(null, null);
        }

        private void radioButton_Normal_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButton_Normal.Checked)
            {
                this.autosizePicture1.Visible = true;
                this.pictureBox_Zoom.Visible = false;
                if (this.autosizePicture1.GetImage() != null)
                {
                    this.autosizePicture1.AutoScroll = true;
                    // Fits the scrolling control above the radio buttons. Example: a 361x337
                    // control with 17-high buttons gives 358x310.
                    this.autosizePicture1.Size = new System.Drawing.Size(this.Width - 3, this.Height - this.radioButton_Center.Height - 10);
                    // Making the minimum scroll area equal the image size lets the scroll bars
                    // reach every pixel at actual size.
                    this.autosizePicture1.AutoScrollMinSize = this.autosizePicture1.GetImage().Size;
                }

                this.autosizePicture1.SetPictureSizeMode(System.Windows.Forms.PictureBoxSizeMode.Normal);
            }
        }

        private void radioButton_Zoom_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButton_Zoom.Checked)
            {
                this.autosizePicture1.Visible = false;
                this.pictureBox_Zoom.Visible = true;

                this.pictureBox_Zoom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            }
        }


        private void radioButton_Center_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButton_Center.Checked)
            {
                this.autosizePicture1.Visible = false;
                this.pictureBox_Zoom.Visible = true;

                this.pictureBox_Zoom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.radioButton_Normal = new System.Windows.Forms.RadioButton();
            this.radioButton_Zoom = new System.Windows.Forms.RadioButton();
            this.radioButton_Center = new System.Windows.Forms.RadioButton();
            this.autosizePicture1 = new Norrarel.Export.AutosizePicture();
            this.pictureBox_Zoom = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Zoom)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButton_Normal
            // 
            this.radioButton_Normal.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.radioButton_Normal.AutoSize = true;
            this.radioButton_Normal.Checked = true;
            this.radioButton_Normal.Location = new System.Drawing.Point(3, 317);
            this.radioButton_Normal.Name = "radioButton_Normal";
            this.radioButton_Normal.Size = new System.Drawing.Size(64, 17);
            this.radioButton_Normal.TabIndex = 1;
            this.radioButton_Normal.TabStop = true;
            this.radioButton_Normal.Text = "Normale";
            this.radioButton_Normal.UseVisualStyleBackColor = true;
            this.radioButton_Normal.CheckedChanged += new System.EventHandler(this.radioButton_Normal_CheckedChanged);
            // 
            // radioButton_Zoom
            // 
            this.radioButton_Zoom.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.radioButton_Zoom.AutoSize = true;
            this.radioButton_Zoom.Location = new System.Drawing.Point(83, 317);
            this.radioButton_Zoom.Name = "radioButton_Zoom";
            this.radioButton_Zoom.Size = new System.Drawing.Size(52, 17);
            this.radioButton_Zoom.TabIndex = 2;
            this.radioButton_Zoom.Text = "Zoom";
            this.radioButton_Zoom.UseVisualStyleBackColor = true;
            this.radioButton_Zoom.CheckedChanged += new System.EventHandler(this.radioButton_Zoom_CheckedChanged);
            // 
            // radioButton_Center
            // 
            this.radioButton_Center.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.radioButton_Center.AutoSize = true;
            this.radioButton_Center.Location = new System.Drawing.Point(151, 317);
            this.radioButton_Center.Name = "radioButton_Center";
            this.radioButton_Center.Size = new System.Drawing.Size(65, 17);
            this.radioButton_Center.TabIndex = 3;
            this.radioButton_Center.Text = "Centrato";
            this.radioButton_Center.UseVisualStyleBackColor = true;
            this.radioButton_Center.CheckedChanged += new System.EventHandler(this.radioButton_Center_CheckedChanged);
            // 
            // autosizePicture1
            // 
            this.autosizePicture1.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.autosizePicture1.AutoScroll = true;
            this.autosizePicture1.Location = new System.Drawing.Point(3, 3);
            this.autosizePicture1.Name = "autosizePicture1";
            this.autosizePicture1.Size = new System.Drawing.Size(355, 308);
            this.autosizePicture1.TabIndex = 0;
            // 
            // pictureBox_Zoom
            // 
            this.pictureBox_Zoom.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pictureBox_Zoom.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_Zoom.Name = "pictureBox_Zoom";
            this.pictureBox_Zoom.Size = new System.Drawing.Size(355, 308);
            this.pictureBox_Zoom.TabIndex = 4;
            this.pictureBox_Zoom.TabStop = false;
            // 
            // PicturePreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButton_Center);
            this.Controls.Add(this.radioButton_Zoom);
            this.Controls.Add(this.radioButton_Normal);
            this.Controls.Add(this.autosizePicture1);
            this.Controls.Add(this.pictureBox_Zoom);
            this.Name = "PicturePreview";
            this.Size = new System.Drawing.Size(361, 337);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Zoom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
