/*
 * Holds one row of a drawing data grid: a name, an arbitrary tag object and a list of cells.
 */
namespace Norrarel.Tools.DrawingDataGrid
{
    using System;
    using System.Collections.Generic;

    public class DrawingDataGridRow
    {
        private String _name = String.Empty;
        private object _tag;
        private List<DrawingDataGridCell> _Cells = new List<DrawingDataGridCell>();

        public DrawingDataGridRow() { }

        public String Name
        {
            set { this._name = value; }
            get { return this._name; }
        }

        public Object Tag
        {
            set { this._tag = value; }
            get { return this._tag; }
        }

        public List<DrawingDataGridCell> Cells
        {
            set
            {
                // Null is rejected, so Cells never returns null and callers can add to it without
                // checking. The list starts empty.
                if (value == null)
                    throw new Exception("DrawingDataGridCells can't be set to null");
                this._Cells = value;
            }
            get { return this._Cells; }
        }

    }


}
