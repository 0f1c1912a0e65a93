using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Norrarel
{
    /// <summary>
    /// Node whith ability to contain more Nodes, search in the brench or in the trunk.
    /// </summary>
    public class Node : System.ICloneable, IDisposable
    {

        //--------------references-----------------//
        /// <summary>
        /// Reference to the parent tree on this node.
        /// The ID assignment is to this Reference also
        /// </summary>
        public Tree ParentTree = null;
        //--------------References------------------//


        /// <summary>
        /// Non derived object holder/payload
        /// </summary>
        public NodeTag Tag = null;

        //-------------nodes--------------//


        /// <summary>
        /// Referencee to the Parrent node 
        /// </summary>
        public Node Parent = null;

        ///Store some extra pointers if the nodes are started from the parrent
        private Node FindedNode = null;

        /// <summary>
        /// Id of the node
        /// </summary>
        public string Id = "";

        /// <summary>
        /// Childs of the node
        /// </summary>
        public List<Node> Child = new List<Node>();

        /// <summary>
        /// The level of the node in the tree
        /// </summary>
        public int Level = -1;

        /// <summary>
        /// Name of the node
        /// Does not have to fit NTFS and ext2/3/4
        /// (Node it is not a file)
        /// </summary>
        public string Name = "";

        /// <summary>
        /// For speed posibility
        /// </summary>
        public Node(){}

        /// <summary>
        /// Copy constructor 
        /// </summary>
        /// <param name="Node"></param>
        public Node(Node node)
        {
            Copyvalues(node);
        }

        /// <summary>
        /// Cloning the node
        /// Include a new NodeTag if exist in henceforth named Node
        /// Ever childs not named later will be cloned aswell.
        /// </summary>
        /// <returns>Cloned Node with Child</returns>
        public object Clone()
        {
            return new Node(this);
        }

        /// <summary>
        /// rekursive copy values
        /// Should comply with both copyconstructors and does call clone method (IF EVER EXCIST)
        /// </summary>
        /// <param name="Node"></param>
        /// <param name="Nodetocopy"></param>
        private void Innercopyvalues(Node Node, Node Nodetocopy)
        {
            if (Nodetocopy == null)
            {
                return;
            }

            if (Node == null)
            {
                return;
            }

            // The Id is copied, so a clone compares equal to its source under operator ==.
            Node.Id = Nodetocopy.Id;
            Node.Level = Nodetocopy.Level;
            Node.Name = Nodetocopy.Name;
            // Parent and ParentTree are shared by reference, so a clone points at the original's
            // parent without being in that parent's Child list.
            Node.Parent = Nodetocopy.Parent;
            Node.ParentTree = Nodetocopy.ParentTree;

            if (Nodetocopy.Tag != null)
            {
                Node.Tag = Nodetocopy.Tag.Clone() as NodeTag;
            }

            foreach(Node node in Nodetocopy.Child)
            {
                if (node != null)
                {
                    // Clone goes back through the copy constructor, so the whole subtree is deep
                    // copied. Each copy's Parent then points at the new node instead of the
                    // source.
                    Node nodecopy = (Node)node.Clone();
                    nodecopy.Parent = Node;
                    // Children are appended, not replaced, so copying into a node that already has
                    // children keeps them.
                    Child.Add(nodecopy);
                }
            }
        }

        /// <summary>
        /// Copy values of node to this node.
        /// This should handle by both copyconstructor.
        /// </summary>
        /// <param name="Node"></param>
        public void Copyvalues(Node Node)
        {
            if (Node == null)
            {
                return;
            }

            Innercopyvalues(this, Node);
        }

        /// <summary>
        /// Clear values of this node
        /// Include clearing all childs and cleaning up
        /// nonderived Object for garbagecollector to be able to clean it up
        /// </summary>
        public void Clear()
        {
            Tag = null;
            Id = "";
            Parent = null;
            // This only drops the references. Children and Tag are not disposed, and ParentTree is
            // kept.
            Child.Clear();
            Level = -1;
            Name = "";
        }

        /// <summary>
        /// Add NewNode to this Node
        /// Memoryreferences and clone/copyconstructor of NewNode should be good to go.
        /// We set Parenttree in the new Node
        /// We set Parent in the NewNode to this node (The mother)
        /// We Create a Id for NewNode using the ID Assignment to Parenttree
        /// Level is incremented
        /// </summary>
        /// <param name="NewNode">Node to copy to Child nodes</param>
        /// <returns>Result is true if Node is not null</returns>
        public bool AddNode(Node NewNode)
        {
            if (NewNode == null)
            {
                return false;
            }

            // One deeper than this node: a root at level 0 gives children level 1, and a default
            // node at -1 gives 0.
            NewNode.Level = Level + 1;
            NewNode.Parent = this;
            NewNode.ParentTree = ParentTree;
            // ParentTree must be set on this node, or this call throws NullReferenceException.
            // Level, Parent and ParentTree of NewNode are already assigned when the tree generates
            // the Id.
            NewNode.Id = ParentTree.GenerateNodeId(this,NewNode);
            Child.Add(NewNode);

            return true;
        }

        /// <summary>
        /// Remove Oronly Node from Child of this Node
        /// </summary>
        /// <param name="Node"></param>
        /// <returns>Always false</returns>
        public bool Remove(Node Node)
        {
            if (Node == null)
            {
                return false;
            }

            int count = -1;
            int Index = -1;

            // Only the first direct child with a matching Id is removed. If none matches, Child is
            // unchanged. The removed node keeps its Parent reference.
            foreach (Node n in Child)
            {
                count++;
                if (n.Id == Node.Id)
                {
                    Index = count;
                    break;
                }
            }

            if (Index != -1)
            {
                Child.RemoveAt(Index);
            }

            return false;
        }

        /// <summary>
        /// Checks if a Node is in childs of that Node, Note not recursive.
        /// </summary>
        /// <param name="Node">The node to compare to childs</param>
        /// <returns>Bool if Node is in Childs of this Node</returns>
        public bool Contains(Node Node)
        {
            if (Node == null)
            {
                return false;
            }

            // Matching is by Id, not by reference, and only direct children are checked.
            foreach (Node n in Child)
            {
                if (n.Id == Node.Id)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Find a Node in Child of This Node
        /// </summary>
        /// <param name="NodeID">Pointer to Node if found a id match</param>
        /// <returns></returns>
        public Node Find(string NodeID)
        {
            foreach (Node n in Child)
            {
                if (NodeID == n.Id)
                {
                    return n;
                }
            }

            return null;
        }

        /// <summary>
        /// Find a node in this node.
        /// If findbrench is true and we do not find a match in first level of childs.
        /// We search level by level, brench by brench down in the tree.
        /// </summary>
        /// <param name="NodeID">What node we are looking for</param>
        /// <param name="findbrench">Should we search in levels of childes after we dose not have match in first level of childs</param>
        /// <returns></returns>
        public Node Find(string NodeID, bool findbrench)
        {

            if (findbrench == false)
            {
                return Find(NodeID);
            }

            // Reset first, because RecursiveFind stops as soon as FindedNode is non-null, so a
            // result left from an earlier search would be returned again.
            FindedNode = null;
            // The search starts at this node itself, so a matching Id on this node is also
            // returned. It runs depth-first: each child's whole subtree is searched before the
            // next sibling.
            RecursiveFind(NodeID, this);
            return FindedNode; ;
        }

        /// <summary>
        /// RecursiveFind a node in a brench
        /// We start on level 1 in Childs, ready to be a target of a brench search.
        /// </summary>
        /// <param name="NodeID">What node we are looking for</param>
        /// <param name="StartingNode">Where we runn the first level of childs</param>
        private void RecursiveFind(string NodeID, Node StartingNode)
        {
            if (FindedNode != null)
            {
                return;
            }

            if (StartingNode.Id == NodeID)
            {
                FindedNode = StartingNode;
            }

            foreach (Node n in StartingNode.Child)
            {
                if (NodeID == n.Id)
                {
                    FindedNode = n;
                    return;
                }

                RecursiveFind(NodeID, n);
            }
        }

        /// <summary>
        /// Compare OnlyNode ist a Is b.
        /// Remain overloading signature so its performed as observed.
        /// It should return true if a and b is the exact same bits.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns>bool if exact same</returns>
        public static bool operator ==(Node a, Node b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Id == b.Id;
        }

        /// <summary>
        /// Return true if a is not b
        /// Rmaining overloading signature so its performed as observed.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns>bool if a is not b</returns>
        public static bool operator !=(Node a, Node b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compare to obj if is node and call base
        /// if node is derived class class
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>bool</returns>
        public override bool Equals(object obj)
        {
            Node p = obj as Node;
            if ((object)p == null)
            {
                return false;
            }
            // base.Equals is reference equality, so this is only true for the same instance.
            return base.Equals(obj) && (Id == p.Id);
        }

        /// <summary>
        /// Compare to node p
        /// </summary>
        /// <param name="p"></param>
        /// <returns>bool</returns>
        public bool Equals(Node p)
        {
            return base.Equals((object)p) && (Id == p.Id);
        }

        /// <summary>
        /// Get hash code
        /// </summary>
        /// <returns>int</returns>
        public override int GetHashCode()
        {
            // Per-instance hash, in line with the reference check in Equals.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize a node to somesting e.x aq file or edit
        /// This node and all childs. (including all payloads) and all childs childs childs childs and so on.
        /// </summary>
        /// <param name="myStream">The Stream IO at work</param>
        /// <param name="formatter">a Serialization formatter e.x. XML or a Binary</param>
        /// <param name="filename">Not Used as ATM</param>
        public void Serialize(Stream myStream, ref IFormatter formatter, string filename)
        {
            SerializeRecoursive(myStream, ref formatter);
        }

        /// <summary>
        /// Rekursive write of this node, its payload and all its childs.
        /// </summary>
        /// <param name="myStream">The stream IO</param>
        /// <param name="formatter">The formatter XML or binary or war and pease</param>
        private void SerializeRecoursive(Stream myStream, ref IFormatter formatter)
        {
            // Field order here is the wire format that DeSerializeRecoursive reads back: Id,
            // Level, Name, Tag, child count, then each child's whole subtree depth-first. A root
            // with two leaf children is written as root fields, 2, child one fields, 0, child two
            // fields, 0. Parent and ParentTree are not written; they are restored from the
            // arguments on read.
            formatter.Serialize(myStream, this.Id);
            formatter.Serialize(myStream, this.Level);
            formatter.Serialize(myStream, this.Name);
            formatter.Serialize(myStream, Tag);
            formatter.Serialize(myStream, Child.Count);

            foreach(Node n in Child)
            {
                n.SerializeRecoursive(myStream, ref formatter);
            }
        }

        /// <summary>
        /// Deserialize a node from stream (Node and child)
        /// This node and cchilds is treated as they are supposed to. (include the magic current aka stream passing in payloads)
        /// </summary>
        /// <param name="tree">the tree this Node belong to.</param>
        /// <param name="myStream">The stream of IO</param>
        /// <param name="formatter">The formattter we will use</param>
        /// <param name="filename">Not used as ATM</param>
        public void DeSerialize(Tree tree, Stream myStream, ref IFormatter formatter, string filename)
        {
            DeSerializeRecoursive(tree, null, myStream, ref formatter);
        }

        /// <summary>
        /// Rekursive read of this node, its payload and all its childs.
        /// </summary>
        /// <param name="tree">the tree this Node belong to.</param>
        /// <param name="parent">the parent of this Node</param>
        /// <param name="myStream">The stream IO</param>
        /// <param name="formatter">The formatter XML or binary or war and pease</param>
        private void DeSerializeRecoursive(Tree tree, Node parent, Stream myStream, ref IFormatter formatter)
        {
            this.ParentTree = tree;
            this.Parent = parent;
            // Each cast must match the type written at the same position, or it throws
            // InvalidCastException. Level is taken as stored, not recomputed from the parent.
            this.Id = (string)formatter.Deserialize(myStream);
            this.Level = (int)formatter.Deserialize(myStream);
            this.Name = (string)formatter.Deserialize(myStream);
            this.Tag = (NodeTag)formatter.Deserialize(myStream);
            int count = (int)formatter.Deserialize(myStream);

            for (int i = 0; i < count;i++ )
            {
                // Each child is built empty and then fills itself from the stream with this node
                // as its parent, consuming its whole subtree before the next sibling is read.
                Node n = new Node();
                n.DeSerializeRecoursive(tree, this, myStream, ref formatter);
                Child.Add(n);
            }
        }
        #region IDisposable Members
        /// <summary>
        /// Dispose the node and make sure we are chleand for IO (if timing and settings is right)
        /// </summary>
        public void Dispose()
        {
            // Disposes Tag and recurses through the subtree, but leaves Tag and Child in place.
            if(Tag != null)
                Tag.Dispose();
            foreach(Node n in Child)
            {
                if(n != null)
                    n.Dispose();
            }
        }
        #endregion
    }
}
