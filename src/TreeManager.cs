/*
 * Converts between a WinForms TreeView and the program's own Tree of Node objects, which is
 * wrapped in a Quadro. Going in, the view's first root is walked recursively, one Node per
 * TreeNode. Each Node takes the same tag object, which must be both a NodeTag and an
 * IElectricComponents. Going out, the view is rebuilt from a Quadro's root or from each root of a
 * MultiRootTree. GetCheckedNodes collects checked nodes at every depth, and the class keeps no
 * state between calls.
 */
namespace Norrarel
{
    public class TreeManager
    {
        public TreeManager()
        {
        }

        /// <summary>
        /// Returns null when measures or the view is missing, or when the view is empty. Only the
        /// first top-level node is converted, and any other roots are ignored.
        /// </summary>
        public Quadro ConvertFromRawDataToQuadro(System.Windows.Forms.TreeView treeview, QuadroMeasures measures, BoxDisposition disposition)
        {
            if (measures == null)
            {
                return null;
            }
            if (treeview == null)
            {
                return null;
            }
            if (treeview.Nodes.Count == 0)
            {
                return null;
            }
            System.Windows.Forms.TreeNode treenode = treeview.Nodes[0];
            if (treenode == null)
            {
                return null;
            }
            // A null parent tells TreeCopyNavigate that its first node is the root.
            Node node = null;
            Tree tree = new Tree();
            TreeCopyNavigate(treenode, node, tree);
            Quadro quedro = new Quadro(tree, measures, disposition);
            return quedro;
        }

        private void TreeCopyNavigate(System.Windows.Forms.TreeNode Node, Node Parenttnode, Tree maintree)
        {
            Node node = new Node();
            node.ParentTree = maintree;
            // A tag that is null or not a NodeTag throws with an inner exception giving the
            // reason. The half-built tree is local and is simply dropped.
            NodeTag tag = Node.Tag as NodeTag;
            if (tag == null)
            {
                throw new System.Exception("Internal error", new System.Exception("Node tag must inherit NodeTag interface"));
            }
            if (!(tag is IElectricComponents))
            {
                throw new System.Exception("Internal error", new System.Exception("Node tag must inherit IelectricComponets interface"));
            }
            node.Tag = (IElectricComponents)tag;
            IElectricComponents componentdata = Node.Tag as IElectricComponents;
            node.Name = componentdata.Name;
            // Only the root is given a level here.
            if (Parenttnode == null)
            {
                maintree.RootNode = node;
                node.Level = 0;
            }
            else
            {
                maintree.AddNode(node, Parenttnode);
            }
            // Parents are added before their children, so AddNode always receives a parent that is
            // already in the tree.
            foreach (System.Windows.Forms.TreeNode treenode in Node.Nodes)
            {
                TreeCopyNavigate(treenode, node, maintree);
            }
        }

        /// <summary>
        /// If any input is missing, the method returns before clearing, so the view keeps its
        /// current contents.
        /// </summary>
        public void ConvertFromQuadroToRawData(System.Windows.Forms.TreeView treeview, Quadro quadro)
        {
            if (quadro == null)
            {
                return ;
            }
            if (treeview == null)
            {
                return ;
            }
            if (quadro.Tree == null)
            {
                return ;
            }
            if (quadro.Tree.RootNode == null)
            {
                return ;
            }
            treeview.Nodes.Clear();
            System.Windows.Forms.TreeNode treenode = new System.Windows.Forms.TreeNode();
            // The whole subtree is filled in before its root is added to the view.
            TreeCopyNavigateA(treenode, quadro.Tree.RootNode);
            treeview.Nodes.Add(treenode);
            treeview.ExpandAll();
        }

        /// <summary>
        /// Shows every panel of a multi-root tree: one root per panel, tagged with its Quadro, with
        /// the panel's components below it.
        /// </summary>
        public void ConvertFromQuadroToRawData(System.Windows.Forms.TreeView treeview, MultiRootTree tree)
        {
            // There are no null checks here: a null view or tree throws. Each panel root's text
            // and tag are set directly, and only its children are copied recursively.
            treeview.Nodes.Clear();
            foreach (Node root in tree.Roots)
            {
                System.Windows.Forms.TreeNode treenode = new System.Windows.Forms.TreeNode(root.Name);
                treenode.Tag = root.Tag;
                foreach (Node nodechild in root.Child)
                {
                    System.Windows.Forms.TreeNode treenodechild = new System.Windows.Forms.TreeNode();
                    TreeCopyNavigateA(treenodechild, nodechild);
                    treenode.Nodes.Add(treenodechild);
                }
                treeview.Nodes.Add(treenode);
            }
            treeview.ExpandAll();
        }

        /// <summary>
        /// Every checked node of the view, at any depth.
        /// </summary>
        public System.Collections.Generic.List<System.Windows.Forms.TreeNode> GetCheckedNodes(System.Windows.Forms.TreeView treeview)
        {
            System.Collections.Generic.List<System.Windows.Forms.TreeNode> ret = new System.Collections.Generic.List<System.Windows.Forms.TreeNode>();
            GetCheckedNodesA(treeview.Nodes, ret);
            return ret;
        }

        /// <summary>
        /// Walks in preorder, so a checked parent comes before its checked descendants. Children of
        /// unchecked nodes are still searched.
        /// </summary>
        private void GetCheckedNodesA(System.Windows.Forms.TreeNodeCollection nodes, System.Collections.Generic.List<System.Windows.Forms.TreeNode> ret)
        {
            foreach (System.Windows.Forms.TreeNode treenode in nodes)
            {
                if (treenode.Checked) ret.Add(treenode);
                GetCheckedNodesA(treenode.Nodes, ret);
            }
        }

        /// <summary>
        /// Copies the name and tag, then recurses into each child in order, so the view mirrors the
        /// model's child order.
        /// </summary>
        private void TreeCopyNavigateA(System.Windows.Forms.TreeNode treenode, Node node)
        {
            treenode.Text = node.Name;
            treenode.Tag = (IElectricComponents)node.Tag;
            System.Windows.Forms.TreeNode treenodechild;
            foreach (Node nodechild in node.Child)
            {
                treenodechild = new System.Windows.Forms.TreeNode();
                TreeCopyNavigateA(treenodechild, nodechild);
                treenode.Nodes.Add(treenodechild);
            }
        }
    }
}
