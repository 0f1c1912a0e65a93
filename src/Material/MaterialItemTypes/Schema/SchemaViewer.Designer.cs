namespace Norrarel.Material.MaterialItemTypes.Schema
{
    public class SchemaViewer : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeViewQuadri = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nonConsiderareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consideraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewQuadri
            // 
            this.treeViewQuadri.CheckBoxes = true;
            this.treeViewQuadri.ContextMenuStrip = this.contextMenuStrip1;
            this.treeViewQuadri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewQuadri.FullRowSelect = true;
            this.treeViewQuadri.Location = new System.Drawing.Point(0, 0);
            this.treeViewQuadri.Name = "treeViewQuadri";
            this.treeViewQuadri.ShowNodeToolTips = true;
            this.treeViewQuadri.Size = new System.Drawing.Size(202, 251);
            this.treeViewQuadri.TabIndex = 0;
            this.treeViewQuadri.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nonConsiderareToolStripMenuItem,
            this.consideraToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(164, 48);
            // 
            // nonConsiderareToolStripMenuItem
            // 
            this.nonConsiderareToolStripMenuItem.Name = "nonConsiderareToolStripMenuItem";
            this.nonConsiderareToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.nonConsiderareToolStripMenuItem.Text = "Non considerare";
            this.nonConsiderareToolStripMenuItem.Click += new System.EventHandler(this.nonConsiderareToolStripMenuItem_Click);
            // 
            // consideraToolStripMenuItem
            // 
            this.consideraToolStripMenuItem.Name = "consideraToolStripMenuItem";
            this.consideraToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.consideraToolStripMenuItem.Text = "Considera";
            this.consideraToolStripMenuItem.Click += new System.EventHandler(this.consideraToolStripMenuItem_Click);
            // 
            // SchemaViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewQuadri);
            this.Name = "SchemaViewer";
            this.Size = new System.Drawing.Size(202, 251);
            this.Load += new System.EventHandler(this.SchemaViewer_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeViewQuadri;
        private TreeManager TM = new TreeManager();

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem nonConsiderareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consideraToolStripMenuItem;

        public SchemaViewer()
        {
            InitializeComponent();
        }

        #region Action Event
        //Taluni metodi sono necessari per la gestione delle azioni da parte del client

        public delegate System.Collections.Generic.List<Quadro> QuadriRequestDelegate();
        private QuadriRequestDelegate _quadriRequest;
        public event QuadriRequestDelegate QuadriRequestEvent
        {
            add
            {
                lock (this) { _quadriRequest += value; }
            }
            remove
            {
                lock (this) { _quadriRequest -= value; }
            }
        }

        public delegate void RefreshDelegate();
        private RefreshDelegate _refresh;
        public event RefreshDelegate RefreshEvent
        {
            add
            {
                lock (this) { _refresh += value; }
            }
            remove
            {
                lock (this) { _refresh -= value; }
            }
        }

        public delegate void CheckedItemChangedRefreshDelegate(string ID, bool itemchecked);
        private CheckedItemChangedRefreshDelegate _checkedItemChanged;
        public event CheckedItemChangedRefreshDelegate CheckedItemChangedRefreshEvent
        {
            add
            {
                lock (this) { _checkedItemChanged += value; }
            }
            remove
            {
                lock (this) { _checkedItemChanged -= value; }
            }
        }

        #endregion

        #region Proprieta'
        private System.Collections.Generic.List<string> _UnblockList = new System.Collections.Generic.List<string>();

        public System.Collections.Generic.List<string> UnblockList
        {
            get { return _UnblockList; }
            set { _UnblockList = value; }
        }

        private bool _tempsuspendlayout = false;

        private bool _EditMode;
        public bool EditMode
        {
            get
            {
                return _EditMode;
            }
            set
            {
                _EditMode = value;
            }
        }
        #endregion

        private void SchemaViewer_Load(object sender, System.EventArgs e)
        {
            RefreshTree();
            treeViewQuadri.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(treeViewQuadri_AfterCheck);
        }

        public void RefreshTree()
        {
            if (_quadriRequest != null)
            {
                DrawQuadro(_quadriRequest.Invoke());
            }
        }

        public System.Collections.Generic.List<string> GetCheckedIds()
        {
            System.Collections.Generic.List<string> Info = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<System.Windows.Forms.TreeNode> checkednodes = TM.GetCheckedNodes(this.treeViewQuadri);
            IElectricComponents ie;
            foreach (System.Windows.Forms.TreeNode nd in checkednodes)
            {
                ie = nd.Tag as IElectricComponents;
                if (ie != null)
                {
                    Info.Add(ie.ID);
                }
            }
            return Info;
        }

        public void PlaceCheckedIds()
        {
            System.Collections.Generic.List<System.Windows.Forms.TreeNode> checkednodes = TM.GetCheckedNodes(this.treeViewQuadri);
            IElectricComponents ie;
            foreach (System.Windows.Forms.TreeNode nd in checkednodes)
            {
                ie = nd.Tag as IElectricComponents;
                if (ie != null)
                {
                    ie.MaterialInfo.Placed = true;
                    nd.ForeColor = System.Drawing.Color.Blue;
                }
            }
        }

        public void SetCheckedIds(System.Collections.Generic.List<string> IDS)
        {
            if (IDS == null)
            {
                return;
            }
            if (treeViewQuadri.Nodes.Count > 0)
            {
                foreach (System.Windows.Forms.TreeNode nd in treeViewQuadri.Nodes)
                {
                    SetCheckedIdsA(IDS, nd);
                }
                treeViewQuadri.ExpandAll();
            }
        }

        private void SetCheckedIdsA(System.Collections.Generic.List<string> IDS, System.Windows.Forms.TreeNode Parent)
        {
            if (Parent.Tag != null)
            {
                IElectricComponents ie = Parent.Tag as IElectricComponents;
                if (ie != null && IDS.Contains(ie.ID))
                {
                    Parent.Checked = true;
                }
            }
            foreach (System.Windows.Forms.TreeNode nd in Parent.Nodes)
            {
                SetCheckedIdsA(IDS, nd);
            }
        }

        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            ChechContext();
        }

        private void ChechContext()
        {
            System.Windows.Forms.TreeNode CurrentNode = treeViewQuadri.SelectedNode;
            if (CurrentNode == null)
            {
                return;
            }
            IElectricComponents ie = CurrentNode.Tag as IElectricComponents;
            if (ie == null)
            {
                treeViewQuadri.ContextMenuStrip = null;
            }
            else
            {
                treeViewQuadri.ContextMenuStrip = contextMenuStrip1;
                if (ie.MaterialInfo.DontCare)
                {
                    consideraToolStripMenuItem.Enabled = true;
                    nonConsiderareToolStripMenuItem.Enabled = false;
                    CurrentNode.Checked = false;
                }
                else
                {
                    consideraToolStripMenuItem.Enabled = false;
                    nonConsiderareToolStripMenuItem.Enabled = true;
                }
            }
        }

        private void treeViewQuadri_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (_tempsuspendlayout == true)
            {
                _tempsuspendlayout = false;
                return;
            }
            _tempsuspendlayout = true;

            System.Windows.Forms.TreeNode Nodo = e.Node;

            IElectricComponents ie = Nodo.Tag as IElectricComponents;
            if (ie == null)
            {
                Nodo.Checked = false;
            }
            else
            {
                if (_UnblockList == null || _UnblockList.Contains(ie.ID) == false)
                {
                    if (ie.MaterialInfo.DontCare == true || ie.MaterialInfo.Placed == true)
                    {
                        Nodo.Checked = false;
                    }
                }
                if (_checkedItemChanged != null)
                {
                    _checkedItemChanged.Invoke(ie.ID, Nodo.Checked);
                }
            }

            _tempsuspendlayout = false;
            if (_refresh != null)
            {
                _refresh.Invoke();
            }
        }

        public void DrawQuadro(System.Collections.Generic.List<Quadro> quadri)
        {
            MultiRootTree r = new MultiRootTree();
            foreach (Quadro q in quadri)
            {
                if (q.Tree != null && q.Tree.RootNode != null)
                {
                    Node n = new Node();
                    n.Name = q.Measures.NomeQuadro;
                    n.Id = q.Measures.ID;
                    n.Tag = q;
                    n.ParentTree = r;
                    n.Child.Add(q.Tree.RootNode);
                    r.AddNode(n);
                }
            }
            TM.ConvertFromQuadroToRawData(this.treeViewQuadri, r);
        }

        private void nonConsiderareToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TreeNode CurrentNode = treeViewQuadri.SelectedNode;
            if (CurrentNode == null)
            {
                return;
            }
            IElectricComponents ie = CurrentNode.Tag as IElectricComponents;
            ie.MaterialInfo.DontCare = true;
            CurrentNode.ForeColor = System.Drawing.Color.Gray;
            ChechContext();
        }

        private void consideraToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TreeNode CurrentNode = treeViewQuadri.SelectedNode;
            if (CurrentNode == null)
            {
                return;
            }
            IElectricComponents ie = CurrentNode.Tag as IElectricComponents;
            ie.MaterialInfo.DontCare = false;
            MaterialInfo m;
            m = ie.MaterialInfo;
            if (m.Placed)
            {
                CurrentNode.ForeColor = System.Drawing.Color.Blue;
            }
            else
            {
                CurrentNode.ForeColor = System.Drawing.Color.Black;
            }

            ChechContext();
        }
    }
}
