/*
 * Holds the drawing position, size, page number, level and ID of one drawn item. The copy
 * constructor and the virtual Clone give derived types a way to duplicate these values.
 */
using System;
using System.Drawing;

namespace Norrarel
{
    public class IECTag : System.ICloneable
    {
        public Point DrawingPoint = new Point();
        public Size Size = new Size();
        public int ID = -1;
        public int PrintPageNumber;
        public int Level = -1;

        public IECTag()
        {
        }

        public IECTag(IECTag iectag)
        {
            Copyvalue(iectag);
        }

        protected void Copyvalue(IECTag iectag)
        {
            // Point and Size are structs, so these assignments copy the values and the copy does
            // not share them with the source.
            DrawingPoint = iectag.DrawingPoint;
            Size = iectag.Size;
            Level = iectag.Level;
            ID = iectag.ID;
        }

        public virtual object Clone()
        {
            return new IECTag(this);
        }
    }
}
