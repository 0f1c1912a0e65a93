namespace Norrarel
{
    partial class Window
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Window));
            this.pictureBox_TopLeft = new System.Windows.Forms.PictureBox();
            this.pictureBox_Down = new System.Windows.Forms.PictureBox();
            this.pictureBox_Left = new System.Windows.Forms.PictureBox();
            this.pictureBox_Right = new System.Windows.Forms.PictureBox();
            this.pictureBox_Square = new System.Windows.Forms.PictureBox();
            this.pictureBox_Close = new System.Windows.Forms.PictureBox();
            this.pictureBox_Maximize = new System.Windows.Forms.PictureBox();
            this.pictureBox_minimize = new System.Windows.Forms.PictureBox();
            this.workPanel1 = new Norrarel.WorkPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_TopLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Down)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Square)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Maximize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_minimize)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_TopLeft
            // 
            this.pictureBox_TopLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_TopLeft.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pictureBox_TopLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_TopLeft.BackgroundImage")));
            this.pictureBox_TopLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_TopLeft.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.pictureBox_TopLeft.Location = new System.Drawing.Point(-1, -1);
            this.pictureBox_TopLeft.Name = "pictureBox_TopLeft";
            this.pictureBox_TopLeft.Size = new System.Drawing.Size(362, 14);
            this.pictureBox_TopLeft.TabIndex = 0;
            this.pictureBox_TopLeft.TabStop = false;
            // 
            // pictureBox_Down
            // 
            this.pictureBox_Down.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Down.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pictureBox_Down.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_Down.BackgroundImage")));
            this.pictureBox_Down.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_Down.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.pictureBox_Down.Location = new System.Drawing.Point(-1, 242);
            this.pictureBox_Down.Name = "pictureBox_Down";
            this.pictureBox_Down.Size = new System.Drawing.Size(362, 7);
            this.pictureBox_Down.TabIndex = 1;
            this.pictureBox_Down.TabStop = false;
            // 
            // pictureBox_Left
            // 
            this.pictureBox_Left.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox_Left.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pictureBox_Left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_Left.BackgroundImage")));
            this.pictureBox_Left.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.pictureBox_Left.Location = new System.Drawing.Point(-1, 12);
            this.pictureBox_Left.Name = "pictureBox_Left";
            this.pictureBox_Left.Size = new System.Drawing.Size(5, 234);
            this.pictureBox_Left.TabIndex = 3;
            this.pictureBox_Left.TabStop = false;
            // 
            // pictureBox_Right
            // 
            this.pictureBox_Right.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Right.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pictureBox_Right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_Right.BackgroundImage")));
            this.pictureBox_Right.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.pictureBox_Right.Location = new System.Drawing.Point(356, 12);
            this.pictureBox_Right.Name = "pictureBox_Right";
            this.pictureBox_Right.Size = new System.Drawing.Size(5, 228);
            this.pictureBox_Right.TabIndex = 4;
            this.pictureBox_Right.TabStop = false;
            // 
            // pictureBox_Square
            // 
            this.pictureBox_Square.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Square.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_Square.BackgroundImage")));
            this.pictureBox_Square.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_Square.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.pictureBox_Square.Location = new System.Drawing.Point(351, 240);
            this.pictureBox_Square.Name = "pictureBox_Square";
            this.pictureBox_Square.Size = new System.Drawing.Size(10, 10);
            this.pictureBox_Square.TabIndex = 5;
            this.pictureBox_Square.TabStop = false;
            // 
            // pictureBox_Close
            // 
            this.pictureBox_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_Close.BackgroundImage")));
            this.pictureBox_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox_Close.Location = new System.Drawing.Point(342, -1);
            this.pictureBox_Close.Name = "pictureBox_Close";
            this.pictureBox_Close.Size = new System.Drawing.Size(15, 14);
            this.pictureBox_Close.TabIndex = 6;
            this.pictureBox_Close.TabStop = false;
            this.pictureBox_Close.Click += new System.EventHandler(this.pictureBox_Close_Click);
            // 
            // pictureBox_Maximize
            // 
            this.pictureBox_Maximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Maximize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_Maximize.BackgroundImage")));
            this.pictureBox_Maximize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox_Maximize.Location = new System.Drawing.Point(325, -1);
            this.pictureBox_Maximize.Name = "pictureBox_Maximize";
            this.pictureBox_Maximize.Size = new System.Drawing.Size(15, 14);
            this.pictureBox_Maximize.TabIndex = 7;
            this.pictureBox_Maximize.TabStop = false;
            this.pictureBox_Maximize.Click += new System.EventHandler(this.pictureBox_Maximize_Click);
            // 
            // pictureBox_minimize
            // 
            this.pictureBox_minimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_minimize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_minimize.BackgroundImage")));
            this.pictureBox_minimize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox_minimize.Location = new System.Drawing.Point(308, -1);
            this.pictureBox_minimize.Name = "pictureBox_minimize";
            this.pictureBox_minimize.Size = new System.Drawing.Size(15, 14);
            this.pictureBox_minimize.TabIndex = 8;
            this.pictureBox_minimize.TabStop = false;
            this.pictureBox_minimize.Click += new System.EventHandler(this.pictureBox_minimize_Click);
            // 
            // workPanel1
            // 
            this.workPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.workPanel1.BackColor = System.Drawing.SystemColors.Info;
            this.workPanel1.Location = new System.Drawing.Point(4, 16);
            this.workPanel1.Name = "workPanel1";
            this.workPanel1.Size = new System.Drawing.Size(350, 228);
            this.workPanel1.TabIndex = 9;
            // 
            // Window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.workPanel1);
            this.Controls.Add(this.pictureBox_minimize);
            this.Controls.Add(this.pictureBox_Maximize);
            this.Controls.Add(this.pictureBox_Close);
            this.Controls.Add(this.pictureBox_Square);
            this.Controls.Add(this.pictureBox_Right);
            this.Controls.Add(this.pictureBox_TopLeft);
            this.Controls.Add(this.pictureBox_Down);
            this.Controls.Add(this.pictureBox_Left);
            this.DoubleBuffered = true;
            this.Name = "Window";
            this.Size = new System.Drawing.Size(360, 249);
            this.Load += new System.EventHandler(this.Window_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_TopLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Down)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Square)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Maximize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_minimize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox_TopLeft;
        private System.Windows.Forms.PictureBox pictureBox_Down;
        private System.Windows.Forms.PictureBox pictureBox_Left;
        private System.Windows.Forms.PictureBox pictureBox_Right;
        private System.Windows.Forms.PictureBox pictureBox_Square;
        private System.Windows.Forms.PictureBox pictureBox_Close;
        private System.Windows.Forms.PictureBox pictureBox_Maximize;
        private System.Windows.Forms.PictureBox pictureBox_minimize;
        /// <summary>
        /// The panel holding the contents of the window
        /// </summary>
        public WorkPanel workPanel1;
    }
}
