/*
 * Holds a drawing's point, size, exactness flag and page number; the two integer fields start at
 * -1.
 */
using System.Drawing;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Relations
{
    public class QuadroDrawingTag
    {
        public int Idcnt = -1;
        public Point DrawingPoint = new Point();
        public Size DrawingSize = new Size();
        public bool DrawingExact = false;

        public int PageNumber = -1;
    }
}
