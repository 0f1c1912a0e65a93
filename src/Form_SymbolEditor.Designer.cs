namespace Norrarel
{
    partial class Form_SymbolEditor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private Norrarel.DrawingPanel drawingPanel1;
        private System.Windows.Forms.ToolStripButton toolStripButton_New;
        private System.Windows.Forms.ToolStripButton toolStripButton_Open;
        private System.Windows.Forms.ToolStripButton toolStripButton_Save;
        private System.Windows.Forms.ToolStripButton toolStripButton_Group;
        private System.Windows.Forms.ToolStripButton toolStripButton_Font;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Pen;
        private System.Windows.Forms.ToolStripButton toolStripButton_Line;
        private System.Windows.Forms.ToolStripButton toolStripButton_Square;
        private System.Windows.Forms.ToolStripButton toolStripButton_Circle;
        private System.Windows.Forms.ToolStripButton toolStripButton_Text;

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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.drawingPanel1 = new Norrarel.DrawingPanel();
            this.toolStripButton_New = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Group = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Font = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Pen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Line = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Square = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Circle = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Text = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_New,
            this.toolStripButton_Open,
            this.toolStripButton_Save,
            this.toolStripButton_Group,
            this.toolStripButton_Font,
            this.toolStripSeparator1,
            this.toolStripButton_Pen,
            this.toolStripButton_Line,
            this.toolStripButton_Square,
            this.toolStripButton_Circle,
            this.toolStripButton_Text});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(570, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton_New
            // 
            this.toolStripButton_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_New.Name = "toolStripButton_New";
            this.toolStripButton_New.Text = "Nuovo";
            this.toolStripButton_New.Click += new System.EventHandler(this.toolStripButton_New_Click);
            // 
            // toolStripButton_Open
            // 
            this.toolStripButton_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Open.Name = "toolStripButton_Open";
            this.toolStripButton_Open.Text = "Apri";
            this.toolStripButton_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Text = "Salva";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripButton_Group
            // 
            this.toolStripButton_Group.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Group.Name = "toolStripButton_Group";
            this.toolStripButton_Group.Text = "Nuovo gruppo";
            this.toolStripButton_Group.Click += new System.EventHandler(this.toolStripButton_Group_Click);
            // 
            // toolStripButton_Font
            // 
            this.toolStripButton_Font.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Font.Name = "toolStripButton_Font";
            this.toolStripButton_Font.Text = "Carattere";
            this.toolStripButton_Font.Click += new System.EventHandler(this.toolStripButton_Font_Click);
            // 
            // toolStripButton_Pen
            // 
            this.toolStripButton_Pen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Pen.Name = "toolStripButton_Pen";
            this.toolStripButton_Pen.Text = "Penna";
            this.toolStripButton_Pen.Click += new System.EventHandler(this.toolStripButton_Pen_Click);
            // 
            // toolStripButton_Line
            // 
            this.toolStripButton_Line.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Line.Name = "toolStripButton_Line";
            this.toolStripButton_Line.Text = "Linea";
            this.toolStripButton_Line.Click += new System.EventHandler(this.toolStripButton_Line_Click);
            // 
            // toolStripButton_Square
            // 
            this.toolStripButton_Square.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Square.Name = "toolStripButton_Square";
            this.toolStripButton_Square.Text = "Rettangolo";
            this.toolStripButton_Square.Click += new System.EventHandler(this.toolStripButton_Square_Click);
            // 
            // toolStripButton_Circle
            // 
            this.toolStripButton_Circle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Circle.Name = "toolStripButton_Circle";
            this.toolStripButton_Circle.Text = "Ellisse";
            this.toolStripButton_Circle.Click += new System.EventHandler(this.toolStripButton_Circle_Click);
            // 
            // toolStripButton_Text
            // 
            this.toolStripButton_Text.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Text.Name = "toolStripButton_Text";
            this.toolStripButton_Text.Text = "Testo";
            this.toolStripButton_Text.Click += new System.EventHandler(this.toolStripButton_Text_Click);
            // 
            // drawingPanel1
            // 
            this.drawingPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawingPanel1.Location = new System.Drawing.Point(0, 25);
            this.drawingPanel1.Name = "drawingPanel1";
            this.drawingPanel1.Size = new System.Drawing.Size(570, 355);
            this.drawingPanel1.TabIndex = 1;
            // 
            // Form_SymbolEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 380);
            this.Controls.Add(this.drawingPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Form_SymbolEditor";
            this.ShowIcon = false;
            this.Text = "Editor simboli planimetria";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
