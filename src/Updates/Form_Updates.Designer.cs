namespace Norrarel.Updates
{
    partial class Form_Updates
    {
        private System.Windows.Forms.ListView listView_Activity;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.ComponentModel.BackgroundWorker backgroundWorker_Services;
        private System.Windows.Forms.ProgressBar progressBar_retry;
        private System.Windows.Forms.ImageList imageList_LVI;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Stop;

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (Form_Updates));
            this.listView_Activity = new System.Windows.Forms.ListView ();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader ();
            this.imageList_LVI = new System.Windows.Forms.ImageList (this.components);
            this.backgroundWorker_Services = new System.ComponentModel.BackgroundWorker ();
            this.progressBar_retry = new System.Windows.Forms.ProgressBar ();
            this.button_Start = new System.Windows.Forms.Button ();
            this.button_Stop = new System.Windows.Forms.Button ();
            this.SuspendLayout ();
            // 
            // listView_Activity
            // 
            this.listView_Activity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Activity.Columns.AddRange (new System.Windows.Forms.ColumnHeader [] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listView_Activity.FullRowSelect = true;
            this.listView_Activity.GridLines = true;
            this.listView_Activity.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Activity.LargeImageList = this.imageList_LVI;
            this.listView_Activity.Location = new System.Drawing.Point (12, 12);
            this.listView_Activity.MultiSelect = false;
            this.listView_Activity.Name = "listView_Activity";
            this.listView_Activity.Size = new System.Drawing.Size (431, 286);
            this.listView_Activity.SmallImageList = this.imageList_LVI;
            this.listView_Activity.TabIndex = 0;
            this.listView_Activity.UseCompatibleStateImageBehavior = false;
            this.listView_Activity.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Stato";
            this.columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Data";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Messaggio";
            this.columnHeader3.Width = 300;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Aggiornamento";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Download Url";
            this.columnHeader5.Width = 200;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Download Page";
            this.columnHeader6.Width = 200;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Tempo controllo";
            // 
            // imageList_LVI
            // 
            this.imageList_LVI.Images.AddRange (new System.Drawing.Image [] { new System.Drawing.Bitmap (16, 16), new System.Drawing.Bitmap (16, 16), new System.Drawing.Bitmap (16, 16) });
            this.imageList_LVI.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_LVI.Images.SetKeyName (0, "ico_info.ico");
            this.imageList_LVI.Images.SetKeyName (1, "!3.ico");
            this.imageList_LVI.Images.SetKeyName (2, "Stop2.ico");
            // 
            // backgroundWorker_Services
            // 
            this.backgroundWorker_Services.WorkerReportsProgress = true;
            this.backgroundWorker_Services.WorkerSupportsCancellation = true;
            // 
            // progressBar_retry
            // 
            this.progressBar_retry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_retry.ForeColor = System.Drawing.Color.Lime;
            this.progressBar_retry.Location = new System.Drawing.Point (12, 304);
            this.progressBar_retry.MarqueeAnimationSpeed = 50;
            this.progressBar_retry.Name = "progressBar_retry";
            this.progressBar_retry.Size = new System.Drawing.Size (431, 15);
            this.progressBar_retry.TabIndex = 1;
            // 
            // button_Start
            // 
            this.button_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Start.Location = new System.Drawing.Point (449, 35);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size (75, 23);
            this.button_Start.TabIndex = 2;
            this.button_Start.Text = "Controlla";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler (this.button_Start_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Stop.Location = new System.Drawing.Point (449, 64);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size (75, 23);
            this.button_Stop.TabIndex = 3;
            this.button_Stop.Text = "Ferma";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler (this.button_Stop_Click);
            // 
            // Form_Updates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size (536, 331);
            this.Controls.Add (this.button_Stop);
            this.Controls.Add (this.button_Start);
            this.Controls.Add (this.progressBar_retry);
            this.Controls.Add (this.listView_Activity);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.Name = "Form_Updates";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Controllo aggiornamenti";
            this.Load += new System.EventHandler (this.Form_Updates_Load);
            this.ResumeLayout (false);
        }
    }
}
