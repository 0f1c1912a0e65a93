namespace Norrarel.Tools.DrawingDataGrid
{
    using System;
    using System.Drawing;

    /// <summary>
    /// One grid cell: its text, the caller's object, its measured size and where it was drawn.
    /// </summary>
    public class DrawingDataGridCell
    {
        public String Text = String.Empty;
        public Object Tag;
        public Size Size = Size.Empty;
        public Point Location = Point.Empty;
    }
}
