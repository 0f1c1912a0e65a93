/*
 * Lets users rearrange the nodes of a TreeView by dragging them with the left mouse button.
 * ItemDrag starts a move that carries the TreeNode itself. DragOver selects the node under the
 * cursor as a highlight and accepts only TreeNode data. DragDrop reparents the dragged node as the
 * last child of the node under the cursor, or as the last root node when the drop lands on empty
 * space. ContainsNode keeps a node from being dropped into its own subtree.
 */
namespace Norrarel.Guide.Editor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// <para>A <b>TreeView</b> derived class that have auto-ordering proprieties.</para>
    /// </summary>
    public class AutoOrderingTreeView : TreeView
    {

        private System.ComponentModel.IContainer components;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <b>AutoOrderingTreeView</b> class.
        /// </summary>
        public AutoOrderingTreeView()
        {
            // Creates the components container that Dispose releases.
            InitializeComponent();

            // Register for drag/drop events.
            this.DragDrop  += new DragEventHandler(treeViewContext_DragDrop);
            this.ItemDrag  += new ItemDragEventHandler(treeViewContext_ItemDrag);
            this.DragEnter += new DragEventHandler(treeViewContext_DragEnter);
            this.DragOver  += new DragEventHandler(treeViewContext_DragOver);
            // Without AllowDrop the control raises none of the drag events registered above.
            this.AllowDrop = true;
        }
        #endregion Constructors

        #region Treeview Events
        private void treeViewContext_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        private void treeViewContext_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever the source allows; DragOver narrows this as the cursor moves.
            e.Effect = e.AllowedEffect;
        }

        private void treeViewContext_DragOver(object sender, DragEventArgs e)
        {
            TreeView treeView = sender as TreeView;
            if (treeView == null)
            {
                return;
            }

            // retrieve the client coordinates of the drop location
            System.Drawing.Point targetPoint = treeView.PointToClient(new System.Drawing.Point(e.X, e.Y));

            // select the node at the current location
            treeView.SelectedNode = treeView.GetNodeAt(targetPoint);

            //To retrieve Treenodes
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

                if (draggedNode != null)
                {
                    e.Effect = e.AllowedEffect;
                }
                else
                {
                    e.Effect = e.AllowedEffect;
                }
            }
            else
            {
                // Any data other than a TreeNode gets the no-drop cursor.
                e.Effect = DragDropEffects.None;
            }
        }

        private void treeViewContext_DragDrop(object sender, DragEventArgs e)
        {
            TreeView treeView = sender as TreeView;

            if (treeView == null)
            {
                return;
            }

            // retrieve the client coordinates of the drop location
            System.Drawing.Point targetPoint = treeView.PointToClient(new System.Drawing.Point(e.X, e.Y));

            // retrieve the node at the drop location
            TreeNode targetNode = treeView.GetNodeAt(targetPoint);

            //To retrieve Treenodes
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (targetNode != null)
                {
                    // Refuses a drop onto the node itself or onto one of its descendants, which
                    // would move the subtree inside itself; for A > B > C, dragging A onto C is
                    // refused.
                    if(!draggedNode.Equals(targetNode) && !this.ContainsNode(draggedNode, targetNode))
                    {
                    if (e.Effect == DragDropEffects.Move)
                    {
                        // The node is removed first because a TreeNode still bound to a tree
                        // cannot be added to another collection.
                        draggedNode.Remove();
                        targetNode.Nodes.Add(draggedNode);
                    }

                    //Ensure that the node we have dropped on is expanded.
                    targetNode.Expand();
                    }
                }
                else
                {
                    // With no node under the cursor, the dragged node moves to the end of the root
                    // collection.
                    if (e.Effect == DragDropEffects.Move)
                    {
                        draggedNode.Remove();
                        treeView.Nodes.Add(draggedNode);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when node1 is a proper ancestor of node2, found by walking node2's parent
        /// chain upward; reaching a root returns false. For A &gt; B &gt; C, ContainsNode(A, C)
        /// checks B, then A, and returns true.
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            if (node2.Parent == null) return false;
            if (node2.Parent.Equals(node1)) return true;

            return ContainsNode(node1, node2.Parent);
        }
        #endregion Treeview Events

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
