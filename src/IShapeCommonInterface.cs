/*
 * A WinForms user control that shows and edits the properties shared by every shape: name,
 * read-only ID, position, size, rotation, a scaled preview, outline pen, fill brush and tags. A
 * caller hands over a shape with SetShape and then calls RefreshContent to fill the controls. The
 * pen, brush and tag buttons open modal dialogs, write the results back into the shape and raise
 * ItemChangedEvent so the owner can redraw. The name box writes straight into the shape and raises
 * no event. A subscriber to ItemMeasureEvent can convert position and size before they are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Norrarel {
	public class IShapeCommonInterface : UserControl {
		public delegate void ItemChangedDelegate();
		public delegate Point ItemMeasureTransformDelegate(Point orig);
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox_Main;
		private System.Windows.Forms.TextBox textBox_ID;
		private System.Windows.Forms.Label label_ID;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.TreeView treeView_Bounds;
		private System.Windows.Forms.Label label_Bounds;
		private System.Windows.Forms.PictureBox pictureBox_Preview;
		private System.Windows.Forms.Label label_Preview;
		private System.Windows.Forms.GroupBox groupBox_Appearence;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.Button button_Pen;
		private System.Windows.Forms.Button button_Brush;
		private System.Windows.Forms.Label label_placeholder;
		private System.Windows.Forms.GroupBox groupBoxTags;
		private System.Windows.Forms.Button button_Tags;
		private System.Windows.Forms.TreeView treeView1;
		/// <summary>
		/// Shape being displayed; null until SetShape is called. UpdateContent, the preview painter
		/// and the name handler return early while it is null.
		/// </summary>
		protected IShape _Shape = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			this.groupBox_Main = new System.Windows.Forms.GroupBox();
			this.pictureBox_Preview = new System.Windows.Forms.PictureBox();
			this.label_Preview = new System.Windows.Forms.Label();
			this.treeView_Bounds = new System.Windows.Forms.TreeView();
			this.label_Bounds = new System.Windows.Forms.Label();
			this.textBox_ID = new System.Windows.Forms.TextBox();
			this.label_ID = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.label_Name = new System.Windows.Forms.Label();
			this.groupBox_Appearence = new System.Windows.Forms.GroupBox();
			this.button_Brush = new System.Windows.Forms.Button();
			this.button_Pen = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.label_placeholder = new System.Windows.Forms.Label();
			this.groupBoxTags = new System.Windows.Forms.GroupBox();
			this.button_Tags = new System.Windows.Forms.Button();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.groupBox_Main.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).BeginInit();
			this.groupBox_Appearence.SuspendLayout();
			this.groupBoxTags.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Main
			// 
			this.groupBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_Main.BackColor = System.Drawing.Color.White;
			this.groupBox_Main.Controls.Add(this.pictureBox_Preview);
			this.groupBox_Main.Controls.Add(this.label_Preview);
			this.groupBox_Main.Controls.Add(this.treeView_Bounds);
			this.groupBox_Main.Controls.Add(this.label_Bounds);
			this.groupBox_Main.Controls.Add(this.textBox_ID);
			this.groupBox_Main.Controls.Add(this.label_ID);
			this.groupBox_Main.Controls.Add(this.textBox_Name);
			this.groupBox_Main.Controls.Add(this.label_Name);
			this.groupBox_Main.Location = new System.Drawing.Point(3, 3);
			this.groupBox_Main.Name = "groupBox_Main";
			this.groupBox_Main.Size = new System.Drawing.Size(135, 381);
			this.groupBox_Main.TabIndex = 0;
			this.groupBox_Main.TabStop = false;
			this.groupBox_Main.Text = "Informazioni generali";
			// 
			// pictureBox_Preview
			// 
			this.pictureBox_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox_Preview.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_Preview.Location = new System.Drawing.Point(9, 256);
			this.pictureBox_Preview.Name = "pictureBox_Preview";
			this.pictureBox_Preview.Size = new System.Drawing.Size(120, 118);
			this.pictureBox_Preview.TabIndex = 7;
			this.pictureBox_Preview.TabStop = false;
			// 
			// label_Preview
			// 
			this.label_Preview.AutoSize = true;
			this.label_Preview.Location = new System.Drawing.Point(6, 240);
			this.label_Preview.Name = "label_Preview";
			this.label_Preview.Size = new System.Drawing.Size(54, 13);
			this.label_Preview.TabIndex = 6;
			this.label_Preview.Text = "Anteprima";
			// 
			// treeView_Bounds
			// 
			this.treeView_Bounds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.treeView_Bounds.Location = new System.Drawing.Point(9, 90);
			this.treeView_Bounds.Name = "treeView_Bounds";
			this.treeView_Bounds.Size = new System.Drawing.Size(120, 142);
			this.treeView_Bounds.TabIndex = 5;
			// 
			// label_Bounds
			// 
			this.label_Bounds.AutoSize = true;
			this.label_Bounds.Location = new System.Drawing.Point(6, 74);
			this.label_Bounds.Name = "label_Bounds";
			this.label_Bounds.Size = new System.Drawing.Size(50, 13);
			this.label_Bounds.TabIndex = 4;
			this.label_Bounds.Text = "Contorno";
			// 
			// textBox_ID
			// 
			this.textBox_ID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_ID.Location = new System.Drawing.Point(55, 45);
			this.textBox_ID.Name = "textBox_ID";
			this.textBox_ID.ReadOnly = true;
			this.textBox_ID.Size = new System.Drawing.Size(74, 20);
			this.textBox_ID.TabIndex = 3;
			// 
			// label_ID
			// 
			this.label_ID.AutoSize = true;
			this.label_ID.Location = new System.Drawing.Point(6, 49);
			this.label_ID.Name = "label_ID";
			this.label_ID.Size = new System.Drawing.Size(18, 13);
			this.label_ID.TabIndex = 2;
			this.label_ID.Text = "ID";
			// 
			// textBox_Name
			// 
			this.textBox_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Name.Location = new System.Drawing.Point(55, 19);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(74, 20);
			this.textBox_Name.TabIndex = 1;
			this.textBox_Name.TextChanged += new System.EventHandler(this.textBox_Name_TextChanged);
			// 
			// label_Name
			// 
			this.label_Name.AutoSize = true;
			this.label_Name.Location = new System.Drawing.Point(6, 23);
			this.label_Name.Name = "label_Name";
			this.label_Name.Size = new System.Drawing.Size(35, 13);
			this.label_Name.TabIndex = 0;
			this.label_Name.Text = "Nome";
			// 
			// groupBox_Appearence
			// 
			this.groupBox_Appearence.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_Appearence.Controls.Add(this.button_Brush);
			this.groupBox_Appearence.Controls.Add(this.button_Pen);
			this.groupBox_Appearence.Location = new System.Drawing.Point(3, 391);
			this.groupBox_Appearence.Name = "groupBox_Appearence";
			this.groupBox_Appearence.Size = new System.Drawing.Size(135, 81);
			this.groupBox_Appearence.TabIndex = 1;
			this.groupBox_Appearence.TabStop = false;
			this.groupBox_Appearence.Text = "Aspetto";
			// 
			// button_Brush
			// 
			this.button_Brush.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Brush.AutoEllipsis = true;
			this.button_Brush.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Brush.Location = new System.Drawing.Point(9, 48);
			this.button_Brush.Name = "button_Brush";
			this.button_Brush.Size = new System.Drawing.Size(120, 23);
			this.button_Brush.TabIndex = 1;
			this.button_Brush.Text = "Seleziona riempimento";
			this.button_Brush.UseVisualStyleBackColor = true;
			this.button_Brush.Click += new System.EventHandler(this.button_Brush_Click);
			// 
			// button_Pen
			// 
			this.button_Pen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Pen.AutoEllipsis = true;
			this.button_Pen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Pen.Location = new System.Drawing.Point(9, 19);
			this.button_Pen.Name = "button_Pen";
			this.button_Pen.Size = new System.Drawing.Size(120, 23);
			this.button_Pen.TabIndex = 0;
			this.button_Pen.Text = "Seleziona bordo";
			this.button_Pen.UseVisualStyleBackColor = true;
			this.button_Pen.Click += new System.EventHandler(this.button_Pen_Click);
			// 
			// label_placeholder
			// 
			this.label_placeholder.AutoSize = true;
			this.label_placeholder.Location = new System.Drawing.Point(3, 599);
			this.label_placeholder.Name = "label_placeholder";
			this.label_placeholder.Size = new System.Drawing.Size(0, 13);
			this.label_placeholder.TabIndex = 2;
			// 
			// groupBoxTags
			// 
			this.groupBoxTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxTags.Controls.Add(this.button_Tags);
			this.groupBoxTags.Controls.Add(this.treeView1);
			this.groupBoxTags.Location = new System.Drawing.Point(3, 476);
			this.groupBoxTags.Name = "groupBoxTags";
			this.groupBoxTags.Size = new System.Drawing.Size(133, 202);
			this.groupBoxTags.TabIndex = 3;
			this.groupBoxTags.TabStop = false;
			this.groupBoxTags.Text = "Etichette";
			// 
			// button_Tags
			// 
			this.button_Tags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Tags.AutoEllipsis = true;
			this.button_Tags.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Tags.Location = new System.Drawing.Point(9, 167);
			this.button_Tags.Name = "button_Tags";
			this.button_Tags.Size = new System.Drawing.Size(118, 23);
			this.button_Tags.TabIndex = 7;
			this.button_Tags.Text = "Modifica etichette";
			this.button_Tags.UseVisualStyleBackColor = true;
			this.button_Tags.Click += new System.EventHandler(this.button_Tags_Click);
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.treeView1.Location = new System.Drawing.Point(9, 19);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(120, 142);
			this.treeView1.TabIndex = 6;
			// 
			// IShapeCommonInterface
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.groupBoxTags);
			this.Controls.Add(this.label_placeholder);
			this.Controls.Add(this.groupBox_Appearence);
			this.Controls.Add(this.groupBox_Main);
			this.Name = "IShapeCommonInterface";
			this.Size = new System.Drawing.Size(142, 832);
			this.Load += new System.EventHandler(this.IShapeCommonInterface_Load);
			this.groupBox_Main.ResumeLayout(false);
			this.groupBox_Main.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).EndInit();
			this.groupBox_Appearence.ResumeLayout(false);
			this.groupBoxTags.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

public IShapeCommonInterface() { //Il costruttore
  InitializeComponent();
  // The preview is painted by hand, so each Refresh of the picture box redraws the current shape
  // through IShapeCommonInterface_Paint.
  pictureBox_Preview.Paint +=new PaintEventHandler(IShapeCommonInterface_Paint);
  this.HScroll=false;
  this.AutoScroll=true;  
 }

/// <summary>
/// Private backing field behind the public event, so this class can null-check and invoke it
/// directly.
/// </summary>
private event ItemChangedDelegate itemChanged=null;
public event ItemChangedDelegate ItemChangedEvent{add{itemChanged+=value;}remove{itemChanged-=value;}}

/// <summary>
/// Optional conversion for displayed points. It returns a value, so with several subscribers only
/// the last handler's result is used.
/// </summary>
private event ItemMeasureTransformDelegate itemMeasure=null;
public event ItemMeasureTransformDelegate ItemMeasureEvent{add{itemMeasure+=value;}remove{itemMeasure-=value;}}
  

/// <summary>
/// Only stores the reference; the controls keep their old content until RefreshContent runs.
/// </summary>
public void SetShape(IShape sh) {
 _Shape=sh;
}public IShape GetShape() {
 return _Shape;
}
public void RefreshContent() {
 UpdateContent();
}

protected virtual void UpdateContent() {
 if (_Shape==null) return;
 textBox_ID.Text=_Shape.GetID();
 textBox_Name.Text=_Shape.Name;
  // Both branches make the same call, because PopulateNewTreeViewProp itself chooses between
  // rewriting existing nodes and adding new ones.
  if(treeView_Bounds.Nodes.Count==0) {
   PopulateNewTreeViewProp();
  }else {
   PopulateNewTreeViewProp();
  }
  // PopulateNewTreeViewTags clears and rebuilds the tag tree on every call, so it suits both the
  // empty and the filled case.
  if(treeView1.Nodes.Count==0) {
   PopulateNewTreeViewTags();   
  }else {
   PopulateNewTreeViewTags();   
  }
 pictureBox_Preview.Refresh();
}
private void PopulateNewTreeViewProp() {
 Rectangle R = _Shape.GetBounds();
 treeView_Bounds.Indent=5;
 
   // Node text is rewritten in place only when node 0 exists and carries the expected caption;
   // otherwise a fresh "Posizione" node is appended. Nodes 1 and 2 follow the same pattern.
   if(treeView_Bounds.Nodes.Count>0 && treeView_Bounds.Nodes[0].Text=="Posizione") {
     Point Func=R.Location;
     if(itemMeasure!=null)Func=itemMeasure(Func);
     treeView_Bounds.Nodes[0].Nodes[0].Text="X:"+Func.X;
     treeView_Bounds.Nodes[0].Nodes[1].Text="Y:"+Func.Y;
   }else {
     TreeNode tn=new TreeNode("Posizione");
     Point Func=R.Location;
     if(itemMeasure!=null)Func=itemMeasure(Func);
     tn.Nodes.Add("X:"+Func.X);
     tn.Nodes.Add("Y:"+Func.Y);
     treeView_Bounds.Nodes.Add(tn);
   }
   
   if(treeView_Bounds.Nodes.Count>1 && treeView_Bounds.Nodes[1].Text=="Dimensione") {
    // Width and height are packed into a Point so they pass through the same transform as the
    // location. For example, a transform that halves values turns 200x100 into 100x50.
    Point Func = new Point(R.Width,R.Height);
    if(itemMeasure!=null)Func=itemMeasure(Func);
    treeView_Bounds.Nodes[1].Nodes[0].Text="L:"+Func.X;
    treeView_Bounds.Nodes[1].Nodes[1].Text="A:"+Func.Y;
   }else {
    TreeNode tn=new TreeNode("Dimensione");
     Point Func = new Point(R.Width,R.Height);
    if(itemMeasure!=null)Func=itemMeasure(Func);
    tn.Nodes.Add("W:"+Func.X);
    tn.Nodes.Add("H:"+Func.Y);
    treeView_Bounds.Nodes.Add(tn);
   }
   
   if(treeView_Bounds.Nodes.Count>2 && treeView_Bounds.Nodes[2].Text=="Rotazione") {
    // The remainder keeps the sign of the rotation, so 370 shows as 10 and -30 stays -30.
    treeView_Bounds.Nodes[2].Nodes[0].Text="Grad:"+_Shape.Rotation%360;
   }else {
    TreeNode tn = new TreeNode("Rotazione");
    tn.Nodes.Add("Grad:"+_Shape.Rotation%360);
    treeView_Bounds.Nodes.Add(tn);
   }
   
   treeView_Bounds.ExpandAll();
}
/// <summary>
/// Assumes all three group nodes and their children already exist. Shows the raw bounds without the
/// itemMeasure conversion.
/// </summary>
private void PopulateTreeView() {
 Rectangle R = _Shape.GetBounds();
   treeView_Bounds.Nodes[0].Nodes[0].Text="X:"+R.X;
   treeView_Bounds.Nodes[0].Nodes[1].Text="Y:"+R.Y;
   treeView_Bounds.Nodes[1].Nodes[0].Text="L:"+R.Width;
   treeView_Bounds.Nodes[1].Nodes[1].Text="A:"+R.Height;
   treeView_Bounds.Nodes[2].Nodes[0].Text="Grad:"+_Shape.Rotation%360;
}

private void IShapeCommonInterface_Paint(object sender, PaintEventArgs e) {
 if(_Shape==null) return;
 RectangleF R=_Shape.GetBoundsF();
 // Skips widths or heights under one unit, which would otherwise give a zero divisor or a huge
 // scale.
 if(R.Width<1 || R.Height<1) return;
 System.Drawing.Drawing2D.Matrix gpmatrix = new System.Drawing.Drawing2D.Matrix();
 // Each axis leaves a 5-pixel margin. With a 120x118 box and 230x50 bounds, X is 115/230=0.5 and Y
 // is 113/50=2.26; the smaller value, 0.5, is then used for both axes to keep the aspect ratio.
 PointF Fator=new PointF((pictureBox_Preview.Width-5)/(float)R.Width,(pictureBox_Preview.Height-5)/(float)R.Height);
 PointF _Move=new PointF(R.X,R.Y);
 if(Fator.X<Fator.Y) Fator.Y=Fator.X; else Fator.X=Fator.Y;
 gpmatrix.Scale(Fator.X,Fator.Y);
 // Matrix operations default to prepend order, so points are translated first (top-left corner to
 // the origin) and then scaled.
 gpmatrix.Translate(-_Move.X,-_Move.Y);
 e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.Default;
 e.Graphics.Transform=gpmatrix;
 _Shape.Drawgp(e.Graphics);
}

private void textBox_Name_TextChanged(object sender, EventArgs e) {
 if(_Shape==null)return;
 // Runs on every keystroke, and also when UpdateContent sets the text, which writes the same name
 // back.
 _Shape.Name=textBox_Name.Text;
}

private void button_Pen_Click(object sender, EventArgs e) {
 FormPenSelector Window = new FormPenSelector();
 Window.SetPen(_Shape.Normalpen);
 DialogResult result=Window.ShowDialog();
 if(result==DialogResult.OK) {
  _Shape.Normalpen=Window.GetPen();
 }
 Window.Dispose();
 // Raised after the dialog closes whether it was confirmed or cancelled.
 if(itemChanged!=null) this.itemChanged();
}

private void button_Brush_Click(object sender, EventArgs e) {
 FormBrushSelector Window = new FormBrushSelector();
 Window.SetBrush(_Shape.Fillbrush,_Shape.FillBrushAngle);
 Window.SetFill(_Shape.Filled);
 DialogResult result=Window.ShowDialog();
 if(result==DialogResult.OK) {
  _Shape.Fillbrush=Window.GetBrush();
  _Shape.Filled=Window.GetFill();
  _Shape.FillBrushAngle=Window.GetAngle();
 }
 Window.Dispose();
 if(itemChanged!=null) this.itemChanged();
}

private void IShapeCommonInterface_Load(object sender, EventArgs e) {
}

private void PopulateNewTreeViewTags() {
 List<Tag> lt = _Shape.Tag;
 treeView1.Nodes.Clear();
 treeView1.Indent=5;
 foreach(Tag t in lt) {
  TreeNode tn=new TreeNode(t.text);
  tn.Nodes.Add(
            "Colore: "
          +t.Color.Name
          +" (A="
          +t.Color.A
          +" R="
          +t.Color.R
          +" G="
          +t.Color.G
          +" B="
          +t.Color.B
          +")"
     );
  // A position matching none of the listed values leaves the label empty.
  String PX="";
  if(t.PositionX==PositionX.Leftext) {
   PX="Sinistra esterno";
  }else if(t.PositionX==PositionX.Middleext) {
   PX="Centro esterno";   
  }else if(t.PositionX==PositionX.Rightext) {
   PX="Destra esterno";   
  }else if(t.PositionX==PositionX.Leftint) {
   PX="Sinistra interno";
  }else if(t.PositionX==PositionX.Middleint) {
   PX="Centro interno";   
  }else if(t.PositionX==PositionX.Rightint) {
   PX="Destra interno";   
  }
  tn.Nodes.Add("Posizione Orizz: "+PX);
  String PY="";
  if(t.PositionY==PositionY.Bottomext) {
   PY="Basso esterno";
  }else if(t.PositionY==PositionY.Middleext) {
   PY="Centro esterno";   
  }else if(t.PositionY==PositionY.Topext) {
   PY="Alto esterno";   
  }else if(t.PositionY==PositionY.Bottomint) {
   PY="Basso interno";
  }else if(t.PositionY==PositionY.Middleint) {
   PY="Centro interno";   
  }else if(t.PositionY==PositionY.Topint) {
   PY="Alto interno";   
  }
  tn.Nodes.Add("Posizione Vert: "+PY);
  tn.Nodes.Add(
            t.Font.ToString()
            );
  treeView1.Nodes.Add(tn);
 }
 //eventually delete extra nodes
 {
   // Removals are collected first, because removing from Nodes while enumerating it would break
   // the enumeration.
   List<TreeNode> deltn = new List<TreeNode>();
   foreach(TreeNode tn in treeView1.Nodes) {
    bool found=false;
    foreach(Tag t in lt) {
     if(tn.Text==t.text) {found=true;break;}
    }
    if(!found) deltn.Add(tn);
   }
   foreach(TreeNode tn in deltn) {
    treeView1.Nodes.Remove(tn);
   }  
 }
}

private void button_Tags_Click(object sender, EventArgs e) {
 FormTags Window = new FormTags();
 Window.SetTags(_Shape.Tag);
 // Relays changes made inside the open dialog to this control's subscribers through
 // ft_ItemChangedEvent.
 Window.ItemChangedEvent+=new FormTags.ItemChangedDelegate(ft_ItemChangedEvent);
 Window.ShowDialog();
 // Tags are read back however the dialog was closed, then the tree is rebuilt to match.
 _Shape.Tag=Window.GetTags();
 Window.Dispose();
 PopulateNewTreeViewTags();
 if(itemChanged!=null) this.itemChanged();
}

protected void ft_ItemChangedEvent() {
 if(itemChanged!=null) this.itemChanged();
}
}
}
