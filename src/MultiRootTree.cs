/*
 * Keeps a tree with any number of top-level nodes in a list, and overrides Tree's single-root
 * members to act over all roots. AddNode marks a node as a level-0 root of this tree, while the
 * RootNode setter only appends it. Serialize writes a flag, a count and then each root in list
 * order, and DeSerialize reads them back in that same order, so the two must change together.
 * NodeCount and NodeList are scratch fields reset by each count or flatten call.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Norrarel {
    public class MultiRootTree : Tree {

        private List<Node> _Roots;
        public List<Node> Roots {
            get { return _Roots; }
            set { _Roots = value; }
        }

        private int NodeCount;
        /// <summary>
        /// Reading gives the first root, or null for a null or empty list. Writing appends instead
        /// of replacing, skips null, and leaves ParentTree, Level and Id unset, unlike AddNode.
        /// </summary>
        public override Node RootNode {
            get { return _Roots == null ? null : (_Roots.Count == 0 ? null : _Roots[0]); }
            set {
                if(_Roots == null)
                    _Roots = new List<Node>();

                if(value != null)
                    _Roots.Add(value);
            }
        }
        private List<Node> NodeList;

        public MultiRootTree()
            : base() {
            _Roots = new List<Node>();
        }

        public MultiRootTree(MultiRootTree tree) {
            if(_Roots == null)
                _Roots = new List<Node>();

            if(tree._Roots != null) {
                // Each root is cloned through its own Clone, so the copy shares no root objects
                // with tree.
                foreach(Node root in tree._Roots)
                    _Roots.Add((Node)root.Clone());
            }
        }

        public override object Clone() {
            return new MultiRootTree(this);
        }

        /// <summary>
        /// Each root is disposed and then the list is emptied, though the list object itself is
        /// kept.
        /// </summary>
        public override void Dispose() {
            if(_Roots != null)
                foreach(Node root in _Roots)
                    root.Dispose();

            _Roots.Clear();
        }

        public override bool AddNode(Node NewNode) {
            if(NewNode == null) return false;
            if(_Roots == null) _Roots = new List<Node>();

            // Every added node becomes a root: it gets level 0 and an Id generated with no parent.
            NewNode.ParentTree = this;
            NewNode.Level = 0;
            NewNode.Id = GenerateNodeId(null, NewNode);
            _Roots.Add(NewNode);
            return true;
        }

        /// <summary>
        /// The node argument is ignored. The total always covers every root and is 0 when the root
        /// list is null.
        /// </summary>
        public override int CountNodes(Node node) {
            NodeCount = 0;
            if(_Roots != null) {
                foreach(Node root in _Roots)
                    NodeCnt(root);
            } else
                return 0;

            return NodeCount;
        }

        /// <summary>
        /// Flattens depth-first in pre-order: roots A (children B, C) and D give A, B, C, D.
        /// Returns null for a null root list, otherwise a new list on each call.
        /// </summary>
        public List<Node> ConvertToArray() {
            if(_Roots == null) return null;
            NodeList = new List<Node>();
            foreach(Node root in _Roots) { ConvertToArrayRec(root); }
            return NodeList;
        }
        private void ConvertToArrayRec(Node node) {
            NodeList.Add(node);
            foreach(Node n in node.Child)
                ConvertToArrayRec(n);
        }

        public override void Serialize(Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename) {
            if(_Roots != null && _Roots.Count > 0) {
                // Writes true, then the root count, then each root's own data. A null or empty
                // list writes only false.
                formatter.Serialize(myStream, true);
                formatter.Serialize(myStream, _Roots.Count);
                foreach(Node root in _Roots)
                    root.Serialize(myStream, ref formatter, filename);
            } else {
                formatter.Serialize(myStream, false);
            }
        }

        public override void DeSerialize(Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename) {
            // Existing roots are disposed and cleared before reading, so the loaded roots replace
            // them.
            if(_Roots != null)
                foreach(Node root in _Roots)
                    root.Dispose();

            _Roots.Clear();

            bool b = (bool)formatter.Deserialize(myStream);

            if(b) {
                int c = (int)formatter.Deserialize(myStream);
                for(int i = 0; i < c; i++) {
                    Node root = new Node();
                    // Each root is rebuilt by Node.DeSerialize with this tree passed in.
                    root.DeSerialize(this, myStream, ref formatter, filename);
                    _Roots.Add(root);
                }
            }
        }
    }
}
