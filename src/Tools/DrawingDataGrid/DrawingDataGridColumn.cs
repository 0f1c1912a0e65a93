/*
 * Plain data holder for one grid column: each property reads and writes its own private field with
 * no checks or side effects. Text and Name start as empty strings, Location as Point.Empty and
 * HeaderSize as Size.Empty, while Tag starts null and can carry any object the caller attaches.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.ServiceProcess;
using System.Management;


namespace Norrarel.Tools.DrawingDataGrid
{
    public class DrawingDataGridColumn
    {
        public DrawingDataGridColumn() { }

        private Object _tag;
        private String _text = String.Empty;
        private String _name = String.Empty;
        private Point _Location = Point.Empty;
        private Size _HeaderSize = Size.Empty;

        public string Text
        {
            get { return (this._text); }
            set { this._text = value; }
        }
        public string Name
        {
            get { return (this._name); }
            set { this._name = value; }
        }
        public Object Tag
        {
            get { return (this._tag); }
            set { this._tag = value; }
        }
        public Point Location
        {
            get { return (this._Location); }
            set { this._Location = value; }
        }
        public Size HeaderSize
        {
            get { return (this._HeaderSize); }
            set { this._HeaderSize = value; }
        }

    }
}
