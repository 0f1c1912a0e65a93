using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;

namespace Norrarel
{
    /// <summary>
    /// Linea costituita da più punti non calcolabili fisicamente, mi serve questa struttura
    /// </summary>
    public class SteppedLine : GenericShape, IShape, ICloneable
    {
        /// <summary>
        /// Indica se anteprimare la linea
        /// </summary>
        private bool previewline;
        /// <summary>
        /// Il punto di anteprima
        /// </summary>
        private Point previewpoint = new Point();
        /// <summary>
        /// Punti soggetti ad hover del mouse
        /// </summary>
        private List<int> HoverPoints = new List<int>();
        /// <summary>
        /// Punti selezionati ad hover del mouse
        /// </summary>
        private List<int> SelectedPoints = new List<int>();

        #region Overrides

        // Copy Function

        public override Object Clone()
        {
            // Goes through the copy constructor, which takes its values from CopyValues.
            return new SteppedLine(this);
        }

        // Copy contruction and normal construction

        public SteppedLine() { Initialize(); }

        public SteppedLine(SteppedLine cs) { CopyValues(cs); }

        public SteppedLine(PointF Location)
        {
            Initialize();
            // Both endpoints start at the same spot, so a click without a drag still gives a valid
            // zero-length segment.
            _Location1 = Location;
            // imposto location2 con i medesimi valori della prima per fare la stessa cosa che faccio per mouseup se mouse down
            this._Location2 = new PointF(Location.X, Location.Y);
        }

        #endregion
        #region Funzioni

       
        private void Initialize()
        {
            #region disegno
            // inizializzo i brush e le pens
            FillBrush = new SolidBrush(Color.FromArgb(50, Color.Blue));
            NormalPen = new Pen(Color.Black);
            GhostPen = new Pen(Color.SkyBlue); GhostPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; GhostPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            ResizePen = new Pen(Color.Black); ResizePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; ResizePen.DashCap = System.Drawing.Drawing2D.DashCap.Triangle;
            ResizePenSel = new Pen(Color.Brown); ResizePenSel.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; ResizePenSel.DashCap = System.Drawing.Drawing2D.DashCap.Triangle;
            OffsetStartPosition = new PointF(0, 0);
            OffsetFinishPosition = new PointF(0, 0);
            SelectPen = new Pen(Color.Red);
            IsPointSelected = false;
            #endregion
            _Name = "Stepped Line";
        }

        #endregion

        #region Draw/update

