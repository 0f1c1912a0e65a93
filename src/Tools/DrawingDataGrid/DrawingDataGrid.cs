namespace Norrarel.Tools.DrawingDataGrid
{
    using System.Collections.Generic;

    /// <summary>
    /// A grid drawn by hand (material print and export): its columns and its rows of cells.
    /// </summary>
    public class DrawingDataGrid
    {
        public List<DrawingDataGridColumn> Columns = new List<DrawingDataGridColumn>();
        public List<DrawingDataGridRow> Rows = new List<DrawingDataGridRow>();
    }
}
