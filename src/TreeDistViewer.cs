/*
 * A Windows Forms control that edits one or more "Quadro" trees, with one tab per Quadro, each tab
 * holding a single TreeView whose Tag is the Quadro itself. Nodes are added from the context menu
 * or by drag and drop: dropped strings, QuadroCustomTag objects or existing TreeNodes are checked
 * and built through the ElectricComponentsManager. After most changes draw() rebuilds each
 * Quadro's tree from its TreeView through the TreeManager and passes the list, plus the selected
 * Quadro, to the QuadriRefreshEvent subscribers. Selecting a node raises ItemSelectedEvent with
 * the node's component, and null where there is none. Save writes the Quadro count and then each
 * Quadro, and Open reads them back in the same order to rebuild the tabs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.IO;

namespace Norrarel
{
	public class TreeDistViewer : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Container that owns the context menu, so that Dispose releases it together with the
		/// control.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip contextMenuStrip_TreeNodeOP;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripMenuItem magnetotermicoToolStripMenuItem;
		private ToolStripMenuItem differenzialePuroToolStripMenuItem;
		private ToolStripMenuItem bloccoMTDiffToolStripMenuItem;
		private ToolStripMenuItem utilizzatoreToolStripMenuItem;
		private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem removeBrenchToolStripMenuItem;
        private ToolStrip toolStrip_menuquadro;
        private ToolStripButton toolStripButton_new;
        private ToolStripButton toolStripButton_delete;
        private TabControl tabControl_Quadro;
        private ToolStripButton toolStripButton_Refresh;
        private ToolStripButton toolStripButton_Properties;
        private ToolStripButton toolStripButton_Relations;

        public delegate void ItemSelectedDelegate(IElectricComponents iec);
        public delegate void QuadriRefreshDelegate(System.Collections.Generic.List<Quadro> quadri, Quadro selquadro);
 
		/// <summary>
		/// Backing delegate for ItemSelectedEvent. Handlers read it directly to raise the event.
		/// </summary>
		private ItemSelectedDelegate dc;
        /// <summary>
        /// Backing delegate for QuadriRefreshEvent. draw() invokes it only when at least one
        /// handler is attached.
        /// </summary>
        private QuadriRefreshDelegate dd;

		/// <summary>
		/// Lets drops and inserts with no target node go to the tree's root level. It is only set
		/// here, so the "tree is empty" fallback branches below are not reached.
		/// </summary>
		private bool AllowMultiRoot = true;

		/// <summary>
		/// Builds new tree nodes from a component code or a QuadroCustomTag, and decides whether a
		/// payload may be dropped on a given node.
		/// </summary>
		ElectricComponentsManager ecm = new ElectricComponentsManager();
		/// <summary>
		/// Converts in both directions between a TreeView's raw nodes and a Quadro's Tree.
		/// </summary>
		TreeManager Treemanager;

		/// <summary>
		/// Display settings handed to the details and relations dialogs. They stay null until
		/// SetSettings is called.
		/// </summary>
		BoxDisplayPropertyes QuadroBoxDisplayPropertyes;
        RelationDisplayPropertyes RelationDisplayPropertyes;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip_TreeNodeOP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.magnetotermicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.differenzialePuroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bloccoMTDiffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilizzatoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeBrenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_menuquadro = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_new = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Properties = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Relations = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Refresh = new System.Windows.Forms.ToolStripButton();
            this.tabControl_Quadro = new System.Windows.Forms.TabControl();
            this.contextMenuStrip_TreeNodeOP.SuspendLayout();
            this.toolStrip_menuquadro.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip_TreeNodeOP
            // 
            this.contextMenuStrip_TreeNodeOP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.removeToolStripMenuItem,
            this.removeBrenchToolStripMenuItem});
            this.contextMenuStrip_TreeNodeOP.Name = "contextMenuStrip_TreeNodeOP";
            this.contextMenuStrip_TreeNodeOP.Size = new System.Drawing.Size(181, 92);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.magnetotermicoToolStripMenuItem,
            this.differenzialePuroToolStripMenuItem,
            this.bloccoMTDiffToolStripMenuItem,
            this.utilizzatoreToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "Inserisci";
            // 
            // magnetotermicoToolStripMenuItem
            // 
            this.magnetotermicoToolStripMenuItem.Name = "magnetotermicoToolStripMenuItem";
            this.magnetotermicoToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.magnetotermicoToolStripMenuItem.Text = "Magnetotermico";
            this.magnetotermicoToolStripMenuItem.Click += new System.EventHandler(this.magnetotermicoToolStripMenuItem_Click);
            // 
            // differenzialePuroToolStripMenuItem
            // 
            this.differenzialePuroToolStripMenuItem.Name = "differenzialePuroToolStripMenuItem";
            this.differenzialePuroToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.differenzialePuroToolStripMenuItem.Text = "Differenziale puro";
            this.differenzialePuroToolStripMenuItem.Click += new System.EventHandler(this.differenzialePuroToolStripMenuItem_Click);
            // 
            // bloccoMTDiffToolStripMenuItem
            // 
            this.bloccoMTDiffToolStripMenuItem.Name = "bloccoMTDiffToolStripMenuItem";
            this.bloccoMTDiffToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.bloccoMTDiffToolStripMenuItem.Text = "Blocco MT+Diff";
            this.bloccoMTDiffToolStripMenuItem.Click += new System.EventHandler(this.bloccoMTDiffToolStripMenuItem_Click);
            // 
            // utilizzatoreToolStripMenuItem
            // 
            this.utilizzatoreToolStripMenuItem.Name = "utilizzatoreToolStripMenuItem";
            this.utilizzatoreToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.utilizzatoreToolStripMenuItem.Text = "Utilizzatore";
            this.utilizzatoreToolStripMenuItem.Click += new System.EventHandler(this.utilizzatoreToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.removeToolStripMenuItem.Text = "Rimuovi elemento";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // removeBrenchToolStripMenuItem
            // 
            this.removeBrenchToolStripMenuItem.Name = "removeBrenchToolStripMenuItem";
            this.removeBrenchToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.removeBrenchToolStripMenuItem.Text = "Rimuovi intero ramo";
            this.removeBrenchToolStripMenuItem.Click += new System.EventHandler(this.removeBrenchToolStripMenuItem_Click);
            // 
            // toolStrip_menuquadro
            // 
            this.toolStrip_menuquadro.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_menuquadro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_new,
            this.toolStripButton_delete,
            this.toolStripButton_Properties,
            this.toolStripButton_Relations,
            this.toolStripButton_Refresh});
            this.toolStrip_menuquadro.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_menuquadro.Name = "toolStrip_menuquadro";
            this.toolStrip_menuquadro.Size = new System.Drawing.Size(149, 36);
            this.toolStrip_menuquadro.TabIndex = 1;
            this.toolStrip_menuquadro.Text = "toolStrip1";
            // 
            // toolStripButton_new
            // 
            this.toolStripButton_new.Image = global::Norrarel.Properties.Resources.page34;
            this.toolStripButton_new.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_new.Name = "toolStripButton_new";
            this.toolStripButton_new.Size = new System.Drawing.Size(42, 33);
            this.toolStripButton_new.Text = "Nuovo";
            this.toolStripButton_new.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_new.Click += new System.EventHandler(this.toolStripButton_new_Click);
            // 
            // toolStripButton_delete
            // 
            this.toolStripButton_delete.Image = global::Norrarel.Properties.Resources.Delete;
            this.toolStripButton_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_delete.Name = "toolStripButton_delete";
            this.toolStripButton_delete.Size = new System.Drawing.Size(51, 33);
            this.toolStripButton_delete.Text = "Cancella";
            this.toolStripButton_delete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_delete.Click += new System.EventHandler(this.toolStripButton_delete_Click);
            // 
            // toolStripButton_Properties
            // 
            this.toolStripButton_Properties.Image = global::Norrarel.Properties.Resources.DRAW;
            this.toolStripButton_Properties.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton_Properties.Name = "toolStripButton_Properties";
            this.toolStripButton_Properties.Size = new System.Drawing.Size(55, 33);
            this.toolStripButton_Properties.Text = "Proprietà";
            this.toolStripButton_Properties.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_Properties.Click += new System.EventHandler(this.toolStripButton_Properties_Click);
            // 
            // toolStripButton_Relations
            // 
            this.toolStripButton_Relations.Image = global::Norrarel.Properties.Resources.relations;
            this.toolStripButton_Relations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Relations.Name = "toolStripButton_Relations";
            this.toolStripButton_Relations.Size = new System.Drawing.Size(53, 33);
            this.toolStripButton_Relations.Text = "Relazioni";
            this.toolStripButton_Relations.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_Relations.Click += new System.EventHandler(this.toolStripButton_Relations_Click);
            // 
            // toolStripButton_Refresh
            // 
            this.toolStripButton_Refresh.Image = global::Norrarel.Properties.Resources.refresh;
            this.toolStripButton_Refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Refresh.Name = "toolStripButton_Refresh";
            this.toolStripButton_Refresh.Size = new System.Drawing.Size(54, 33);
            this.toolStripButton_Refresh.Text = "Aggiorna";
            this.toolStripButton_Refresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_Refresh.Click += new System.EventHandler(this.toolStripButton_Refresh_Click);
            // 
            // tabControl_Quadro
            // 
            this.tabControl_Quadro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Quadro.Location = new System.Drawing.Point(0, 36);
            this.tabControl_Quadro.Name = "tabControl_Quadro";
            this.tabControl_Quadro.SelectedIndex = 0;
            this.tabControl_Quadro.Size = new System.Drawing.Size(149, 214);
            this.tabControl_Quadro.TabIndex = 2;
            // 
            // TreeDistViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl_Quadro);
            this.Controls.Add(this.toolStrip_menuquadro);
            this.Name = "TreeDistViewer";
            this.Size = new System.Drawing.Size(149, 250);
            this.contextMenuStrip_TreeNodeOP.ResumeLayout(false);
            this.toolStrip_menuquadro.ResumeLayout(false);
            this.toolStrip_menuquadro.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Starts with no tabs. Tabs are created only by the New button or by Open, so the handlers
		/// below must cope with GetSelectedQuadro returning null.
		/// </summary>
		public TreeDistViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.Load += new EventHandler(TreeDistViewer_Load);
            this.tabControl_Quadro.SelectedIndexChanged += new System.EventHandler(tabControl_Quadro_SelectedIndexChanged);

			Treemanager = new TreeManager();
		}

		/// <summary>
		/// Attaches the help handler to each direct child control and to the control itself, so F1
		/// opens the same topic wherever the focus is.
		/// </summary>
		private void TreeDistViewer_Load(object sender, EventArgs e)
		{
			// Loop through accessing controls and attach the HelpRequested event
			foreach (Control cntrl in this.Controls)
			{
                cntrl.HelpRequested+=new HelpEventHandler(Form_HelpRequested);
			}

			// Attach HelpRequest event to Form, catches key events where other
			// controls do not have focus.
			this.HelpRequested += new HelpEventHandler(Form_HelpRequested);
		}

        /// <summary>
        /// Forwards user-driven selections to ItemSelectedEvent, but only when the node's Tag is an
        /// IElectricComponents.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Programmatic selection, as DragOver does while hovering, reports
            // TreeViewAction.Unknown. Returning here keeps a drag from raising a selection event
            // for every node it passes over.
            if (e.Action == TreeViewAction.Collapse ||
                e.Action == TreeViewAction.Expand ||
                e.Action == TreeViewAction.Unknown)
            {
                return;
            }

            if (dc != null)
            {
                if (e.Node == null) return;
                if (e.Node.Tag == null) return;

                IElectricComponents iec = e.Node.Tag as IElectricComponents;
                if (iec == null) return;
                dc.Invoke(iec);
            }
        }

        public event ItemSelectedDelegate ItemSelectedEvent
        {
            // Synchronized locks on the control instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dc += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dc -= value;
            }
        }

        public event QuadriRefreshDelegate QuadriRefreshEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dd += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dd -= value;
            }
        }

        #region DRAG & DROP

        /// <summary>
        /// The mouse button picks the drag mode: left moves the node and right copies it. DragDrop
        /// later reads e.Effect to choose between the two.
        /// </summary>
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.DoDragDrop(e.Item, DragDropEffects.Move);
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                this.DoDragDrop(e.Item, DragDropEffects.Copy);
            }
        }

        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever the source allows. DragOver narrows this to None when the target is
            // invalid.
            e.Effect = e.AllowedEffect; // Give feedback on the type of drag operation
        }

        /// <summary>
        /// Selects the node under the cursor, then sets the effect from ecm's check of the payload
        /// against that node. Any payload that is not a string, a QuadroCustomTag or a TreeNode
        /// ends with None.
        /// </summary>
        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            TreeView tvw = sender as TreeView;
            if (tvw == null) return;

            Point targetPoint = tvw.PointToClient(new Point(e.X, e.Y));

            // GetNodeAt returns null over empty space, so IsValidNode also gets a null target
            // there, meaning a drop at root level.
            tvw.SelectedNode = tvw.GetNodeAt(targetPoint);

            // check the datatype of the data being dragged
            // is it valid data to be dropped in this node ?
            if (e.Data.GetDataPresent(typeof(string)))
            {
                string obj = e.Data.GetData(typeof(string)) as string;
                if (ecm.IsValidNode(obj, tvw.SelectedNode))
                {
                    e.Effect = e.AllowedEffect;
                    return;
                }
            }
            else if (e.Data.GetDataPresent(typeof(QuadroCustomTag)))
            {
                QuadroCustomTag obj = e.Data.GetData(typeof(QuadroCustomTag)) as QuadroCustomTag;
                if (ecm.IsValidNode(obj, tvw.SelectedNode))
                {
                    e.Effect = e.AllowedEffect;
                    return;
                }
            }
            else if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode tnode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                // If the TreeNode payload reads back as null, the drop is still allowed here.
                if (tnode != null)
                {
                    if (ecm.IsValidNode(tnode, tvw.SelectedNode))
                    {
                        e.Effect = e.AllowedEffect;
                        return;
                    }
                }
                else
                {
                    e.Effect = e.AllowedEffect;
                    return;
                }
            }

            // if data is not valid or something else goes wrong
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Places the dropped item under the node at the drop point, or at root level when the drop
        /// lands on empty space. It then redraws so listeners see the new structure.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            TreeView tvw = sender as TreeView;
            if (tvw == null) return;
            Point targetPoint = tvw.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = tvw.GetNodeAt(targetPoint);
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                // normal TreeNode Dragging & Dropping
                TreeNode dropnode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (targetNode != null)
                {
                    // Blocks a drop onto the node itself or onto one of its descendants. Either
                    // move would make the node its own ancestor.
                    if (!dropnode.Equals(targetNode) && !ContainsNode(dropnode, targetNode))
                    {
                        if (e.Effect == DragDropEffects.Move)
                        {
                            // A node must be detached from its current collection before it is
                            // added to another.
                            dropnode.Remove();
                            targetNode.Nodes.Add(dropnode);
                        }
                        else if (e.Effect == DragDropEffects.Copy)
                        {
                            // The clone goes into the tree, and CloneNodeTags then gives the
                            // dragged source subtree fresh tag copies. The result is that the copy
                            // and the source do not share tag instances.
                            targetNode.Nodes.Add((TreeNode)dropnode.Clone());
                            CloneNodeTags(dropnode); // Clone node tags by crawling through each node tags in cloned node
                        }
                        targetNode.Expand();
                    }
                }
                else
                {
                    bool adddrop = false;
                    if (AllowMultiRoot)
                    {
                        adddrop = true;
                    }
                    else if (tvw.Nodes.Count == 0) // ok to drop if treeview empty
                    {
                        adddrop = true;
                    }
                    if (adddrop)
                    {
                        if (e.Effect == DragDropEffects.Move)
                        {
                            dropnode.Remove();
                            tvw.Nodes.Add(dropnode);
                        }
                        else if (e.Effect == DragDropEffects.Copy)
                        {
                            tvw.Nodes.Add((TreeNode)dropnode.Clone());
                            CloneNodeTags(dropnode); // Clone node tags by crawling through each node tags in cloned node
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent(typeof(string)))
            {
                string dropstring = e.Data.GetData(typeof(string)) as string;

                // A null result means ecm refused the string at this target. In that case nothing
                // is added and the effect is reset to None.
                TreeNode tnode=ecm.CreateNode(dropstring, targetNode);
                if (tnode != null)
                {
                    // Nodes created from a drop get the same context menu as those created from
                    // the menu, so the insert and remove commands work on them.
                    tnode.ContextMenuStrip = contextMenuStrip_TreeNodeOP;
                    if (targetNode != null)
                    {
                        targetNode.Nodes.Add(tnode);
                        targetNode.Expand();
                    }
                    else
                    {
                        bool adddrop = false;
                        if (AllowMultiRoot)
                        {
                            adddrop = true;
                        }
                        else if (tvw.Nodes.Count == 0) // ok to drop if treeview empty
                        {
                            adddrop = true;
                        }
                        if (adddrop)
                        {
                            tvw.Nodes.Add(tnode);
                        }
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if (e.Data.GetDataPresent(typeof(QuadroCustomTag)))
            {
                // quadro mt+differenziale

                QuadroCustomTag dropquadro = e.Data.GetData(typeof(QuadroCustomTag)) as QuadroCustomTag;
                TreeNode tnode = ecm.CreateNode(dropquadro, targetNode);
                if (tnode != null)
                {
                    tnode.ContextMenuStrip = contextMenuStrip_TreeNodeOP;
                    if (targetNode != null)
                    {
                        targetNode.Nodes.Add(tnode);
                        targetNode.Expand();
                    }
                    else
                    {
                        bool adddrop = false;
                        if (AllowMultiRoot)
                        {
                            adddrop = true;
                        }
                        else if (tvw.Nodes.Count == 0) // ok to drop if treeview empty
                        {
                            adddrop = true;
                        }
                        if (adddrop)
                        {
                            tvw.Nodes.Add(tnode);
                        }
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }

            // Runs after every drop, including rejected ones, so listeners always get a fresh
            // list.
            draw();
        }

        /// <summary>
        /// Walks the subtree depth first and replaces each Tag with the result of its NodeTag
        /// Clone.
        /// </summary>
        private void CloneNodeTags(TreeNode nodetoclone)
        {
            // Deep clone using a custom clone method to copy instance data
            nodetoclone.Tag = (nodetoclone.Tag as NodeTag).Clone(); // We are assuming NodeTag type since this only works when cloning from valid node container
           
            foreach (TreeNode tn in nodetoclone.Nodes)
            {
                CloneNodeTags(tn);
            }
        }

        /// <summary>
        /// Reports whether node1 is a proper ancestor of node2 by walking up node2's parents. For A
        /// &gt; B &gt; C, ContainsNode(A, C) checks C.Parent = B, which is not A, then recurses to
        /// B, whose parent is A, and returns true.
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            //check the parent node of the second node.
            if (node2.Parent == null) return false;
            if (node2.Parent.Equals(node1)) return true;

            //If the parent node is not null or equal to the first node 
            //then we will check the parent node of the second node for further searching
            return ContainsNode(node1, node2.Parent);
        }

        #endregion

        #region CONTEXTMENU
        
        /// <summary>
        /// Adds a node of the given component code under parentnode, or at root level when
        /// parentnode is null. A null result from ecm means the code is not allowed there: nothing
        /// changes and no redraw happens.
        /// </summary>
        private void AddNode(string tag, TreeNode parentnode)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;

            TreeNode tnode =ecm.CreateNode(tag,parentnode);
            if (tnode!=null)
            {
                tnode.ContextMenuStrip = contextMenuStrip_TreeNodeOP;
                if (parentnode!=null)
                {
                    parentnode.Nodes.Add(tnode);
                    parentnode.Expand();
                }
                else
                {
                    if (AllowMultiRoot)
                    {
                        tvw.Nodes.Add(tnode);
                    }
                    else
                    {
                        if (tvw.Nodes.Count == 0) // ok to drop if treeview empty
                        {
                            tvw.Nodes.Add(tnode);
                        }
                    }
                }
                draw();
            }
        }

        /// <summary>
        /// Removes the selected node while keeping its children: a leaf is just removed, otherwise
        /// each child is added to the removed node's former parent, or to the tree's root level if
        /// it had none.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;

            if (tvw.SelectedNode == null) return;

            TreeNode tnode = tvw.SelectedNode;
            // The selection is cleared before the node leaves the tree, so SelectedNode never
            // points at a detached node.
            tvw.SelectedNode = null;

            if (tnode.Nodes.Count == 0)
            {
                tnode.Remove();
            }
            else
            {
                TreeNode parentnode = tnode.Parent;
                if (parentnode != null)// add all subnodes to parent node
                {
                    tnode.Remove();

                    foreach (TreeNode tnode2 in tnode.Nodes)
                    {
                        parentnode.Nodes.Add(tnode2);
                    }
                }
                else//add all subnodes to tvw
                {
                    tnode.Remove();

                    foreach (TreeNode tnode2 in tnode.Nodes)
                    {
                        tvw.Nodes.Add(tnode2);
                    }
                }
            }

            // Tells listeners that nothing is selected any more, then redraws.
            dc.Invoke(null);
            draw();
        }

        /// <summary>
        /// Removes the selected node together with its whole subtree.
        /// </summary>
        private void removeBrenchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;

            if (tvw.SelectedNode == null) return;

            TreeNode tnode = tvw.SelectedNode;
            tvw.SelectedNode = null;//deselect node before deleting

            tnode.Remove();
            dc.Invoke(null);
            draw();
        }
        
        private void magnetotermicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;
            // Each insert command passes its own component code with the selected node as parent.
            // With no selection the new node goes to root level.
            AddNode("MT", tvw.SelectedNode);
        }

        private void differenzialePuroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;
            AddNode("DIFF", tvw.SelectedNode);
        }

        private void bloccoMTDiffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;
            AddNode("MTDIFF", tvw.SelectedNode);
        }

        private void utilizzatoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;
            AddNode("LOAD",tvw.SelectedNode);
        }

        #endregion

        #region Operations On Quadri

        /// <summary>
        /// The default name comes from the current tab count: with two tabs open, the new one is
        /// "Quadro 3", and its TreeView is named "treeView3".
        /// </summary>
        private void AddNewQuadro()
        {
            string name = "Quadro " + (tabControl_Quadro.TabPages.Count + 1);

            // Create the TabPage.
            TabPage tabPage = new TabPage(name);

            // Create a TreeView
            TreeView tvw = new TreeView();
            // Each tab's tree gets the drag, drop and selection handlers that the designer
            // otherwise wires only on designer-made controls. Without them the new tree would
            // neither accept drops nor raise selection events.
            tvw.AllowDrop = true;
            tvw.Dock = DockStyle.Fill;
            tvw.FullRowSelect = true;
            tvw.HideSelection = false;
            tvw.Location = new System.Drawing.Point(3, 3);
            tvw.Name = "treeView" + (tabControl_Quadro.TabPages.Count + 1);
            tvw.Size = new System.Drawing.Size(135, 182);
            tvw.ItemDrag += new ItemDragEventHandler(treeView1_ItemDrag);
            tvw.DragEnter += new DragEventHandler(treeView1_DragEnter);
            tvw.DragOver += new DragEventHandler(treeView1_DragOver);
            tvw.DragDrop += new DragEventHandler(treeView1_DragDrop);
            tvw.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            tvw.ContextMenuStrip = contextMenuStrip_TreeNodeOP;
            // The Quadro on the Tag keeps the name, measures and box layout between redraws. Only
            // its Tree is replaced, by CreateQuadri.
            tvw.Tag = new Quadro(new Tree(), new QuadroMeasures(name), new BoxDisposition());
            //Add the TreeView to the TabPage.
            tabPage.Controls.Add(tvw);

            // Add the TabPage to this TabControl.
            tabControl_Quadro.TabPages.Add(tabPage);
        }

        /// <summary>
        /// Asks for confirmation, then reminds the user to check relations between Quadri before
        /// removing the tab and redrawing.
        /// </summary>
        private void DeleteSelQuadro()
        {
            TabPage tabPage = tabControl_Quadro.SelectedTab;
            if (tabPage == null) return;

            DialogResult dr = MessageBox.Show("Attenzione, si è sicuri di voler cancellare il quadro ?", "Richiesta conferma cancellazione", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dr == DialogResult.Yes)
            {
                MessageBox.Show("Attenzione, controllare eventuali relazioni tra quadri", "Avviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                tabControl_Quadro.TabPages.Remove(tabPage);
                draw();
            }
        }

        #endregion

        /// <summary>
        /// Redraws so listeners see the newly selected Quadro, then reports that tab's selected
        /// component, or null when there is no node, no Tag or a Tag that is not a component.
        /// </summary>
        private void tabControl_Quadro_SelectedIndexChanged(object sender, EventArgs e)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;

            draw();

            TreeNode tnode = tvw.SelectedNode;
            if (tnode == null)
            {
                dc.Invoke(null);
                return;
            }
            
            if (tnode.Tag == null)
            {
                dc.Invoke(null);
                return;
            }
            IElectricComponents iec = tnode.Tag as IElectricComponents;
            if (iec == null)
            {
                dc.Invoke(null);
                return;
            }
            dc.Invoke(iec);
        }

        private void toolStripButton_new_Click(object sender, EventArgs e)
        {
            AddNewQuadro();
        }

        private void toolStripButton_delete_Click(object sender, EventArgs e)
        {
            DeleteSelQuadro();
        }
        
        /// <summary>
        /// Returns the first TreeView found in the selected tab's controls, or null when there are
        /// no tabs or nothing is selected.
        /// </summary>
        private TreeView GetSelectedQuadro()
        {
            if (this.tabControl_Quadro.TabCount == 0) return null;

            TabPage tp = this.tabControl_Quadro.SelectedTab;
            if (tp == null) return null;

            foreach (Control p in tp.Controls)
            {
                if (p is TreeView)
                {
                    TreeView tv = p as TreeView;
                    return tv;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the list first and only then asks for the selected Quadro. GetSelQuadro reads
        /// Quadro.Tree, which CreateQuadri has just refreshed.
        /// </summary>
        public void draw()
        {
            // Call delegate to refresh drawingpanels
            List<Quadro> myquadri = CreateQuadri();
            if (myquadri != null)
            {
                if (dd != null)
                {
                    Quadro selquadro=GetSelQuadro();
                    dd.Invoke(myquadri, selquadro);
                }
            }
        }

        /// <summary>
        /// Returns one Quadro per tab that has a TreeView, in tab order. It may be empty but is
        /// never null.
        /// </summary>
        private List<Quadro> CreateQuadri()
        {
            List<Quadro> quadri = new List<Quadro>();
            foreach (TabPage tp in this.tabControl_Quadro.TabPages)
            {
                TreeView tvw = null;
                foreach (Control p in tp.Controls)
                {
                    if (p is TreeView)
                    {
                        tvw = p as TreeView;
                        break;
                    }
                }

                if (tvw != null)
                {
                    // read properties from treeview
                    Quadro oldq = tvw.Tag as Quadro;

                    // The raw nodes are turned into a new tree, using the Quadro's stored measures
                    // and layout.
                    Quadro q = Treemanager.ConvertFromRawDataToQuadro(tvw, oldq.Measures, oldq.BoxDisposition);
                    if (q != null)
                    {
                        // Only the Tree is copied onto the Quadro held by the TreeView. The same
                        // instances are returned each time, so changes the details dialog made to
                        // them survive. Tabs whose conversion returns null are left out of the
                        // list.
                        oldq.Tree = q.Tree;
                        if (oldq != null) quadri.Add(oldq);
                    }
                }
            }

            return quadri;
        }

        /// <summary>
        /// Replaces every tab with one per loaded Quadro. A first pass creates and names the tabs,
        /// and a second pass fills each tree and attaches its Quadro.
        /// </summary>
        private void CreateQuadri(List<Quadro> newquadri)
        {
            tabControl_Quadro.TabPages.Clear();
            foreach (Quadro q in newquadri)
            {
                AddNewQuadro();

                // A null NomeQuadro keeps the default "Quadro N" text that AddNewQuadro set.
                if (q.Measures.NomeQuadro != null)
                {
                    tabControl_Quadro.TabPages[tabControl_Quadro.TabPages.Count - 1].Text =
                        q.Measures.NomeQuadro;
                }
            }

            // i follows newquadri in tab order. This works because the first pass created exactly
            // one tab, with one TreeView, per Quadro, in list order.
            int i = 0;
            {
                foreach (TabPage tp in this.tabControl_Quadro.TabPages)
                {
                    TreeView tvw = null;
                    foreach (Control p in tp.Controls)
                    {
                        if (p is TreeView)
                        {
                            tvw = p as TreeView;
                        }
                    }
                    if (tvw != null)
                    {
                        // write properties to treeview
                        Treemanager.ConvertFromQuadroToRawData(tvw, newquadri[i]);
                        // The loaded Quadro takes the place of the blank one AddNewQuadro stored,
                        // so its measures and layout are used in later redraws.
                        tvw.Tag = newquadri[i];
                        i++;
                    }
                }
            }
        }

        private void toolStripButton_Refresh_Click(object sender, EventArgs e)
        {
            draw();
        }

        public void Redraw()
        {
            draw();
        }

        /// <summary>
        /// Must be called before the Properties or Relations dialogs are opened, or those dialogs
        /// receive null display settings.
        /// </summary>
        public void SetSettings(ApplicationSettings settings)
        {
            QuadroBoxDisplayPropertyes = settings.QuadroBoxDisplayPropertyes;
            RelationDisplayPropertyes = settings.QuadroRelationDisplayPropertyes;
        }

        /// <summary>
        /// Opens the details dialog only for a Quadro whose tree has a root node with a Tag. The
        /// dialog gets the Quadro instance held by the TreeView.
        /// </summary>
        private void toolStripButton_Properties_Click(object sender, EventArgs e)
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw == null) return;

            Quadro q = tvw.Tag as Quadro;
            if (q.Tree.RootNode == null) return;
            if (q.Tree.RootNode.Tag == null) return;

            Norrarel.ToolsPrograms.QuadroDrawer.Box.Form_QuadroDetails frm =
                new Norrarel.ToolsPrograms.QuadroDrawer.Box.Form_QuadroDetails();
            frm.SetQuadro(q);
            frm.SetSettings(QuadroBoxDisplayPropertyes);

            frm.ShowDialog();
            frm.Dispose();

            // The tab caption is refreshed from the Quadro after the modal dialog closes, so a
            // name change made there shows on the tab.
            tabControl_Quadro.SelectedTab.Text = q.Measures.NomeQuadro;
        }

        /// <summary>
        /// Builds the current Quadri list and shows them, with the relation display settings, in a
        /// modal dialog. Layout is suspended while the dialog is open.
        /// </summary>
        private void toolStripButton_Relations_Click(object sender, EventArgs e)
        {
            List<Quadro> myquadri = CreateQuadri();
            if (myquadri == null) return;
            this.SuspendLayout();
            Norrarel.ToolsPrograms.QuadroDrawer.Relations.Form_QuadroRelations frm =
               new Norrarel.ToolsPrograms.QuadroDrawer.Relations.Form_QuadroRelations();
            frm.SetQuadri(myquadri, RelationDisplayPropertyes);

            frm.ShowDialog();
            frm.Dispose();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Returns the selected tab's Quadro only when its tree has a root node with a Tag. An
        /// empty Quadro yields null.
        /// </summary>
        public Quadro GetSelQuadro()
        {
            TreeView tvw = GetSelectedQuadro();
            if (tvw != null)
            {
                Quadro q = tvw.Tag as Quadro;
                if (q.Tree.RootNode != null && q.Tree.RootNode.Tag != null)
                {
                    return q;
                }
            }
            return null;
        }

        public List<Quadro> GetQuadri()
        {
            return CreateQuadri();
        }

        public void Save(Stream myStream, ref IFormatter formatter, string filename)
        {
            Serialize(myStream, ref formatter, filename);
        }

        public void Open(Stream myStream, ref IFormatter formatter, string filename)
        {
            DeSerialize(myStream, ref formatter, filename);
        }

        /// <summary>
        /// Stream layout: the Quadro count as an int, followed by each Quadro's own serialized data
        /// in tab order. DeSerialize reads the same sequence, so the two must change together.
        /// </summary>
        private void Serialize(Stream myStream, ref IFormatter formatter, string filename)
        {
            List<Quadro> quadri = CreateQuadri();
            if (quadri != null)
            {
                formatter.Serialize(myStream, quadri.Count);
                foreach (Quadro q in quadri)
                {
                    q.Serialize(myStream, ref formatter, filename);
                }
            }
        }

        private void DeSerialize(Stream myStream, ref IFormatter formatter, string filename)
        {
            List<Quadro> quadri = new List<Quadro>();

            // The count read first tells how many Quadro records follow.
            int count = (int)formatter.Deserialize(myStream);
            for (int i = 0; i < count; i++)
            {
                // Each record is read into a blank Quadro and filled in place from the stream.
                Quadro q = new Quadro(new Tree(), new QuadroMeasures(), new BoxDisposition());
                q.DeSerialize(myStream, ref formatter, filename);

                quadri.Add(q);
            }
            // The tabs are rebuilt from the loaded list, then draw passes the result to listeners.
            CreateQuadri(quadri);
            draw();
        }

        /// <summary>
        /// Every help request from this control opens the same known-category topic, whichever
        /// control raised it.
        /// </summary>
        private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            GuideCommand.ShowTopic(new Topic(
                    Topic.SearchTypeEnum.KnownCategory, "QUADRIVIEW"));
        }
    }
}
