/*
 * A WinForms user control that shows a list of distribution boards (Quadro) as a tree, lets the
 * user re-parent them by drag and drop, and draws their relations in a zoomable, scrollable
 * picture box. SetQuadri stores the caller's list, builds a MultiRootTree from it and mirrors that
 * tree into the TreeView, where each node's Tag is the Quadro object itself. A drop rewrites the
 * parent and child IDs from the TreeView back into the tree and the list, then forces a redraw.
 * Painting uses a RelationImageDrawer with a shared Matrix built from the zoom factor and the
 * scrollbar offsets. Image export and printing go through the same drawer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Relations
{
    public class RelationControl : UserControl
    {
        private IContainer components = null;
        private TreeView treeViewQuadri;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private TextBox textBox_Name;
        private Label label1;
        private TextBox textBox_NumeroElementi;
        private Label label2;
        private TextBox textBox_Parent;
        private Label label4;
        private TextBox textBox_Childs;
        private Label label3;
        private SplitContainer splitContainer1;
        private VScrollBar vScrollBar1;
        private PictureBox panel_Draw;
        private HScrollBar hScrollBar1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the splitter's left panel holds the board tree and a read-only detail
        /// group, and the right panel holds the drawing surface with its two scrollbars.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeViewQuadri = new TreeView();
            this.groupBox1 = new GroupBox();
            this.textBox_Parent = new TextBox();
            this.label4 = new Label();
            this.textBox_Childs = new TextBox();
            this.label3 = new Label();
            this.textBox_NumeroElementi = new TextBox();
            this.label2 = new Label();
            this.textBox_Name = new TextBox();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.splitContainer1 = new SplitContainer();
            this.vScrollBar1 = new VScrollBar();
            this.panel_Draw = new PictureBox();
            this.hScrollBar1 = new HScrollBar();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.panel_Draw)).BeginInit();
            this.SuspendLayout();
            // 
            // treeViewQuadri
            // 
            this.treeViewQuadri.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeViewQuadri.Location = new Point(6, 19);
            this.treeViewQuadri.Name = "treeViewQuadri";
            this.treeViewQuadri.Size = new Size(207, 204);
            this.treeViewQuadri.TabIndex = 0;
            this.treeViewQuadri.AfterSelect += new TreeViewEventHandler(this.treeViewQuadri_AfterSelect);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.textBox_Parent);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_Childs);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBox_NumeroElementi);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_Name);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(3, 238);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(219, 131);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dettaglio";
            // 
            // textBox_Parent
            // 
            this.textBox_Parent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Parent.Location = new Point(98, 100);
            this.textBox_Parent.Name = "textBox_Parent";
            this.textBox_Parent.ReadOnly = true;
            this.textBox_Parent.Size = new Size(114, 20);
            this.textBox_Parent.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 100);
            this.label4.Name = "label4";
            this.label4.Size = new Size(76, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Quadro master";
            // 
            // textBox_Childs
            // 
            this.textBox_Childs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Childs.Location = new Point(98, 74);
            this.textBox_Childs.Name = "textBox_Childs";
            this.textBox_Childs.ReadOnly = true;
            this.textBox_Childs.Size = new Size(114, 20);
            this.textBox_Childs.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(90, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Quadri dipendenti";
            // 
            // textBox_NumeroElementi
            // 
            this.textBox_NumeroElementi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_NumeroElementi.Location = new Point(98, 48);
            this.textBox_NumeroElementi.Name = "textBox_NumeroElementi";
            this.textBox_NumeroElementi.ReadOnly = true;
            this.textBox_NumeroElementi.Size = new Size(114, 20);
            this.textBox_NumeroElementi.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(86, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Numero elementi";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Name.Location = new Point(44, 19);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.ReadOnly = true;
            this.textBox_Name.Size = new Size(168, 20);
            this.textBox_Name.TabIndex = 1;
            this.textBox_Name.TextChanged += new EventHandler(this.textBox_Name_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nome";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.treeViewQuadri);
            this.groupBox2.Location = new Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(219, 229);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Elenco quadri di distribuzione";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1MinSize = 200;
            this.splitContainer1.Panel2.Controls.Add(this.vScrollBar1);
            this.splitContainer1.Panel2.Controls.Add(this.panel_Draw);
            this.splitContainer1.Panel2.Controls.Add(this.hScrollBar1);
            this.splitContainer1.Size = new Size(579, 385);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 3;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.vScrollBar1.Location = new Point(325, 3);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(17, 361);
            this.vScrollBar1.TabIndex = 6;
            this.vScrollBar1.Scroll += new ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // panel_Draw
            // 
            this.panel_Draw.AllowDrop = true;
            this.panel_Draw.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel_Draw.Location = new Point(3, 3);
            this.panel_Draw.Name = "panel_Draw";
            this.panel_Draw.Size = new Size(320, 358);
            this.panel_Draw.TabIndex = 7;
            this.panel_Draw.TabStop = false;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.hScrollBar1.Location = new Point(3, 364);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new Size(322, 17);
            this.hScrollBar1.TabIndex = 5;
            this.hScrollBar1.Scroll += new ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // RelationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "RelationControl";
            this.Size = new Size(579, 385);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.panel_Draw)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Scale applied to the drawing; SetZoom, ZoomIn and ZoomOut keep it between 0.1 and 10.
        /// </summary>
        float ZoomFact = 1.0F;
        /// <summary>
        /// Holds the negated scrollbar values and becomes the translation part of the view matrix.
        /// </summary>
        Point ZoomTranslate = new Point();
        /// <summary>
        /// Assigned to Graphics.Transform on every paint; GenerateZoomMatrix disposes it and
        /// rebuilds it.
        /// </summary>
        Matrix mgrpscaletransf = new Matrix();
        /// <summary>
        /// Drawing extent after zoom and a 1.2 margin, as last computed by
        /// CalculateScrollbarsBounds.
        /// </summary>
        Size GeneralBounds = new Size();
        RelationImageDrawer RID = new RelationImageDrawer();
        /// <summary>
        /// Set whenever the data changes, so the next paint recalculates the scroll ranges after
        /// RID.Draw has run.
        /// </summary>
        bool FirstDraw = true;

        /// <summary>
        /// Control for visualizate a quadro di distribuzione
        /// </summary>
        public RelationControl()
        {
            // Must run first, because the handlers below attach to controls that it creates.
            InitializeComponent();

            // Without AllowDrop the tree would not receive the DragEnter, DragOver and DragDrop
            // events wired below.
            treeViewQuadri.AllowDrop = true;

            //setto gli eventi
            treeViewQuadri.ItemDrag += new ItemDragEventHandler(treeViewQuadri_ItemDrag);
            treeViewQuadri.DragDrop += new DragEventHandler(treeViewQuadri_DragDrop);
            treeViewQuadri.DragEnter += new DragEventHandler(treeViewQuadri_DragEnter);
            treeViewQuadri.DragOver += new DragEventHandler(treeViewQuadri_DragOver);

            vScrollBar1.Scroll += new ScrollEventHandler(vScrollBar1_Scroll);
            hScrollBar1.Scroll += new ScrollEventHandler(hScrollBar1_Scroll);

            panel_Draw.Resize += new EventHandler(panel_Draw_Resize);

            panel_Draw.Paint += new PaintEventHandler(panel_Draw_Paint);
        }


        /// <summary>
        /// On the first paint after new data, FirstDraw is cleared before anything else so that the
        /// Refresh below cannot loop. The scroll ranges are then recomputed, and the scroll
        /// handlers are called with a null sender so they rebuild the matrix without refreshing. A
        /// single Refresh then repaints with the corrected transform.
        /// </summary>
        void panel_Draw_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Transform = mgrpscaletransf;
            RID.Draw(e.Graphics, _Mrt, _Quadri, new Point(15, 15), RelationDisplayPropertyes);

            if (FirstDraw == true)
            {
                FirstDraw = false;
                CalculateScrollbarsBounds(true);

                hScrollBar1_Scroll(null, null);
                vScrollBar1_Scroll(null, null);
                panel_Draw.Refresh();
            }

        }

        
        /// <summary>
        /// Print the control to an image
        /// </summary>
        public Bitmap PrintToImage(QuadroExportImageSettings imgset)
        {
           
            // With no boards there is nothing to measure, so a 2x2 placeholder bitmap is returned.
            if (_Quadri                 == null) return new Bitmap(2, 2);
            if (_Quadri.Count            == 0) return new Bitmap(2, 2);

            Matrix mgrpscaletransfprint = new Matrix();
            mgrpscaletransfprint.Scale(imgset.Zoom, imgset.Zoom);

            // The bitmap is the drawing bounds plus a 35 by 15 margin, times the zoom, rounded up.
            // For example, bounds of 400x300 at zoom 1.5 give 435*1.5 = 652.5, which becomes 653,
            // and 315*1.5 = 472.5, which becomes 473.
            Size GenBounds = RID.GetGeneralBounds();
            GenBounds.Width+=35;
            GenBounds.Height+=15;

            Bitmap bmp  = new Bitmap((int)Math.Ceiling((double)GenBounds.Width * imgset.Zoom) ,
                                     (int)Math.Ceiling((double)GenBounds.Height * imgset.Zoom));
         
            Graphics gfx = Graphics.FromImage(bmp);
            // Only scaling is applied here, with no scroll translation, so the export covers the
            // whole drawing whatever the on-screen view shows.
            gfx.Transform = mgrpscaletransfprint;

            gfx.Clear(Color.White);

            if (imgset.Zoom < 1)
            {
                gfx.SmoothingMode = SmoothingMode.Default;
            }
            else
            {
                gfx.SmoothingMode = SmoothingMode.Default;
            }

            Point offset= new Point(5, 5);

            RID.Export(gfx, _Quadri, offset, RelationDisplayPropertyes);

            // The Graphics and the matrix are released here; the returned bitmap belongs to the
            // caller.
            gfx.Dispose();
            mgrpscaletransfprint.Dispose();

            return bmp;
        }


        /// <summary>
        /// Delegates to the drawer using the caller's list and display settings, not the list this
        /// control holds.
        /// </summary>
        public List<Bitmap> Print(QuadroPrintSettings printsettings ,Rectangle PageSize, List<Quadro> quadri , RelationDisplayPropertyes rdp)
        {
           return RID.Print(printsettings, PageSize, quadri , rdp);
        }


        /// <summary>
        /// Builds eight boards linked as 2→3, 5→6, 6→7 and 5→8, loads them into the tree view, then
        /// reads the tree back into a new MultiRootTree and list.
        /// </summary>
        void Test()
        {
            MultiRootTree mrt = new MultiRootTree();

            List<Quadro> quadri = new List<Quadro>();

            Quadro quadro_1 = new Quadro();
            quadro_1.ID = "1";

            Quadro quadro_2 = new Quadro();
            quadro_2.ID = "2";

            Quadro quadro_3 = new Quadro();
            quadro_3.ID = "3";

            Quadro quadro_4 = new Quadro();
            quadro_4.ID = "4";

            Quadro quadro_5 = new Quadro();
            quadro_5.ID = "5";

            Quadro quadro_6 = new Quadro();
            quadro_6.ID = "6";

            Quadro quadro_7 = new Quadro();
            quadro_7.ID = "7";

            Quadro quadro_8 = new Quadro();
            quadro_8.ID = "8";

            quadro_2.ChildID.Add(quadro_3.ID);
            quadro_3.ParentID = quadro_2.ID;

            quadro_6.ChildID.Add(quadro_7.ID);
            quadro_7.ParentID = quadro_6.ID;

            quadro_5.ChildID.Add(quadro_6.ID);
            quadro_6.ParentID = quadro_5.ID;

            quadro_5.ChildID.Add(quadro_8.ID);
            quadro_8.ParentID = quadro_5.ID;

            quadri.Add(quadro_1);
            quadri.Add(quadro_2);
            quadri.Add(quadro_3);
            quadri.Add(quadro_4);
            quadri.Add(quadro_5);
            quadri.Add(quadro_6);
            quadri.Add(quadro_7);
            quadri.Add(quadro_8);

            RID.CheckChild(quadri);
            MultiRootTreeUtilities.ConvertToMultiRootTree(mrt, quadri);

            DrawToGui(mrt);

            treeViewQuadri.ExpandAll();

            MultiRootTree mrt2 = new MultiRootTree();

            GetFromGui(mrt2);
            List<Quadro> quadri2 = new List<Quadro>();
            MultiRootTreeUtilities.ConvertToList(mrt2, quadri2);
        }

        private void treeViewQuadri_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only left-button drags start a move, and the dragged payload is the TreeNode itself.
            if (e.Button == MouseButtons.Left)
                DoDragDrop(e.Item, DragDropEffects.Move);

        }
        private void treeViewQuadri_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        private void treeViewQuadri_DragOver(object sender, DragEventArgs e)
        {
            TreeView tree = sender as TreeView;
            if (tree == null)
                return;

            // The node under the cursor is selected as hover feedback while dragging; payloads
            // that are not a TreeNode are refused.
            Point pt = tree.PointToClient(new Point(e.X, e.Y));
            tree.SelectedNode = tree.GetNodeAt(pt);

            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode dragNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (dragNode != null)
                {
                    e.Effect = e.AllowedEffect;
                }
                else
                {
                    
                    e.Effect = e.AllowedEffect;
                }
            }
            else e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Dropping on a node makes the dragged node its child. This is refused when the target is
        /// the node itself or one of its descendants, which would create a cycle. Dropping on empty
        /// space makes the node a root. In every case SaveData then copies the new structure into
        /// the Quadro objects, and FirstDraw makes the next paint recompute the scroll ranges.
        /// </summary>
        private void treeViewQuadri_DragDrop(object sender, DragEventArgs e)
        {
            TreeView tree = sender as TreeView;
            if (tree == null)
                return;

            Point pt = tree.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = tree.GetNodeAt(pt);

            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode dragNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (targetNode != null)
                {
                    if (!(dragNode.Equals(targetNode)) && !ContainsNode(dragNode, targetNode))
                    {

                        if (e.Effect == DragDropEffects.Move)
                        {
                            dragNode.Remove();
                            targetNode.Nodes.Add(dragNode);
                        }

                        targetNode.Expand();
                    }

                }
                else
                {
                    if (e.Effect == DragDropEffects.Move)
                    {
                        dragNode.Remove();
                        tree.Nodes.Add(dragNode);
                    }
                }

                SaveData();

                FirstDraw = true;
                panel_Draw.Refresh();


            }
        }

        /// <summary>
        /// Walks up node2's ancestor chain and returns true if node1 is a proper ancestor. For
        /// A&gt;B&gt;C, ContainsNode(A, C) finds that C's parent B is not A, recurses on B, whose
        /// parent is A, and returns true. Reaching a root returns false.
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            if (node2.Parent == null) return false;
            if (node2.Parent.Equals(node1)) return true;

            return ContainsNode(node1, node2.Parent);
        }

        /// <summary>
        /// Replaces the whole tree view with the roots of mrt and their subtrees.
        /// </summary>
        void DrawToGui(MultiRootTree mrt)
        {
            treeViewQuadri.Nodes.Clear();

            foreach (Node n in mrt.Roots)
            {
                DrawToGui(n, null);
            }
        }

        /// <summary>
        /// Each Node.Tag must be a Quadro. The same object goes into the TreeNode's Tag, so
        /// selection and GetFromGui read and modify the original boards. An empty name falls back
        /// to a label showing the ID.
        /// </summary>
        private void DrawToGui(Node node, TreeNode treenode)     //--> disegna quadro
        {
            Quadro tag = node.Tag as Quadro;

            TreeNode tn = new TreeNode();
            if (tag.Measures.NomeQuadro == String.Empty)
                tn.Text = "nessun nome assegnato(ID=" + tag.ID + ")";
            else tn.Text = tag.Measures.NomeQuadro;
            tn.Tag = tag;

            if (treenode == null) treeViewQuadri.Nodes.Add(tn);
            else treenode.Nodes.Add(tn);

            foreach (Node n in node.Child)
            {
                DrawToGui(n, tn);
            }
        }

        /// <summary>
        /// Rebuilds mrt's roots from the current tree view order, discarding its previous contents.
        /// </summary>
        void GetFromGui(MultiRootTree mrt)
        {
            mrt.Roots.Clear();
            foreach (TreeNode n in treeViewQuadri.Nodes)
            {
                GetFromGui(n, null, mrt);
            }
        }

        /// <summary>
        /// Overwrites each board's links from its position in the tree view. ChildID is cleared and
        /// then refilled in node order, and roots get an empty ParentID. The Quadro objects are
        /// therefore changed in place before any list conversion.
        /// </summary>
        private void GetFromGui(TreeNode treenode, Node parentnode, MultiRootTree mrt)
        {
            Node node = new Node();
            Quadro tag = treenode.Tag as Quadro;
            tag.ChildID.Clear();
            node.Tag = tag;

            if (parentnode == null)
            {
                tag.ParentID = string.Empty;
                mrt.AddNode(node);
            }
            else
            {
                tag.ParentID = (parentnode.Tag as Quadro).ID;
                mrt.AddNode(node, parentnode);
            }

            foreach (TreeNode n in treenode.Nodes)
            {
                tag.ChildID.Add((n.Tag as Quadro).ID);
                GetFromGui(n, node, mrt);
            }
        }



        #region Util

        /// <summary>
        /// Matches by ID only and stops at the first match.
        /// </summary>
        private bool FindQuadro(Quadro QuadrotoFind, List<Quadro> quadri)
        {
            foreach (Quadro q in quadri)
            {
                if (q.ID == QuadrotoFind.ID)
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Returns the first board with the given ID, or null if none has it.
        /// </summary>
        private Quadro FindQuadro(string ID, List<Quadro> quadri)
        {

            foreach (Quadro q in quadri)
            {
                if (q.ID == ID)
                    return q;

            }
            return null;
        }

        #endregion

        /// <summary>
        /// The list passed to SetQuadri; SaveData writes the edited structure back into this same
        /// list.
        /// </summary>
        List<Quadro> _Quadri;
        MultiRootTree _Mrt;
        RelationDisplayPropertyes RelationDisplayPropertyes;
        /// <summary>
        /// Entry point for data: the tree, the details pane and the drawing all depend on it having
        /// been called.
        /// </summary>
        public void SetQuadri(List<Quadro> Quadri, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            this._Quadri = Quadri;
            this.RelationDisplayPropertyes = relationDisplayPropertyes;

            Populate();
        }




        private void Populate()
        {
            // CheckChild runs on the raw list before the tree is built from it.
            RID.CheckChild(_Quadri);

            _Mrt = new MultiRootTree();
            MultiRootTreeUtilities.ConvertToMultiRootTree(_Mrt, _Quadri);

            DrawToGui(_Mrt);

            treeViewQuadri.ExpandAll();

            FirstDraw = true;
            panel_Draw.Invalidate();
        }

        /// <summary>
        /// The order matters: the tree view must first be copied into _Mrt, and only then can _Mrt
        /// be flattened into _Quadri.
        /// </summary>
        private void SaveData()
        {

            GetFromGui(_Mrt);
            MultiRootTreeUtilities.ConvertToList(_Mrt, _Quadri);

        }


        /// <summary>
        /// Finds the parent by searching other boards' ChildID lists rather than reading ParentID,
        /// and skips the board itself. It returns null when no board lists it as a child.
        /// </summary>
        private Quadro GetParent(Quadro Quadro, List<Quadro> quadri)
        {
            foreach (Quadro q in quadri)
            {
                if (Quadro.ID == q.ID) continue;
                foreach (string qui in q.ChildID)
                {
                    if (qui == Quadro.ID) return q;
                }

            }

            return null;
        }

        /// <summary>
        /// Fills the details pane for the selected board. Child names are joined with " ," and the
        /// counter prevents a trailing separator, so three children give "A ,B ,C". The parent is
        /// looked up only when ParentID is not empty.
        /// </summary>
        private void treeViewQuadri_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Quadro q = e.Node.Tag as Quadro;

            textBox_Name.Text = q.Measures.NomeQuadro;

            textBox_NumeroElementi.Text = q.Tree.CountNodes(q.Tree.RootNode).ToString();

            textBox_Childs.Text = string.Empty;
            int count = q.ChildID.Count;
            foreach (string ID in q.ChildID)
            {
                count--;
                Quadro q2 = FindQuadro(ID, _Quadri);
                textBox_Childs.Text += q2.Measures.NomeQuadro;
                if (count > 0)
                    textBox_Childs.Text += " ,";
            }


            textBox_Parent.Text = string.Empty;

            if (q.ParentID != string.Empty)
            {
                Quadro q3 = GetParent(q, _Quadri);
                if (q3 != null)
                {
                    textBox_Parent.Text = q3.Measures.NomeQuadro;
                }

            }
        }

        private void textBox_Name_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Translate followed by Scale (both prepended) scales points first and then shifts them,
        /// so the scroll offset is in screen pixels whatever the zoom. At zoom 2 with a horizontal
        /// value of 100, x = 60 maps to 120 and then to 20.
        /// </summary>
        private void GenerateZoomMatrix()
        {
            if (mgrpscaletransf != null)
            {
                mgrpscaletransf.Dispose();

            }

            mgrpscaletransf = new Matrix();

            mgrpscaletransf.Translate(ZoomTranslate.X, ZoomTranslate.Y);
            mgrpscaletransf.Scale(ZoomFact, ZoomFact);

        }

        /// <summary>
        /// A null sender means an internal call; the caller then refreshes once itself.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            ZoomTranslate.Y = -vScrollBar1.Value;
            GenerateZoomMatrix();

            if (sender != null)
                panel_Draw.Refresh();


        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            ZoomTranslate.X = -hScrollBar1.Value;
            GenerateZoomMatrix();

            if (sender != null)
                panel_Draw.Refresh();


        }

        /// <summary>
        /// Clamps the zoom to between 0.1 and 10, so 12 becomes 10. It then rebuilds the ranges,
        /// the offsets and the view.
        /// </summary>
        public void SetZoom(float zoom)
        {
            this.ZoomFact = zoom;

            if (ZoomFact > 10.0F)
                ZoomFact = 10.0F;

            if (ZoomFact < 0.1F)
                ZoomFact = 0.1F;

            GenerateZoomMatrix();
            CalculateScrollbarsBounds(true);

            hScrollBar1_Scroll(null, null);
            vScrollBar1_Scroll(null, null);

            panel_Draw.Refresh();
        }

        public void ZoomIn()
        {

            // Steps by 0.25 up to a limit of 10.
            ZoomFact += 0.25F;
            if (ZoomFact > 10.0F)
                ZoomFact = 10.0F;

            GenerateZoomMatrix();
            CalculateScrollbarsBounds(true);

            hScrollBar1_Scroll(null, null);
            vScrollBar1_Scroll(null, null);


            panel_Draw.Refresh();


        }

        public void ZoomOut()
        {
            // Steps by 0.25 down to a limit of 0.1; for example, 0.25 falls to 0 and is raised to
            // 0.1.
            ZoomFact -= 0.25F;
            if (ZoomFact < 0.1F)
                ZoomFact = 0.1F;

            GenerateZoomMatrix();
            CalculateScrollbarsBounds(true);

            hScrollBar1_Scroll(null, null);
            vScrollBar1_Scroll(null, null);


            panel_Draw.Refresh();


        }

        /// <summary>
        /// Recomputes the ranges and offsets for the new size; it does not repaint by itself.
        /// </summary>
        private void panel_Draw_Resize(object sender, EventArgs e)
        {

            CalculateScrollbarsBounds(true);
            hScrollBar1_Scroll(null, null);
            vScrollBar1_Scroll(null, null);


        }


        /// <summary>
        /// Keeps the relative scroll position across changes. The old Value/Maximum fraction is
        /// stored, the range is set to the zoomed bounds times 1.2 minus the visible area, floored
        /// at 0, and the value is restored from the fraction. For bounds of 500x400 at zoom 1 with
        /// a 320x358 panel and 17-pixel bars, the ranges become 600-303 = 297 and 480-341 = 139. An
        /// old horizontal position of 50/100 becomes ceil(0.5*297) = 149.
        /// </summary>
        private void CalculateScrollbarsBounds(bool refreshvalue)
        {

            double V_Xw = (double)hScrollBar1.Value / hScrollBar1.Maximum;
            double V_Yw = (double)vScrollBar1.Value / vScrollBar1.Maximum;

            GeneralBounds = RID.GetGeneralBounds();

            GeneralBounds.Width = (int)((float)GeneralBounds.Width * ZoomFact * 1.2F);
            GeneralBounds.Height = (int)((float)GeneralBounds.Height * ZoomFact * 1.2F);

            Size maxsize = new Size(GeneralBounds.Width - (int)(((float)panel_Draw.Width - vScrollBar1.Width) / 1F),
                                            GeneralBounds.Height - (int)(((float)panel_Draw.Height - hScrollBar1.Height) / 1.0F));



            if (maxsize.Width < 0)
                maxsize.Width = 0;
            if (maxsize.Height < 0)
                maxsize.Height = 0;


            hScrollBar1.Minimum = 0;
            hScrollBar1.Maximum = maxsize.Width;

            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = maxsize.Height;


            if (refreshvalue)
            {
                int newvalue = (int)Math.Ceiling(V_Xw * maxsize.Width);
                if (newvalue < 0) newvalue = 0;
                if (newvalue > maxsize.Width) newvalue = maxsize.Width;
                hScrollBar1.Value = newvalue;


                newvalue = (int)Math.Ceiling(V_Yw * maxsize.Height);
                if (newvalue < 0) newvalue = 0;
                if (newvalue > maxsize.Height) newvalue = maxsize.Height;
                vScrollBar1.Value = newvalue;
            }
        }

        /// <summary>
        /// Multiplies both scroll values by 1+factor and clamps them to each bar's range; for
        /// example, a factor of 0.25 turns a value of 80 into 100.
        /// </summary>
        void ScrollBarZoom(float factor)
        {
            factor++;
            int newvalue = (int)(hScrollBar1.Value * factor);

            if (newvalue < hScrollBar1.Minimum) newvalue = hScrollBar1.Minimum;
            if (newvalue > hScrollBar1.Maximum) newvalue = hScrollBar1.Maximum;

            hScrollBar1.Value = newvalue;

            newvalue = (int)(vScrollBar1.Value * factor);

            if (newvalue < vScrollBar1.Minimum) newvalue = vScrollBar1.Minimum;
            if (newvalue > vScrollBar1.Maximum) newvalue = vScrollBar1.Maximum;

            vScrollBar1.Value = newvalue;


        }



    }
}
