/*
 * Keeps a hierarchy of Node objects under a single root and gives each added node its owning tree,
 * its parent, a depth level and an id. Counting and flattening walk the hierarchy recursively in
 * pre-order and use instance fields as accumulators, so each call resets that field first.
 * Serialize writes a presence flag before the root's own data, and DeSerialize reads that flag
 * first, so the two methods must keep the same order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Norrarel
{
    public class Tree
    {
        protected Node _RootNode;

        /// <summary>
        /// Accumulator for CountNodes, reset at the start of each count.
        /// </summary>
        private int NodeCount = 0;
        /// <summary>
        /// Replaced on every ConvertToArray call; the list returned to the caller is this same
        /// object.
        /// </summary>
        private List<Node> NodeList;

        public Tree()
        {
            _RootNode = new Node();
            _RootNode.Level = 0;
            _RootNode.Parent = null;
            _RootNode.Tag = null;
            // The root id is "Root_" followed by the node's hash code.
            _RootNode.Id = "Root_" + _RootNode.GetHashCode().ToString();
            _RootNode.ParentTree = this;
        }

        public virtual Node RootNode
        {
            get { return _RootNode; }
            set { _RootNode = value; }
        }

        public Tree(Tree tree) { if (tree._RootNode != null) _RootNode = (Node)tree._RootNode.Clone(); }
        public virtual object Clone() { return new Tree(this); }
        public virtual void Dispose()
        {
            if (_RootNode != null)
            {
                _RootNode.Dispose();
            }
            _RootNode = null;
        }

        /// <summary>
        /// Counts the given node and all of its descendants. A root with two children, one of which
        /// has a child of its own, gives 4; a null node gives 0.
        /// </summary>
        public virtual int CountNodes(Node node)
        {
            if (node == null) return 0;
            NodeCount = 0; NodeCnt(node);
            return NodeCount;
        }
        protected void NodeCnt(Node node)
        {
            NodeCount++;
            foreach (Node sottonodo in node.Child) NodeCnt(sottonodo);
        }

        /// <summary>
        /// Lists the given node first and then each child subtree in order, which is pre-order; a
        /// null node returns null instead of an empty list.
        /// </summary>
        public virtual List<Node> ConvertToArray(Node node)
        {
            if (node == null) return null;
            NodeList = new List<Node>();
            ConvertToArrayRec(node);
            return NodeList;
        }
        private void ConvertToArrayRec(Node node)
        {
            NodeList.Add(node);
            foreach (Node sottonodo in node.Child)
                ConvertToArrayRec(sottonodo);
        }

        public bool AddNode(Node NewNode, Node Parent)
        {
            if (NewNode == null) return false;
            // Returns false and changes nothing when either argument is null.
            if (Parent == null) return false;
            NewNode.ParentTree = this;
            // Levels grow by one per generation, so a child of the root (level 0) gets level 1.
            NewNode.Level = Parent.Level + 1;
            NewNode.Parent = Parent;
            NewNode.Id = GenerateNodeId(Parent, NewNode);
            Parent.Child.Add(NewNode);
            return true;
        }
        public virtual bool AddNode(Node NewNode) { return AddNode(NewNode, RootNode); }

        public string GenerateNodeId(Node Parent, Node NewNode)
        {
            string id;
            // The id is only the new node's hash code written as a decimal string; the parent
            // plays no part in it.
            id = NewNode.GetHashCode().ToString();
            return id;
        }

        public virtual void Serialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename)
        {
            if (RootNode != null)
            {
                // The flag tells DeSerialize whether root data follows in the stream.
                formatter.Serialize(myStream, true);
                _RootNode.Serialize(myStream, ref formatter, filename);
            }
            else
                formatter.Serialize(myStream, false);
        }
        public virtual void DeSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename)
        {
            // The current root and its Tag are disposed before anything is read from the stream.
            if (_RootNode != null)
            {
                if (_RootNode.Tag != null)
                {
                    _RootNode.Tag.Dispose();
                }
                _RootNode.Dispose();
            }

            bool val = (bool)formatter.Deserialize(myStream);

            if (val)
            {
                _RootNode = new Node();
                _RootNode.DeSerialize(this, myStream, ref formatter, filename);
            }
        }
    }
}
