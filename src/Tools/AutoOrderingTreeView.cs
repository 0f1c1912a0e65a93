namespace Norrarel.Tools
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
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <b>AutoOrderingTreeView</b> class.
        /// </summary>
        public AutoOrderingTreeView()
        {
            // Creates the container that Dispose releases.
            InitializeComponent();

            // Register for group drag/drop events.
            GiveFeedback += new GiveFeedbackEventHandler(treeView_GiveFeedback);

            // AllowDrop is not set here, so these handlers only fire if the owner enables it.
            DragEnter    += new DragEventHandler(treeView_DragEnter);
            DragOver     += new DragEventHandler(treeView_DragOver);
            DragLeave    += new EventHandler(treeView_DragLeave);
            ItemDrag     += new ItemDragEventHandler(treeView_ItemDrag);
            DragDrop     += new DragEventHandler(treeView_DragDrop);
        }
        #endregion Constructors

        #region Treeview Events

        private void treeView_DragLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reselects the node under the cursor on every move. e.Effect is left as DragEnter set it.
        /// </summary>
        private void treeView_DragOver(object sender, DragEventArgs e)
        {
            // Drag and drop internal node,
            // select it on the treeview

            // Retrieve the client coordinates of the cursor.
            System.Drawing.Point targetPoint = PointToClient(new System.Drawing.Point(e.X, e.Y));
            
            // Select the node at the current location.
            SelectedNode = GetNodeAt(targetPoint);

            e.Data.GetDataPresent(typeof(string));
        }

        private void treeView_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the source offers, for any kind of data.
            e.Effect = e.AllowedEffect;
        }

        private void treeView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {            
        }

        //Called to initiate the dragging
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Move the dragged node when the left mouse button is used.
            if (e.Button == MouseButtons.Left)
            {
                // Move is the only effect offered. DoDragDrop returns only after the drag ends.
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Reorders root nodes only: the dragged node takes the target's index, read before the
        /// removal. With roots A B C, dropping A on C gives B C A, and dropping C on A gives C A B.
        /// </summary>
        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            TreeView treeView = sender as TreeView;

            if (treeView == null)
			{
				return;
			}

            // retrieve the client coordinates of the drop location
            System.Drawing.Point targetPoint = treeView.PointToClient(new System.Drawing.Point(e.X, e.Y));

            // retrieve the node at the drop location
            TreeNode targetNode=treeView.GetNodeAt(targetPoint);

            //To retrieve Treenodes
            if(e.Data.GetDataPresent(typeof(TreeNode)))
                {
                    TreeNode draggedNode=(TreeNode) e.Data.GetData(typeof(TreeNode));

                    // A drop on empty space leaves the order unchanged.
                    if (targetNode != null)
                    {

                        int index = Nodes.IndexOf(targetNode);
                        Nodes.Remove(draggedNode);
                        Nodes.Insert(index, draggedNode);

                        SelectedNode = draggedNode;

                    }
                }
        }
        #endregion Treeview Events

    }
}
