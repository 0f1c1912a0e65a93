namespace Norrarel.Guide
{
    partial class UGuide
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Contents;
        private System.Windows.Forms.TabPage tabPage_Search;
        private System.Windows.Forms.TreeView treeView_Contents;
        private System.Windows.Forms.ImageList imageList_Contents;
        private System.Windows.Forms.TextBox textBox_Phrase;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.ListView listView_Results;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.TextBox textBox_Page;
        private System.ComponentModel.BackgroundWorker backgroundWorker_Search;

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
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Contents = new System.Windows.Forms.TabPage();
            this.tabPage_Search = new System.Windows.Forms.TabPage();
            this.treeView_Contents = new System.Windows.Forms.TreeView();
            this.imageList_Contents = new System.Windows.Forms.ImageList(this.components);
            this.textBox_Phrase = new System.Windows.Forms.TextBox();
            this.button_Search = new System.Windows.Forms.Button();
            this.listView_Results = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.textBox_Page = new System.Windows.Forms.TextBox();
            this.backgroundWorker_Search = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_Contents.SuspendLayout();
            this.tabPage_Search.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.textBox_Page);
            this.splitContainer1.Size = new System.Drawing.Size(792, 574);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Contents);
            this.tabControl1.Controls.Add(this.tabPage_Search);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Contents
            // 
            this.tabPage_Contents.Controls.Add(this.treeView_Contents);
            this.tabPage_Contents.Name = "tabPage_Contents";
            this.tabPage_Contents.Text = "Sommario";
            this.tabPage_Contents.UseVisualStyleBackColor = true;
            // 
            // treeView_Contents
            // 
            this.treeView_Contents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_Contents.HideSelection = false;
            this.treeView_Contents.ImageList = this.imageList_Contents;
            this.treeView_Contents.Name = "treeView_Contents";
            this.treeView_Contents.ShowNodeToolTips = true;
            this.treeView_Contents.TabIndex = 0;
            this.treeView_Contents.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Contents_AfterSelect);
            // 
            // imageList_Contents
            // 
            this.imageList_Contents.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList_Contents.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // tabPage_Search
            // 
            this.tabPage_Search.Controls.Add(this.listView_Results);
            this.tabPage_Search.Controls.Add(this.button_Search);
            this.tabPage_Search.Controls.Add(this.textBox_Phrase);
            this.tabPage_Search.Name = "tabPage_Search";
            this.tabPage_Search.Text = "Cerca";
            this.tabPage_Search.UseVisualStyleBackColor = true;
            // 
            // textBox_Phrase
            // 
            this.textBox_Phrase.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox_Phrase.Name = "textBox_Phrase";
            this.textBox_Phrase.TabIndex = 0;
            // 
            // button_Search
            // 
            this.button_Search.Dock = System.Windows.Forms.DockStyle.Top;
            this.button_Search.Name = "button_Search";
            this.button_Search.TabIndex = 1;
            this.button_Search.Text = "Cerca";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // listView_Results
            // 
            this.listView_Results.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView_Results.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Results.FullRowSelect = true;
            this.listView_Results.MultiSelect = false;
            this.listView_Results.Name = "listView_Results";
            this.listView_Results.TabIndex = 2;
            this.listView_Results.UseCompatibleStateImageBehavior = false;
            this.listView_Results.View = System.Windows.Forms.View.Details;
            this.listView_Results.ItemActivate += new System.EventHandler(this.listView_Results_ItemActivate);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Titolo";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Occorrenze";
            this.columnHeader2.Width = 40;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Testo";
            this.columnHeader3.Width = 200;
            // 
            // textBox_Page
            // 
            this.textBox_Page.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Page.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Page.HideSelection = false;
            this.textBox_Page.Multiline = true;
            this.textBox_Page.Name = "textBox_Page";
            this.textBox_Page.ReadOnly = true;
            this.textBox_Page.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Page.TabIndex = 1;
            // 
            // backgroundWorker_Search
            // 
            this.backgroundWorker_Search.WorkerSupportsCancellation = true;
            this.backgroundWorker_Search.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_Search_DoWork);
            this.backgroundWorker_Search.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_Search_RunWorkerCompleted);
            // 
            // UGuide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UGuide";
            this.Size = new System.Drawing.Size(792, 574);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Contents.ResumeLayout(false);
            this.tabPage_Search.ResumeLayout(false);
            this.tabPage_Search.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
