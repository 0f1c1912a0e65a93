/*
 * Carries the mutable state of one printed page: sizes, offsets, progress counters, the nodes
 * drawn on it and an optional bitmap.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Print
{
    public class Page
    {
        public Size PageSize = new Size();
        public Size DrawingSize = new Size();

        public Point StartingOffset = new Point(0, 0);
        public Point LastPrintedPoint = new Point(0, 0);
        public Point BaseTableLocation = new Point(0, 0);

        public int PrintedWidth = 0;
        public int PrintedHeight = 0;

        /// <summary>
        /// Both bounds are seeded at opposite extremes, so the first level compared by max or min
        /// replaces each one.
        /// </summary>
        public int LevelMax = int.MinValue;
        public int LevelMin = int.MaxValue;

        public int Printeditems = 0;
        public int NodeIndex = 0;
        public int StartingNodeIndex = 0;

        public int PageNumber = 0;

        public int MaxComponentBottom = 0;

        public Bitmap Bitmap = null;

        public SolutionType SolutionType;

        public List<Node> PrintedNodes = new List<Node>(); // Nodi stampati in questa pagina

        public Page()
        {
        }

    }
}
