namespace Norrarel.Export
{
    partial class AutosizePicture
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox_Prev;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox_Prev = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Prev)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Prev
            // 
            this.pictureBox_Prev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_Prev.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_Prev.Name = "pictureBox_Prev";
            this.pictureBox_Prev.Size = new System.Drawing.Size(231, 217);
            this.pictureBox_Prev.TabIndex = 0;
            this.pictureBox_Prev.TabStop = false;
            // 
            // AutosizePicture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pictureBox_Prev);
            this.Name = "PicturePreview";
            this.Size = new System.Drawing.Size(231, 217);
            this.Load += new System.EventHandler(this.PicturePreview_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Prev)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
