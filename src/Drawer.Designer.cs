namespace Norrarel {
    public partial class Drawer {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing ) {
        if ( disposing && ( components != null ) ) {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
      this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
      this.panel_draw = new System.Windows.Forms.PictureBox();
      this.contextMenuStrip_ShapeLeftButton = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItem_BringToFront = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_SendToBack = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_Rotate90 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_Rotate270 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_Rotate180 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_Rotate180m = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_MirrorY = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_MirrorX = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_MirrorXY = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.panel_draw)).BeginInit();
      this.contextMenuStrip_ShapeLeftButton.SuspendLayout();
      this.SuspendLayout();
      // 
      // hScrollBar1
      // 
      this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.hScrollBar1.Location = new System.Drawing.Point(0, 236);
      this.hScrollBar1.Maximum = 500;
      this.hScrollBar1.Minimum = -500;
      this.hScrollBar1.Name = "hScrollBar1";
      this.hScrollBar1.Size = new System.Drawing.Size(312, 17);
      this.hScrollBar1.TabIndex = 1;
      this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
      // 
      // vScrollBar1
      // 
      this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.vScrollBar1.Location = new System.Drawing.Point(310, 0);
      this.vScrollBar1.Maximum = 500;
      this.vScrollBar1.Minimum = -500;
      this.vScrollBar1.Name = "vScrollBar1";
      this.vScrollBar1.Size = new System.Drawing.Size(17, 237);
      this.vScrollBar1.TabIndex = 2;
      this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
      // 
      // panel_draw
      // 
      this.panel_draw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.panel_draw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.panel_draw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.panel_draw.Cursor = System.Windows.Forms.Cursors.Default;
      this.panel_draw.Location = new System.Drawing.Point(0, 0);
      this.panel_draw.Name = "panel_draw";
      this.panel_draw.Size = new System.Drawing.Size(312, 237);
      this.panel_draw.TabIndex = 3;
      this.panel_draw.TabStop = false;
      // 
      // contextMenuStrip_ShapeLeftButton
      // 
      this.contextMenuStrip_ShapeLeftButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_BringToFront,
            this.toolStripMenuItem_SendToBack,
            this.toolStripMenuItem_Delete,
            this.toolStripMenuItem_Rotate90,
            this.toolStripMenuItem_Rotate270,
            this.toolStripMenuItem_Rotate180,
            this.toolStripMenuItem_Rotate180m,
            this.toolStripMenuItem_MirrorY,
            this.toolStripMenuItem_MirrorX,
            this.toolStripMenuItem_MirrorXY});
      this.contextMenuStrip_ShapeLeftButton.Name = "contextMenuStrip_ShapeLeftButton";
      this.contextMenuStrip_ShapeLeftButton.Size = new System.Drawing.Size(279, 246);
      // 
      // toolStripMenuItem_BringToFront
      // 
      this.toolStripMenuItem_BringToFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_BringToFront.Name = "toolStripMenuItem_BringToFront";
      this.toolStripMenuItem_BringToFront.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_BringToFront.Text = "Porta in primo piano";
      this.toolStripMenuItem_BringToFront.Click += new System.EventHandler(this.toolStripMenuItem_BringToFront_Click);
      // 
      // toolStripMenuItem_SendToBack
      // 
      this.toolStripMenuItem_SendToBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_SendToBack.Name = "toolStripMenuItem_SendToBack";
      this.toolStripMenuItem_SendToBack.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_SendToBack.Text = "Porta in sfondo";
      this.toolStripMenuItem_SendToBack.Click += new System.EventHandler(this.toolStripMenuItem_SendToBack_Click);
      // 
      // toolStripMenuItem_Delete
      // 
      this.toolStripMenuItem_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_Delete.Name = "toolStripMenuItem_Delete";
      this.toolStripMenuItem_Delete.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_Delete.Text = "Elimina";
      this.toolStripMenuItem_Delete.Click += new System.EventHandler(this.toolStripMenuItem_Delete_Click);
      // 
      // toolStripMenuItem_Rotate90
      // 
      this.toolStripMenuItem_Rotate90.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_Rotate90.Name = "toolStripMenuItem_Rotate90";
      this.toolStripMenuItem_Rotate90.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_Rotate90.Text = "Ruota 90 gradi";
      this.toolStripMenuItem_Rotate90.Click += new System.EventHandler(this.toolStripMenuItem_Rotate90_Click);
      // 
      // toolStripMenuItem_Rotate270
      // 
      this.toolStripMenuItem_Rotate270.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_Rotate270.Name = "toolStripMenuItem_Rotate270";
      this.toolStripMenuItem_Rotate270.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_Rotate270.Text = "Ruota 270 gradi";
      this.toolStripMenuItem_Rotate270.Click += new System.EventHandler(this.toolStripMenuItem_Rotate270_Click);
      // 
      // toolStripMenuItem_Rotate180
      // 
      this.toolStripMenuItem_Rotate180.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_Rotate180.Name = "toolStripMenuItem_Rotate180";
      this.toolStripMenuItem_Rotate180.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_Rotate180.Text = "Ruota 180 gradi";
      this.toolStripMenuItem_Rotate180.Click += new System.EventHandler(this.toolStripMenuItem_Rotate180_Click);
      // 
      // toolStripMenuItem_Rotate180m
      // 
      this.toolStripMenuItem_Rotate180m.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_Rotate180m.Name = "toolStripMenuItem_Rotate180m";
      this.toolStripMenuItem_Rotate180m.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_Rotate180m.Text = "Ruota inverso 180 gradi";
      this.toolStripMenuItem_Rotate180m.Click += new System.EventHandler(this.toolStripMenuItem_Rotate180m_Click);
      // 
      // toolStripMenuItem_MirrorY
      // 
      this.toolStripMenuItem_MirrorY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_MirrorY.Name = "toolStripMenuItem_MirrorY";
      this.toolStripMenuItem_MirrorY.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_MirrorY.Text = "Rifletti verticalmente";
      this.toolStripMenuItem_MirrorY.Click += new System.EventHandler(this.toolStripMenuItem_MirrorY_Click);
      // 
      // toolStripMenuItem_MirrorX
      // 
      this.toolStripMenuItem_MirrorX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_MirrorX.Name = "toolStripMenuItem_MirrorX";
      this.toolStripMenuItem_MirrorX.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_MirrorX.Text = "Rifletti orizzontalmente";
      this.toolStripMenuItem_MirrorX.Click += new System.EventHandler(this.toolStripMenuItem_MirrorX_Click);
      // 
      // toolStripMenuItem_MirrorXY
      // 
      this.toolStripMenuItem_MirrorXY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripMenuItem_MirrorXY.Name = "toolStripMenuItem_MirrorXY";
      this.toolStripMenuItem_MirrorXY.Size = new System.Drawing.Size(278, 22);
      this.toolStripMenuItem_MirrorXY.Text = "Rifletti verticalmente ed orizzontalmente";
      this.toolStripMenuItem_MirrorXY.Click += new System.EventHandler(this.toolStripMenuItem_MirrorXY_Click);
      // 
      // Drawer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
      this.Controls.Add(this.panel_draw);
      this.Controls.Add(this.vScrollBar1);
      this.Controls.Add(this.hScrollBar1);
      this.Name = "Drawer";
      this.Size = new System.Drawing.Size(328, 253);
      ((System.ComponentModel.ISupportInitialize)(this.panel_draw)).EndInit();
      this.contextMenuStrip_ShapeLeftButton.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.HScrollBar hScrollBar1;
    private System.Windows.Forms.VScrollBar vScrollBar1;
    private System.Windows.Forms.PictureBox panel_draw;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ShapeLeftButton;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Delete;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Rotate90;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Rotate270;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Rotate180;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Rotate180m;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_MirrorY;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_MirrorX;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_MirrorXY;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BringToFront;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SendToBack;
  }
}
