/*
 * Holds one guide entry: display text, a URL or file path, a description, a topic identifier, a
 * document flag and a visibility flag, all exposed as read-write properties. Clone goes through
 * the copy constructor, which copies those six fields into a new instance.
 */
using System;
using System.Runtime;

namespace Norrarel.Guide
{
    [Serializable()]
    public class GuideContentItem : NodeTag, ICloneable, IDisposable
    {
        //Store informations
        private bool _IsDocument;
        private string _TopicID = string.Empty;
        private string _Uristr = string.Empty; //URL or File path
        private string _Text = string.Empty;
        private string _Description = string.Empty;
        private bool _Visible = true;

        /// <summary>
        /// Assigns each argument as given, so passing null for a string replaces the empty-string
        /// default and the matching getter then returns null.
        /// </summary>
        public GuideContentItem(string text, string uristr, string description, bool isdocument, string topicID, bool visible)
        {
            _Uristr = uristr;
            _Text = text;
            _Description = description;
            _IsDocument = isdocument;
            _TopicID = topicID;
            _Visible = visible;
        }

        public string TopicID
        {
            get { return _TopicID; }
            set { _TopicID = value; }
        }

        public string Uristr
        {
            get { return _Uristr; }
            set { _Uristr = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public bool IsDocument
        {
            get { return _IsDocument; }
            set { _IsDocument = value; }
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        public void Dispose()
        {

        }
        /// <summary>
        /// Copies the six fields one by one; sharing the string references is harmless since
        /// strings are immutable, so later edits to either object never affect the other.
        /// </summary>
        public GuideContentItem(GuideContentItem gci)
        {

            _Uristr = gci._Uristr;
            _Text = gci._Text;
            _Description = gci._Description;
            _IsDocument = gci._IsDocument;
            _TopicID = gci._TopicID;
            _Visible = gci._Visible;

        }

        public object Clone()
        {
            GuideContentItem g = new GuideContentItem(this);
            return g;
        }
    }
}