        public override void Draw(Graphics g)
        {
            // Copies are taken so that rebuilding the path cannot change the stored locations.
            PointF a = new PointF(this._Location1.X, this._Location1.Y);
            PointF b = new PointF(this._Location2.X, this._Location2.Y);
            // se sono in creazione mi aggiorno con this.Location2
            if (Creating)
            {

                // While the shape is being created, the path is rebuilt each frame as one straight
                // segment from Location1 to Location2.
                gp.Reset();
                gp.AddLine(a.X, a.Y, b.X, b.Y);
            }
            else
            {
                // mousemove mi passa la PreviewLocation2, devo usare quella per vedere se pippln
                if (previewline)
                {
                    // The preview segment is drawn only once per MouseMove, because the flag is
                    // cleared after drawing; a repaint with no new move shows no preview.
                    if (gp.PointCount > 0)
                    {
                        g.DrawLine(Pens.Red, gp.PathPoints[gp.PointCount - 1], previewpoint);
                        previewline = false;
                    }
                }
            }
            // seleziono le dovute pens
            Pen p = null;
            if (_Selected == false)
            {
                // Deselecting also clears the point-selection flag, so the scale handles below
                // stop showing.
                IsPointSelected = false;
                p = NormalPen;
            }
            else
            {
                p = SelectPen;
            }
         //  drawpath e tags
            // disegno il path
            g.DrawPath(p, gp);
            // prendo la lista dei tag che poi disegno, calcolando intanto il boundaryrectangle
            RectangleF boundaryrectangle = gp.GetBounds();
            foreach (Tag tag in _Tag)
            {
                tag.Draw(g, boundaryrectangle);
            }
            #region Disegno HoverPoints
            // hover points: disegno i punti overhoverati
            foreach (int hoverpoint in HoverPoints)
            {
                // Markers are 4x4 squares centred on path points. The indices come from the
                // current path, so lists must be rebuilt after any change to the path.
                g.FillRectangle(Brushes.LightGreen, new RectangleF(gp.PathPoints[hoverpoint].X - 2,
                    gp.PathPoints[hoverpoint].Y - 2, 4, 4));
            }
            // clear hover points e disegno hover figure
            HoverPoints.Clear();
            foreach (int hoverpoint in SelectedPoints)
            {
                g.FillRectangle(Brushes.Red, new RectangleF(gp.PathPoints[hoverpoint].X - 2,
                    gp.PathPoints[hoverpoint].Y - 2, 4, 4));
            }
            #endregion
            #region Ghost e Square REf
            // se _Hover è attivo dim ghost
            if (_Hover == true)
            {
                RectangleF bounds = gp.GetBounds();
                g.DrawRectangle(GhostPen,
                    bounds.X, bounds.Y, bounds.Width, bounds.Height);
                // The hover ghost is also cleared once drawn, so it is a one-frame effect.
                _Hover = false;
            }
            // se è selezionata e il SquareRef è cliccato faccio vediamo che posso farci
            if (IsPointSelected == true && SelectedScaleRef != SquareRef.none
                && Commons.Action == Actions.Scale)
            {
                RectangleF bounds = gp.GetBounds();
                // evito di visualizzare erroniamente valori di bounds vuoti
                g.DrawRectangle(ResizePen,
                    bounds.X, bounds.Y, bounds.Width, bounds.Height);
                // ogni square ref è diversa
                switch (SelectedScaleRef)
                {
                    case SquareRef.up:
                        g.DrawRectangle(ResizePenSel,
                            bounds.X, bounds.Y - 1, bounds.Width, 2);
                        break;
                    case SquareRef.down:
                        g.DrawRectangle(ResizePenSel,
                            bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);
                        break;
                    case SquareRef.right:
                        g.DrawRectangle(ResizePenSel,
                            bounds.X + bounds.Width - 1, bounds.Y, 2, bounds.Height);
                        break;

                    case SquareRef.left:
                        g.DrawRectangle(ResizePenSel,
                            bounds.X - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.corner_ul:
                        g.DrawRectangle(ResizePenSel,
                            bounds.X, bounds.Y - 1, bounds.Width, 2);
                        g.DrawRectangle(ResizePenSel,
                            bounds.X - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.corner_ur:
                        g.DrawRectangle(ResizePenSel,
                            bounds.X, bounds.Y - 1, bounds.Width, 2);
                        g.DrawRectangle(ResizePenSel,
                            bounds.X + bounds.Width - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.corner_bl:
                        g.DrawRectangle(ResizePenSel,
                            bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);
                        g.DrawRectangle(ResizePenSel,
                            bounds.X - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.corner_br:
                        g.DrawRectangle(ResizePenSel,
                            bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);
                        g.DrawRectangle(ResizePenSel,
                            bounds.X + bounds.Width - 1, bounds.Y, 2, bounds.Height);
                        break;
                }
            }
            #endregion
        }

        public override void Select(bool sel)
        {
            base.Select(sel);
            // disattivo anche i punti di modifica
            if (sel == false)
            {
                HoverPoints.Clear();
                SelectedPoints.Clear();
                previewline = false;
            }
        }

        public int SelectedInternalPoints()
        {
            // se non ce ne sono piu di 2 elementi non serve farci la cavolo o far vedere il menu
            if (SelectedPoints.Count == 0) { return 0; }
            // Returns 0 for no points, 2 when every path point is selected, and 1 for a partial
            // selection.
            if (SelectedPoints.Count == gp.PointCount) { return 2; }
            return 1;
        }

        #endregion

        #region Mouse Io

        public override void MouseMove(MouseEventArgs e)
        {
            // operazioni default
            base.MouseMove(e);
            // modifico le previsualizzazioni per preview dei punti
            if (Commons.Action == Actions.SteppedLine)
            {
                // In SteppedLine mode the preview follows the cursor from the last fixed point.
                previewpoint = new Point(e.X, e.Y);
                previewline = true;
            }
            else
            {
                previewline = false;
            }
            //  modifiche per gestione dei punti all' interno della fig
            if (_Selected)
            {
                if (Commons.Action == Actions.Move || Commons.Action == Actions.Selection || Commons.Action == Actions.Delete)
                {
                    // aggiorno il punto sotto le coordinate sotto hover
                    DetectHoverPoint(e.Location);

                    // ora se il mouse è premuto seleziono i punti
                    if (e.Button == MouseButtons.None)
                    {
                        // This runs only while no button is held, so hovering also re-selects
                        // points.
                        SelectPoint(e.Location);
                    }
                }
            }
        }

        public override void MouseDown(MouseEventArgs e)
        {
            base.MouseDown(e);
            // Adds a vertex to the path. This expects gp to already have at least one point.
            if (Commons.Action == Actions.SteppedLine && e.Button == MouseButtons.Left && Creating==false)
            {
                // controllo qui che l' utlimo punto non sia uguale a quello precedente, xk finirei per avere 2
                // punti sovrapposti
                if (gp.PathPoints[gp.PointCount - 1].X != e.X
                    || gp.PathPoints[gp.PointCount - 1].Y != e.Y)
                {
                    // A click on the last point adds nothing, so there are never two stacked
                    // identical points.
                    gp.AddLine(gp.PathPoints[gp.PointCount - 1].X, gp.PathPoints[gp.PointCount - 1].Y,
                        e.X, e.Y); 
                }
                // !IMPORTANTE! voglio continuare a far previamente vedere, ma dal nuovo punto
                previewpoint = new Point(e.X, e.Y);
                previewline = true;
            }
            // A right click ends point adding and switches back to Selection; the selection below
            // then applies in that mode.
            if (e.Button == MouseButtons.Right)
            {
                // se premo col "tasto destro il mouse disattivo anche la previewline
                previewline = false;
                // torno alla selection se premo col destro
                Commons.Action = Actions.Selection;
            }
            // se sono in stato eliminazione o  selezione non parto a creare la linea ma
            // devo selezionare i punti xk devo spostare pippo
            if (Commons.Action == Actions.Delete || Commons.Action == Actions.Selection || Commons.Action == Actions.Move)
            {
                // The clicked point is selected before Delete, so in Delete mode the click removes
                // the point under the cursor.
                SelectPoint(e.Location);
            }
            if (Commons.Action == Actions.Delete)
            {
                Delete();
            }

        }

        #endregion

        #region Point Action

        private void DetectHoverPoint(Point Location)
        {
            HoverPoints.Clear();
            int idx = 0;
            foreach (PointF pointf in gp.PathPoints)
            {
                // ci metto un pò di off per correttezza anche se deve coincidere essattamente
                if (Location.X - 3 < pointf.X && Location.X + 3 > pointf.X
                    && Location.Y - 3 < pointf.Y && Location.Y + 3 > pointf.Y)
                {
                    HoverPoints.Add(idx);
                }
                idx++;
            }
        }

        private void SelectPoint(Point Location)
        {
            SelectedPoints.Clear();
            int idx = 0;
            foreach (PointF pointf in gp.PathPoints)
            {
                // ci metto un pò di off per correttezza anche se deve coincidere essattamente
                if (Location.X - 3 < pointf.X && Location.X + 3 > pointf.X
                    && Location.Y - 3 < pointf.Y && Location.Y + 3 > pointf.Y)
                {
                    SelectedPoints.Add(idx);
                }
                idx++;
            }
        }

        private void MoveSelectedPoint(PointF move)
        {
            // The path is rebuilt from copied points and types, since PathPoints returns a copy
            // and editing it alone has no effect.
            if (SelectedPoints.Count == 0) { return; }
            PointF[] pfs = gp.PathPoints;
            byte[] bs = gp.PathTypes;
            foreach (int i in SelectedPoints)
            {
                // assegnando in questo modo faccio in modo che si agisca per riferimento
                pfs[i] = new PointF(move.X, move.Y);
            }
            // se li ho modifico ricreo il path
            GraphicsPath gpt = new GraphicsPath(pfs, bs);
            gp.Dispose();
            gp = gpt;
        }

        private void Delete()
        {
            // se non ci sono selezioni esco
            if (SelectedPoints.Count == 0) { return; }
            // se mi rimangono meno di 2 punti esco
            if (gp.PointCount <= 2) { return; }
            // At least two points must always remain. Example: with 5 points and 4 selected,
            // nothing is deleted.
            if ((gp.PointCount - SelectedPoints.Count) < 2) { return; }
            // copio ogni punto che non è tra quelli selezioati
            PointF[] copypointssource = new PointF[gp.PointCount - SelectedPoints.Count];
            int destindex = 0;
            for (int sourceindex = 0; sourceindex < gp.PointCount; sourceindex++)
            {
                // se è compreso nel cazzo dei selezionati non lo copio
                bool NotContainer = false;
                foreach (int iSelected in SelectedPoints)
                {
                    if (iSelected == sourceindex)
                    {
                        NotContainer = true; break;
                    }
                }
                // se non è stato trovato tra quelli soggetti a cancellazione copio il punto
                if (NotContainer == false)
                {
                    copypointssource[destindex] = new PointF(gp.PathPoints[sourceindex].X, gp.PathPoints[sourceindex].Y);
                    destindex++;
                }
            }
            // Point types are not kept: the rest is rebuilt as one open polyline.
            gp.Reset(); // reset metodo efficace a questo caso
            gp.AddLines(copypointssource);
            SelectedPoints.Clear(); // poi le resetto tanto non servono +
            HoverPoints.Clear();
        }
        #endregion

        #region Moving

        public override void Move(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            previewline = false;
            // With no points selected the whole shape moves. Otherwise only the selected points
            // jump to the mouse position, truncated to integers.
            if (SelectedPoints.Count == 0)
            {
                base.Move(move, MouseCordinates, MouseRef);
            }
            MoveSelectedPoint(new Point((int)MouseCordinates.X, (int)MouseCordinates.Y));
        }

        public override void Scale(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            previewline = false;
            base.Scale(move, MouseCordinates, MouseRef);
        }

        public override void Rotate(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef)
        {
            previewline = false;
            base.Rotate(move, Centre, MouseCordinates, MouseRef);
        }

        #endregion
    }
}
