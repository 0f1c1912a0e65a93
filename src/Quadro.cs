/*
 * Represents a panel as a tree of components plus its measures and box layout, with an ID and
 * links to a parent ID and child IDs. Construction either adopts parts that are passed in or
 * creates empty ones. The copy constructor clones each non-null part and keeps the ID. Serialize
 * and DeSerialize write and read the parts in one fixed order on a shared stream and formatter,
 * with the tree first. Dispose is passed on only to the tree.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;

namespace Norrarel
{
    public class Quadro : NodeTag, ICloneable, IDisposable
    {
        #region Members

        private Tree _Tree;

        private QuadroMeasures _Measures;

        private BoxDisposition _BoxDisposition;

        private string _ID = string.Empty;

        private string _ParentID = string.Empty;

        private List<string> _ChildID = new List<string>();

        /// <summary>
        /// Neither the copy constructor nor the serialization methods touch this field, so it is
        /// lost on clone and on save and load.
        /// </summary>
        private object _Tag;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// The three parts are kept as given, not copied, and no null check is done.
        /// </summary>
        public Quadro(Tree tree, QuadroMeasures measures, BoxDisposition disposition)
        {
            _Tree = tree;
            _Measures = measures;
            _BoxDisposition = disposition;
            // The ID joins the hash code, the text _RND and a number from Commons.GenerateRandom.
            // For example, a hash of 12345 and a random 678 give 12345_RND678.
            _ID = GetHashCode().ToString() + "_RND" + Commons.GenerateRandom(10000).ToString();
        }

        public Quadro()
        {
            _Tree = new Tree();
            _Measures = new QuadroMeasures();
            _BoxDisposition = new BoxDisposition();
            _ID = GetHashCode().ToString() + "_RND" + Commons.GenerateRandom(10000).ToString();
        }

        /// <summary>
        /// Null source parts stay null here. The ID is kept, so the copy has the same identity as
        /// its source.
        /// </summary>
        public Quadro(Quadro quadro)
        {
            if (quadro._Measures != null)
            {
                _Measures = (QuadroMeasures)quadro._Measures.Clone();
            }
            if (quadro._Tree != null)
            {
                _Tree = (Tree)quadro._Tree.Clone();
            }
            if (quadro._BoxDisposition != null)
            {
                _BoxDisposition = (BoxDisposition)quadro._BoxDisposition.Clone();
            }
            _ID = quadro._ID.Clone() as string;
            _ParentID = quadro._ParentID;
            // A new list holds the same IDs, so adding or removing children on the copy leaves the
            // source's list unchanged.
            _ChildID = quadro._ChildID == null ? null : new List<string>(quadro._ChildID);
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new Quadro(this);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (_Tree != null)
                _Tree.Dispose();
        }

        #endregion


        public Tree Tree
        {
            get { return _Tree; }
            set { _Tree = value; }
        }

        public QuadroMeasures Measures
        {
            get { return _Measures; }
            set { _Measures = value; }
        }

        public BoxDisposition BoxDisposition
        {
            get { return _BoxDisposition; }
            set { _BoxDisposition = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }

        public List<string> ChildID
        {
            get { return _ChildID; }
            set { _ChildID = value; }
        }

        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// DeSerialize reads in exactly this order, so the two methods must change together. The
        /// tree writes its own data first, through the same formatter.
        /// </summary>
        public void Serialize(Stream myStream, ref IFormatter formatter, string filename)
        {
            _Tree.Serialize(myStream, ref formatter, filename);
            formatter.Serialize(myStream, _Measures);
            formatter.Serialize(myStream, _BoxDisposition);
            formatter.Serialize(myStream, _ID);
            formatter.Serialize(myStream, _ParentID);
            formatter.Serialize(myStream, _ChildID);
        }

        public void DeSerialize(Stream myStream, ref IFormatter formatter, string filename)
        {
            // _Tree must already be non-null. The remaining fields are replaced by what is read.
            _Tree.DeSerialize(myStream, ref formatter, filename);
            _Measures = (QuadroMeasures)formatter.Deserialize(myStream);
            _BoxDisposition = (BoxDisposition)formatter.Deserialize(myStream);
            _ID = (string)formatter.Deserialize(myStream);
            _ParentID = (string)formatter.Deserialize(myStream);
            _ChildID = (List<string>)formatter.Deserialize(myStream);
        }


    }// end class
}
