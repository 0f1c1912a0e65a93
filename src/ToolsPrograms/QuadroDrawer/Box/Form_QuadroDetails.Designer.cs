namespace Norrarel.ToolsPrograms.QuadroDrawer.Box
{
    partial class Form_QuadroDetails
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
            this.propertyGrid_Measures = new System.Windows.Forms.PropertyGrid();
            this.listBox_Components = new System.Windows.Forms.ListBox();
            this.panel_Box = new System.Windows.Forms.Panel();
            this.pictureBox_Box = new System.Windows.Forms.PictureBox();
            this.panel_Box.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Box)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGrid_Measures
            // 
            this.propertyGrid_Measures.Dock = System.Windows.Forms.DockStyle.Left;
            this.propertyGrid_Measures.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid_Measures.Name = "propertyGrid_Measures";
            this.propertyGrid_Measures.Size = new System.Drawing.Size(250, 500);
            this.propertyGrid_Measures.TabIndex = 0;
            this.propertyGrid_Measures.ToolbarVisible = false;
            this.propertyGrid_Measures.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_Measures_PropertyValueChanged);
            // 
            // listBox_Components
            // 
            this.listBox_Components.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBox_Components.Location = new System.Drawing.Point(250, 0);
            this.listBox_Components.Name = "listBox_Components";
            this.listBox_Components.Size = new System.Drawing.Size(150, 500);
            this.listBox_Components.TabIndex = 1;
            this.listBox_Components.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_Components_MouseDown);
            // 
            // panel_Box
            // 
            this.panel_Box.AutoScroll = true;
            this.panel_Box.BackColor = System.Drawing.Color.White;
            this.panel_Box.Controls.Add(this.pictureBox_Box);
            this.panel_Box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Box.Location = new System.Drawing.Point(400, 0);
            this.panel_Box.Name = "panel_Box";
            this.panel_Box.Size = new System.Drawing.Size(400, 500);
            this.panel_Box.TabIndex = 2;
            // 
            // pictureBox_Box
            // 
            this.pictureBox_Box.AllowDrop = true;
            this.pictureBox_Box.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_Box.Name = "pictureBox_Box";
            this.pictureBox_Box.Size = new System.Drawing.Size(400, 500);
            this.pictureBox_Box.TabIndex = 0;
            this.pictureBox_Box.TabStop = false;
            this.pictureBox_Box.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Box_Paint);
            this.pictureBox_Box.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Box_MouseDown);
            this.pictureBox_Box.DragOver += new System.Windows.Forms.DragEventHandler(this.pictureBox_Box_DragOver);
            this.pictureBox_Box.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBox_Box_DragDrop);
            // 
            // Form_QuadroDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.panel_Box);
            this.Controls.Add(this.listBox_Components);
            this.Controls.Add(this.propertyGrid_Measures);
            this.Name = "Form_QuadroDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proprietà quadro";
            this.panel_Box.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Box)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PropertyGrid propertyGrid_Measures;
        private System.Windows.Forms.ListBox listBox_Components;
        private System.Windows.Forms.Panel panel_Box;
        private System.Windows.Forms.PictureBox pictureBox_Box;
    }
}
