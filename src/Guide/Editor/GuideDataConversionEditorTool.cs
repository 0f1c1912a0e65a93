/*
 * Converts between a WinForms TreeView and a MultiRootTree, in both directions. Each top-level
 * TreeNode becomes a root Node, and each top-level Node becomes a top-level TreeNode. The two
 * private helpers then recurse depth-first to copy the children, so sibling order and nesting
 * carry over. Only the GuideContentItem held in each Tag is shared between the two structures.
 * Building a TreeView also sets each node's icon and text colour from that item.
 */
namespace Norrarel.Guide.Editor
{
    using System.Windows.Forms;

    public class GuideDataConversionEditorTool
    {

        #region  methods

        public GuideDataConversionEditorTool()
        {
        }

        #region  Get/Set  datas

        /// <summary> 
        /// Conver TreeView to multi-tree structure.
        /// </summary>
        public MultiRootTree ConvertToMultiRootTree(TreeView treeview)
        {
            MultiRootTree mrt = new MultiRootTree();
            Node node;

            foreach (TreeNode tn in treeview.Nodes)
            {
                node = new Node();
                // `as` yields null for a tag that is not a GuideContentItem, so such a node is
                // copied with a null Tag instead of throwing.
                node.Tag = tn.Tag as GuideContentItem;
                mrt.AddNode(node);

                // Recursing right after each root is added builds that root's whole subtree before
                // the next root starts.
                TreeviewNavigateAndCopy(tn, node);
            }

            return mrt;
        }

        /// <summary>
        /// Attaches a Node under parentNode for each child of treenode, then descends into that
        /// child.
        /// </summary>
        private void TreeviewNavigateAndCopy(TreeNode treenode, Node parentNode)
        {
            Node node;

            foreach (TreeNode tn in treenode.Nodes)
            {
                node = new Node();
                node.Tag = tn.Tag as GuideContentItem;
                parentNode.AddNode(node);

                TreeviewNavigateAndCopy(tn, node);
            }
        }

        /// <summary>
        /// Conver multi-tree structure to nested TreeView.
        /// </summary>
        public void ConvertToTreeView(TreeView treeview, MultiRootTree mrt)
        {
            // A null tree returns before the Clear below, so the existing view is left unchanged.
            if (mrt == null)
            {
                return;
            }

            // Clearing first makes the conversion replace the view's contents instead of appending
            // to them.
            treeview.Nodes.Clear();
            TreeNode tn;

            foreach (Node node in mrt.Roots)
            {
                tn = new TreeNode();
                // Every Tag must be a GuideContentItem here; a null Tag makes this dereference
                // throw.
                tn.Text = (node.Tag as GuideContentItem).Text;
                tn.Tag = node.Tag as GuideContentItem;

                // Documents use image 2 whether selected or not; other items switch from image 0
                // to image 1 when selected.
                if ((node.Tag as GuideContentItem).IsDocument)
                {
                    tn.ImageIndex = 2;
                    tn.SelectedImageIndex = 2;
                }
                else
                {
                    tn.ImageIndex = 0;
                    tn.SelectedImageIndex = 1;
                }
                if ((node.Tag as GuideContentItem).Visible)
                {
                    tn.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    // Items whose Visible flag is false are drawn in gray.
                    tn.ForeColor = System.Drawing.Color.Gray;
                }

                treeview.Nodes.Add(tn);

                MrtNavigateAndCopy(tn, node);
            }
        }

        /// <summary>
        /// Mirrors the root loop of ConvertToTreeView for each child of Node, nesting TreeNodes
        /// under parenttreenode.
        /// </summary>
        private void MrtNavigateAndCopy(TreeNode parenttreenode, Node Node)
        {
            TreeNode tn;

            foreach (Node node in Node.Child)
            {
                tn = new TreeNode((node.Tag as GuideContentItem).Text);
                tn.Tag = node.Tag as GuideContentItem;

                if ((node.Tag as GuideContentItem).IsDocument)
                {
                    tn.ImageIndex = 2;
                    tn.SelectedImageIndex = 2;
                }
                else
                {
                    tn.ImageIndex = 0;
                    tn.SelectedImageIndex = 1;
                }
                if ((node.Tag as GuideContentItem).Visible)
                {
                    tn.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    tn.ForeColor = System.Drawing.Color.Gray;
                }

                parenttreenode.Nodes.Add(tn);

                MrtNavigateAndCopy(tn, node);
            }
        }

        #endregion  Get/Set  datas 
        #endregion  methods
    }
}
