/*
 * Records where a component sits in a box layout: a row and column, whether it has been placed,
 * and a drawing point. It is marked Serializable and is copied field by field through Clone.
 */
using System;
using System.Drawing;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Box
{
    [Serializable]
    public class BoxComponentItem : ICloneable, IDisposable
    {
        private int _Row;
        public int Row
        {
            set { _Row = value; }
            get { return _Row; }
        }

        private int _Column;
        public int Column
        {
            set { _Column = value; }
            get { return _Column; }
        }

        private bool _Placed;
        public bool Placed
        {
            set { _Placed = value; }
            get { return _Placed; }
        }

        private Point _DrawingPoint = new Point();
        public Point DrawingPoint
        {
            set { _DrawingPoint = value; }
            get { return _DrawingPoint; }
        }

        public BoxComponentItem()
        {
        }
        /// <summary>
        /// Copies all four fields; DrawingPoint is a Point struct, so the copy shares nothing with
        /// the source.
        /// </summary>
        public BoxComponentItem(BoxComponentItem boxComponentItem)
        {
            this._Row = boxComponentItem._Row;
            this._Column = boxComponentItem._Column;
            this._Placed = boxComponentItem._Placed;
            this._DrawingPoint = boxComponentItem._DrawingPoint;
        }

        public object Clone()
        {
            return new BoxComponentItem(this);
        }

        public void Dispose()
        {
        }
    }
}
