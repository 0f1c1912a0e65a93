namespace Norrarel
{
	partial class Distribution
	{
		private System.ComponentModel.IContainer components = null;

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
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.treeDistViewer1 = new Norrarel.TreeDistViewer();
			this.propertyListViewer1 = new Norrarel.PropertyListViewer();
			this.drawerDist1 = new Norrarel.DrawerDist();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel2.Controls.Add(this.drawerDist1);
			this.splitContainer1.Size = new System.Drawing.Size(700, 450);
			this.splitContainer1.SplitterDistance = 260;
			this.splitContainer1.TabIndex = 0;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.Controls.Add(this.treeDistViewer1);
			this.splitContainer2.Panel2.Controls.Add(this.propertyListViewer1);
			this.splitContainer2.Size = new System.Drawing.Size(260, 450);
			this.splitContainer2.SplitterDistance = 200;
			this.splitContainer2.TabIndex = 0;
			// 
			// treeDistViewer1
			// 
			this.treeDistViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeDistViewer1.Location = new System.Drawing.Point(0, 0);
			this.treeDistViewer1.Name = "treeDistViewer1";
			this.treeDistViewer1.Size = new System.Drawing.Size(260, 200);
			this.treeDistViewer1.TabIndex = 0;
			// 
			// propertyListViewer1
			// 
			this.propertyListViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyListViewer1.Location = new System.Drawing.Point(0, 0);
			this.propertyListViewer1.Name = "propertyListViewer1";
			this.propertyListViewer1.Size = new System.Drawing.Size(260, 246);
			this.propertyListViewer1.TabIndex = 0;
			// 
			// drawerDist1
			// 
			this.drawerDist1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drawerDist1.Location = new System.Drawing.Point(0, 0);
			this.drawerDist1.Name = "drawerDist1";
			this.drawerDist1.Size = new System.Drawing.Size(436, 450);
			this.drawerDist1.TabIndex = 0;
			// 
			// Distribution
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "Distribution";
			this.Size = new System.Drawing.Size(700, 450);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		public TreeDistViewer treeDistViewer1;
		private PropertyListViewer propertyListViewer1;
		public DrawerDist drawerDist1;
	}
}
