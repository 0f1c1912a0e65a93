/*
 * Lays out a grid of rows and cells, draws it, and maps screen points to cells where components
 * spanning NumeroModuli18mm consecutive cells are placed. All methods walk the same geometry:
 * cells RowWidth by ColumHeight starting at TotalOffsett, rows RowsSpace apart. DetectCell writes
 * the chosen cell into a component's BoxComponentItem. DetectCellPreview only sets selrow,
 * selcolumn and selvalid, so the next DrawAll or DrawDetectCell paints a green or red highlight
 * and then clears it. CheckSpaces compares column spans in a row, and DetectIEC finds the
 * component under a point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Norrarel;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Box
{
    public class GridMng
    {
        /// <summary>
        /// Cell width and height in pixels. RowsSpace is the distance from one row's top to the
        /// next, leaving a 51-pixel gap between rows with these values. Tollerance widens the hit
        /// area in DetectCell and DetectCellPreview.
        /// </summary>
        public readonly int RowWidth = 19;
        public readonly int ColumHeight = 49;
        public readonly int RowsSpace = 100;
        public readonly int Tollerance = 10;

        /// <summary>
        /// Grid dimensions, kept within 1..20 by the Row and Column setters.
        /// </summary>
        private int _Row = 1;
        private int _Column = 1;
        private Point _Offsett = new Point(20, 20);
        private Point _QuadroSpaces = new Point(25, 25);
        private Point _TotalOffsett = new Point(0, 0);
        private Size _Size = new Size(0, 0);

        /// <summary>
        /// Highlight state: selwidth is the span in cells, selvalid picks green or red, and
        /// selrow/selcolumn mark the first cell, with -1 meaning nothing to draw.
        /// </summary>
        private int selwidth = 0;
        private bool selvalid = false;

        private int selrow = -1;
        private int selcolumn = -1;

        /// <summary>
        /// Semi-transparent fills (alpha 120 of 255) for a valid or invalid drop position.
        /// </summary>
        private Brush BrushSelectedCellOk = new SolidBrush(Color.FromArgb(120, Color.Green));
        private Brush BrushSelectedCellNo = new SolidBrush(Color.FromArgb(120, Color.Red));

        public int Row
        {
            get
            {
                return _Row;
            }
            set
            {
                // Out-of-range values are clamped, not rejected: 0 becomes 1 and 25 becomes 20.
                _Row = value;

                if (_Row < 1)
                {
                    _Row = 1;
                }
                if (_Row > 20)
                {
                    _Row = 20;
                }
            }
        }

        public int Column
        {
            get
            {
                return _Column;
            }
            set
            {             
                // Same 1..20 clamping as Row.
                _Column = value;

                if (_Column < 1)
                {
                    _Column = 1;
                }
                if (_Column > 20)
                {
                    _Column = 20;
                }
            }
        }

        public Point Offsett
        {
            get
            {
                return _Offsett;
            }
            set
            {
                _Offsett = value;
            }
        }
        public Point QuadroSpaces
        {
            get
            {
                return _QuadroSpaces;
            }
            set
            {
                _QuadroSpaces = value;
            }
        }
        public Point TotalOffsett
        {
            get
            {
                // Top-left corner of cell (0,0): Offsett shifted by half of QuadroSpaces using
                // integer division. With the defaults (20,20) and (25,25) this is (32,32).
                return new Point(_Offsett.X + (int)(_QuadroSpaces.X / 2), _Offsett.Y + (int)(_QuadroSpaces.Y / 2));
            }
        }


        /// <summary>
        /// Only DrawGrid and DrawAll update this, so it stays (0,0) until one of them has run.
        /// </summary>
        public Size Size
        {
            get
            {
                return _Size;
            }
        }

        public void SetTableSettings(int rows, int columns)
        {
            // Both values pass through the clamping setters.
            Row = rows;
            Column = columns;
        }
        
        public void DrawGrid(Graphics g)
        {                     
            Size RowSize = new Size(RowWidth, ColumHeight);                  
            Point RowLocation;
            int i, j;
            Rectangle rectRow;

            RowLocation = new Point(TotalOffsett.X, TotalOffsett.Y);
            for (i = 0; i < _Row; i++)
            {
                for (j = 0; j < _Column; j++)
                {

                    rectRow = new Rectangle(RowLocation, RowSize);
                    g.DrawRectangle(Pens.Black, rectRow);
                    RowLocation.X += RowWidth;
                }
                RowLocation.X = TotalOffsett.X;
                RowLocation.Y += RowsSpace;
            }

            // Covers all cells plus QuadroSpaces of margin. After the loop RowLocation.Y is
            // TotalOffsett.Y plus _Row*RowsSpace, so the height is (_Row-1)*RowsSpace +
            // ColumHeight + QuadroSpaces.Y. With 2 rows and 10 columns at default spacing this is
            // 215 by 174.
            _Size = new Size(_Column * RowWidth + _QuadroSpaces.X, RowLocation.Y
                - TotalOffsett.Y + ColumHeight + _QuadroSpaces.Y - RowsSpace);

        }

        /// <summary>
        /// Disegna le righe senza le linee verticali
        /// </summary>
        /// <param name="g"></param>
        public void DrawGridWithoutVertical(Graphics g)
        {                                    
            Size RowSize = new Size(RowWidth, ColumHeight);                 
            Point RowLocation;
            int i, j;


            RowLocation = new Point(TotalOffsett.X, TotalOffsett.Y);
            for (i = 0; i < _Row; i++)
            {
                // Runs to _Column inclusive, so X ends one RowWidth past the right edge. Only the
                // first and last steps draw the left and right borders.
                for (j = 0; j <= _Column; j++)
                {
                    if (j == 0 || (j == _Column))
                    {
                        g.DrawLine(Pens.Black, RowLocation, new Point(RowLocation.X, RowLocation.Y + ColumHeight));
                    }
                    RowLocation.X += RowWidth;                   
                    
                }
                // RowLocation.X - RowWidth is the right edge, so the top and bottom lines span
                // exactly the row's cells. Unlike DrawGrid, this does not update Size.
                g.DrawLine(Pens.Black, new Point(TotalOffsett.X, RowLocation.Y), new Point(RowLocation.X-RowWidth, RowLocation.Y));
                g.DrawLine(Pens.Black, new Point(TotalOffsett.X, RowLocation.Y+ColumHeight), new Point(RowLocation.X-RowWidth, RowLocation.Y+ ColumHeight));

                
                
                RowLocation.Y += RowsSpace;
                RowLocation.X = TotalOffsett.X;
            }

        }

        /// <summary>
        /// Disegna una selezione sulla cella indicata dalle variabili selrow e/o selcolumn (chiamata all'avvio del
        /// trascinamento di una feritoria)
        /// </summary>
        /// <param name="g"></param>
        public void DrawDetectCell(Graphics g)
        {                      
            Size RowSize = new Size(RowWidth, ColumHeight);                    
            Point RowLocation;
            int i, j;
            Rectangle rectSelectedCell;
            Size tmpSelectedCell;

            RowLocation = new Point(TotalOffsett.X, TotalOffsett.Y);
            for (i = 0; i < _Row; i++)
            {
                for (j = 0; j < _Column; j++)
                {
                    // The fill starts at the matched cell and is selwidth cells wide, so it can
                    // run into the following cells. Resetting selrow and selcolumn afterwards
                    // shows the highlight on one paint only, until DetectCellPreview sets them
                    // again.
                    if (selcolumn == j && selrow == i)
                    {
                        tmpSelectedCell = new Size(selwidth * RowWidth, ColumHeight);
                        rectSelectedCell = new Rectangle(RowLocation, tmpSelectedCell);
                        if (selvalid)
                        {
                            g.FillRectangle(BrushSelectedCellOk, rectSelectedCell);
                        }
                        else
                        {
                            g.FillRectangle(BrushSelectedCellNo, rectSelectedCell);
                        }

                        selcolumn = -1;
                        selrow = -1;
                    }
                    RowLocation.X += RowWidth;   

                }
                RowLocation.X = TotalOffsett.X;
                RowLocation.Y += RowsSpace;
            }
        }

        /// <summary>
        /// Disegna le righe più la loro eventuale selezione, chiamata durante il trascinamento (con selrow e selcolumn
        /// settati);
        /// </summary>
        /// <param name="g"></param>
        public void DrawAll(Graphics g)
        {       
            Size RowSize = new Size(RowWidth, ColumHeight); 
            Point RowLocation;
            int i, j;
            Size tmpSelectedCell;
            Rectangle rectSelectedCell, rectRow;

            RowLocation = new Point(TotalOffsett.X, TotalOffsett.Y);
            for (i = 0; i < _Row; i++)
            {
                for (j = 0; j < _Column; j++)
                {
                    // Same one-shot highlight as DrawDetectCell. It is filled before the outlines
                    // of this and later cells, so those outlines are drawn on top of it.
                    if (selcolumn == j && selrow == i)
                    {
                        tmpSelectedCell = new Size(selwidth * RowWidth, ColumHeight);
                        rectSelectedCell = new Rectangle(RowLocation, tmpSelectedCell);
                        if (selvalid)
                        {
                            g.FillRectangle(BrushSelectedCellOk, rectSelectedCell);
                        }
                        else
                        {
                            g.FillRectangle(BrushSelectedCellNo, rectSelectedCell);
                        }

                        selcolumn = -1;
                        selrow = -1;
                    }


                    rectRow = new Rectangle(RowLocation, RowSize);
                    g.DrawRectangle(Pens.Black, rectRow);
                    RowLocation.X += RowWidth;
                }
                RowLocation.X = TotalOffsett.X;
                RowLocation.Y += RowsSpace;
            }

            // Same size formula as DrawGrid.
            _Size = new Size(_Column * RowWidth + _QuadroSpaces.X, RowLocation.Y
                 - TotalOffsett.Y + ColumHeight + _QuadroSpaces.Y - RowsSpace);
        }

        /// <summary>
        /// Controlla se nelle posizioni indicate da rowiec e columniec si possa inserire (Spazio sufficente in orizzontale
        /// e verticale)
        /// </summary>
        /// <param name="Nodes"></param>
        /// <param name="iec"></param>
        /// <param name="rowiec"></param>
        /// <param name="columniec"></param>
        /// <returns></returns>
        public bool CheckSpaces(List<Node> Nodes, IElectricComponents iec, int rowiec, int columniec)
        {
            int actualCol = this._Column;
            // A span that would pass the last column is rejected first. With 12 columns, a 3-cell
            // component at column 10 needs up to 13 and fails, while a 2-cell one fits in columns
            // 10 and 11.
            int newCol = columniec + iec.NumeroModuli18mm;

            if (newCol > actualCol)
            {
                return false;
            }
            bool valid = true;
            IElectricComponents iec2;


            foreach (Node n in Nodes)
            {
                iec2 = n.Tag as IElectricComponents;
                // Skips the component itself, so its own earlier position never blocks it, and
                // ignores components with no width.
                if (iec2.ID != iec.ID
                       && iec2.NumeroModuli18mm > 0
                       && iec.NumeroModuli18mm > 0)
                {

                    if (iec2.BoxComponentItem.Placed &&
                    iec2.BoxComponentItem.Row == rowiec)
                    {
                        int iec2ColStart = iec2.BoxComponentItem.Column;
                        int iec2ColEnd = iec2.BoxComponentItem.Column + iec2.NumeroModuli18mm;

                        int iecColStart = columniec;
                        int iecColEnd = columniec + iec.NumeroModuli18mm;

                        // Spans are half-open [start, start+modules), and two spans are disjoint
                        // only when one ends at or before the other starts. Example: a placed item
                        // at column 3 with 2 cells covers [3,5), so a new 1-cell item fits at
                        // column 5 but not at 4.
                        valid = false;
                        if (iec2ColEnd <= iecColStart)
                        {
                            valid = true;
                        }
                        if (iecColEnd <= iec2ColStart)
                        {
                            valid = true;
                        }

                        // The first overlap ends the scan with false. If no placed component in
                        // the same row overlaps, valid stays true.
                        if (valid == false)
                        {
                            break;
                        }
                    }

                }


            }

            return valid;
        }

        /// <summary>
        /// Detecta la cella dove è stato inserito l'ie
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="iec"></param>
        /// <param name="Nodes"></param>
        /// <returns></returns>
        public bool DetectCell(Point Location, IElectricComponents iec, List<Node> Nodes)
        {
            BoxComponentItem bci = iec.BoxComponentItem;

            // Rejects points far above or to the left of the grid: with the default TotalOffsett X
            // of 32, any Location.X below 3 fails here. Points below or to the right of the grid
            // are left to the distance test.
            if (Location.X + RowWidth < TotalOffsett.X - Tollerance)
            {
                ResetBCI(bci);
                return false;
            }
            if (Location.Y + ColumHeight < TotalOffsett.Y - Tollerance)
            {
                ResetBCI(bci);
                return false;
            }


            double diff = Double.MaxValue;
            int cellr = 0;
            int cellc = 0;
            Point cell = new Point();
            Size RowSize = new Size(RowWidth, ColumHeight);
            Point RowLocation;
            int i, j;

            double tmpDiff;

            RowLocation = new Point(TotalOffsett.X, TotalOffsett.Y);
            for (i = 0; i < _Row; i++)
            {
                
                for (j = 0; j < _Column; j++)
                {
                    Point actualCell = new Point(RowLocation.X, RowLocation.Y);

                    // Euclidean distance from Location to each cell's top-left corner; the strict
                    // comparison keeps the first cell on ties. Example: a point 20 right and 5
                    // below TotalOffsett is nearest row 0, column 1, at about 5.1.
                    tmpDiff = Math.Sqrt(Math.Pow(actualCell.X - Location.X, 2) + Math.Pow(actualCell.Y - Location.Y, 2));
                    if (tmpDiff < diff)
                    {
                        cellr = i;
                        cellc = j;
                        selwidth = iec.NumeroModuli18mm;

                        diff = tmpDiff;
                        cell = new Point(RowLocation.X, RowLocation.Y);
                    }

                    RowLocation.X += RowWidth;
                }
                RowLocation.X = TotalOffsett.X;
                RowLocation.Y += RowsSpace;
            }


            // Farther than RowWidth + Tollerance (29 pixels) from every corner counts as outside
            // any cell. That includes a point in the lower part of a 49-pixel cell or in the gap
            // between rows.
            if (diff >= RowSize.Width + Tollerance)
            {
                ResetBCI(bci);
                return false;
            }

            // Row and column are written before CheckSpaces runs. CheckSpaces skips the same ID,
            // so this position never collides with itself.
            bci.Row = cellr;
            bci.Column = cellc;



            selvalid = CheckSpaces(Nodes, iec, cellr, cellc);


            bci.DrawingPoint = cell;
            // On failure ResetBCI sets Row, Column and DrawingPoint to -1 and Placed to false, so
            // only a valid drop leaves a position. selrow and selcolumn are not set here, so no
            // highlight follows.
            bci.Placed = selvalid;
            if (!selvalid)
            {
                ResetBCI(bci);
            }


            return selvalid;

        }

        /// <summary>
        /// Detecta la cella dove è stato inserito l'ie
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="iec"></param>
        /// <param name="Nodes"></param>
        /// <returns></returns>
        public bool DetectCellPreview(Point Location, IElectricComponents iec, List<Node> Nodes)
        {


            // Same search as DetectCell, but the component's BoxComponentItem is left untouched.
            // These early returns also leave any earlier selrow and selcolumn as they were.
            if (Location.X + RowWidth < TotalOffsett.X - Tollerance)
            {
                return false;
            }
            if (Location.Y + ColumHeight < TotalOffsett.Y - Tollerance)
            {
                return false;
            }


            double diff = Double.MaxValue;
            int cellr = 0;
            int cellc = 0;
            Size RowSize = new Size(RowWidth, ColumHeight);
            Point RowLocation;
            int i, j;

            double tmpDiff;

            RowLocation = new Point(TotalOffsett.X, TotalOffsett.Y);
            for (i = 0; i < _Row; i++)
            {
                for (j = 0; j < _Column; j++)
                {
                    Point actualCell = new Point(RowLocation.X, RowLocation.Y);

                    tmpDiff = Math.Sqrt(Math.Pow(actualCell.X - Location.X, 2) + Math.Pow(actualCell.Y - Location.Y, 2));
                    if (tmpDiff < diff)
                    {
                        cellr = i;
                        cellc = j;
                        selwidth = iec.NumeroModuli18mm;
                        diff = tmpDiff; 
                        Point cell = new Point(RowLocation.X + 1, RowLocation.Y + 1);
                    }

                    RowLocation.X += RowWidth;
                }
                RowLocation.X = TotalOffsett.X;
                RowLocation.Y += RowsSpace;
            }


            if (diff >= RowSize.Width + Tollerance)
            {
                selcolumn = -1;
                selrow = -1;
                return false;
            }
            // Stored for the next DrawAll or DrawDetectCell, which fill the cell green or red
            // according to selvalid.
            selcolumn = cellc;
            selrow = cellr;

           
                selvalid = CheckSpaces(Nodes, iec, cellr, cellc);
           
            return selvalid;

        }


        /// <summary>
        /// Azzera il BCI
        /// </summary>
        /// <param name="bci"></param>
        private void ResetBCI(BoxComponentItem bci)
        {
            // -1 marks the item as not placed. With Placed false, CheckSpaces and DetectIEC ignore
            // it.
            bci.Column = -1;
            bci.Row = -1;
            bci.DrawingPoint = new Point(-1, -1);
            bci.Placed = false;
        }
        /// <summary>
        /// rileva se sulla posizione ci sia una feritoria
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="Nodes"></param>
        /// <returns></returns>
        public IElectricComponents DetectIEC(Point Location, List<Node> Nodes)
        {
            // Unlike DetectCell there is no Tollerance here: the point must be within one cell of
            // the grid's top and left edges.
            if (Location.X + RowWidth < TotalOffsett.X )
            {
                return null;
            }
            if (Location.Y + ColumHeight < TotalOffsett.Y)
            {
                return null;
            }

            Point rel = new Point(Location.X - TotalOffsett.X, Location.Y - TotalOffsett.Y);
            // Roughly floor(rel.X / RowWidth), computed by subtracting half a cell and rounding.
            // At exact cell borders the value is a .5 midpoint, and Math.Round's default to-even
            // rule applies: rel.X 30 gives 1, 19 gives 0 and 38 gives 2.
            int Columna = (int)Math.Round(((rel.X) - (1.0*RowWidth / 2)) / RowWidth, 0);
            
            int Rowa = -1;

            Point RowLocation;
            int i;

            
            RowLocation = new Point(TotalOffsett.X, TotalOffsett.Y);
            for (i = 0; i < _Row; i++)
            {
                // A row matches only when Y lies inside its ColumHeight band, edges included.
                // Points in the gap between rows leave Rowa at -1 and return null.
                if (Location.Y >= RowLocation.Y && Location.Y <= RowLocation.Y + ColumHeight)
                {
                    Rowa = i;
                }

                RowLocation.Y += RowsSpace;
            }

            if (Rowa < 0)
            {
                return null;
            }

             
            IElectricComponents iec,found;
            BoxComponentItem tmpBCI;

            // Returns the first node in list order whose placed component covers Columna in that
            // row. Zero-width components never match.
            foreach (Node nd in Nodes)
            {
                iec = nd.Tag as IElectricComponents;
                tmpBCI = iec.BoxComponentItem;
                if (tmpBCI.Placed &&
                    iec.NumeroModuli18mm > 0 &&
                    Rowa == tmpBCI.Row &&
                    Columna >= tmpBCI.Column &&
                    Columna < tmpBCI.Column + iec.NumeroModuli18mm)
                {
                    found = iec;
                    return found;
                }
            }


            return null;
        }
    }
}
