/*
 * Defines a regular polygon shape whose outline lives in the base GraphicsPath gp, built once from
 * a side count, and lets single vertices be picked, dragged or removed. Mouse handlers hit-test
 * gp's points within a 3-pixel box and record their indices in HoverPoints and SelectedPoints.
 * Draw marks those indices, Move drags the selected ones to the cursor, and Delete drops them and
 * rebuilds gp. With no vertex picked, Move, Scale and Rotate act through the base shape.
 * PolyLates, the side count, is copied on clone and written after the base fields when serialized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.IO;

namespace Norrarel
{
    public class Polygon : GenericShape, IShape, System.ICloneable
    {
        #region Private variables
        /// <summary>
        /// Indices into gp.PathPoints; refilled on each qualifying mouse move and emptied after
        /// each Draw, so markers show only on the paint that follows.
        /// </summary>
        private List<int> HoverPoints = new List<int>();
        /// <summary>
        /// Indices into gp.PathPoints filled by SelectPoint; they match gp only until its point
        /// list changes, which is why Delete clears them.
        /// </summary>
        private List<int> SelectedPoints = new List<int>();
        #endregion

        #region  Public atributes
        /// <summary>
        /// Side count given at construction; Delete does not change it when it removes vertices.
        /// </summary>
        public int PolyLates;
        #endregion

        #region public methods

        public Polygon(int n)
        {
            Initialize();
            InitializePoly(n);
        }

        /// <summary>
        /// Copy constructor for Clone; shared state comes from CopyValues and PolyLates is copied
        /// here.
        /// </summary>
        public Polygon(Polygon cs)
        {
            CopyValues(cs);
            PolyLates = cs.PolyLates;
        }

        public override object Clone()
        {
            return new Polygon(this);
        }

        /// <summary>
        /// _Location1 must be set before InitializePoly, which centres the vertices on it.
        /// </summary>
        public Polygon(PointF Location ,int n)
        {
            Initialize();
            _Location1 = Location;
            _Location2 = new PointF(Location.X , Location.Y);
            InitializePoly(n);
        }

        #endregion

        #region private methods

        private void Initialize()
        {
            FillBrush = new SolidBrush(Color.FromArgb(50, Color.Blue));
            NormalPen = new Pen(Color.Black);
            GhostPen = new Pen(Color.SkyBlue);
            GhostPen.DashStyle = DashStyle.Dash;
            GhostPen.DashCap = DashCap.Flat;
            ResizePen = new Pen(Color.Black);
            ResizePen.DashStyle = DashStyle.DashDotDot;
            ResizePen.DashCap = DashCap.Triangle;
            
            ResizePenSel = new Pen(Color.Brown);
            ResizePenSel.DashStyle = DashStyle.DashDotDot;
            ResizePenSel.DashCap = DashCap.Triangle;

            OffsetStartPosition = new PointF(0, 0);
            OffsetFinishPosition = new PointF(0, 0);

            SelectPen = new Pen(Color.Red);
            IsPointSelected = false;
            _Name = "Polygon";
        }

        /// <summary>
        /// Places n vertices on a circle of radius 50 around _Location1 and appends a copy of the
        /// first, so gp holds n+1 points and the outline closes. alpha is the step in degrees,
        /// turned into radians per vertex; for n = 4 the offsets are (50,0), (0,50), (-50,0),
        /// (0,-50), and since screen Y grows downward the second lies below the centre.
        /// </summary>
        private void InitializePoly(int n)
        {
            PolyLates = n;
            double alpha = 360.0 / n;
            double r = 50;
            PointF[] pt = new PointF[n + 1];

            for (int i = 0; i < n; ++i)
            {
                double angle = i * alpha * Math.PI * 2 / 360;
                double x = r * Math.Cos(angle) + _Location1.X;
                double y = r * Math.Sin(angle) + _Location1.Y;
                pt[i] = new PointF((float)x, (float)y);
            }
            pt[n] = new PointF(pt[0].X, pt[0].Y);
            gp.Reset();
            gp.AddLines(pt);
        }

        /// <summary>
        /// Base fields are written first and PolyLates last; DeSerialize reads in the same order,
        /// so both methods must change together.
        /// </summary>
        public override void Serialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
        {
            base.Serialize(myStream,ref formatter);
            formatter.Serialize(myStream, PolyLates);
        }

        public override void DeSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
        {
            base.DeSerialize(myStream, ref formatter);
            PolyLates= (int)formatter.Deserialize(myStream);
        }

        #endregion

        #region Public methods
        public override void Draw(Graphics g)
        {
            Pen p = null;
            if (!_Selected)
            {
                IsPointSelected = false;
                p = NormalPen;
            }
            else
            {
                p = SelectPen;
            }
            // Fill, outline and tags come first so vertex markers and frames are drawn on top.
            if (_Filled)
            {
                g.FillPath(FillBrush, gp);
            }
            g.DrawPath(p,gp);
            // draw tags
            RectangleF shapeRect = gp.GetBounds();
            foreach (Tag tg in _Tag)
            {
                tg.Draw(g, shapeRect);
            }
            //-- draw points
            foreach (int i in HoverPoints)
            {
                g.FillRectangle(Brushes.LightGreen, new RectangleF(gp.PathPoints[i].X - 2, gp.PathPoints[i].Y - 2, 4, 4));
            }
            HoverPoints.Clear();
            // Selected markers stay until the selection is redone or the shape is deselected.
            foreach (int i in SelectedPoints)
            {
                g.FillRectangle(Brushes.Red, new RectangleF(gp.PathPoints[i].X - 2, gp.PathPoints[i].Y - 2, 4, 4));
            }
            // draw ghost
            if (_Hover)
            {
                RectangleF rc = gp.GetBounds();
                g.DrawRectangle(GhostPen, rc.X, rc.Y, rc.Width, rc.Height);
                _Hover = false;
            }
            // draw selected scale squares
            if (IsPointSelected)
            {
                if (SelectedScaleRef != SquareRef.none)
                {
                    if(Commons.Action == Actions.Scale)
                    {
                        RectangleF rc = gp.GetBounds();
                        g.DrawRectangle(ResizePen, rc.X, rc.Y, rc.Width, rc.Height);
                        switch (SelectedScaleRef)
                        {
                            case SquareRef.up:
                                g.DrawRectangle(ResizePenSel, rc.X, rc.Y - 1, rc.Width, 2);
                                break;
                            case SquareRef.down:
                                g.DrawRectangle(ResizePenSel, rc.X, rc.Y + rc.Height - 1, rc.Width, 2);
                                break;
                            case SquareRef.right:
                                g.DrawRectangle(ResizePenSel, rc.X + rc.Width - 1, rc.Y, 2, rc.Height);
                                break;
                            case SquareRef.left:
                                g.DrawRectangle(ResizePenSel, rc.X - 1, rc.Y, 2, rc.Height);
                                break;
                            case SquareRef.corner_ul:
                                g.DrawRectangle(ResizePenSel, rc.X, rc.Y - 1, rc.Width, 2);
                                g.DrawRectangle(ResizePenSel, rc.X - 1, rc.Y, 2, rc.Height);
                                break;
                            case SquareRef.corner_ur:
                                g.DrawRectangle(ResizePenSel, rc.X, rc.Y - 1, rc.Width, 2);
                                g.DrawRectangle(ResizePenSel, rc.X + rc.Width -1, rc.Y, 2, rc.Height);
                                break;
                            case SquareRef.corner_bl:
                                g.DrawRectangle(ResizePenSel, rc.X, rc.Y + rc.Height - 1, rc.Width, 2);
                                g.DrawRectangle(ResizePenSel, rc.X - 1, rc.Y, 2, rc.Height);
                                break;
                            case SquareRef.corner_br:
                                g.DrawRectangle(ResizePenSel, rc.X, rc.Y + rc.Height - 1, rc.Width, 2);
                                g.DrawRectangle(ResizePenSel, rc.X + rc.Width - 1, rc.Y, 2, rc.Height);
                                break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Draws only gp's outline in black, with no fill, tags or markers.
        /// </summary>
        public override void Drawgp(Graphics g)
        {
            Pen p = Pens.Black;

            g.DrawPath(p, gp);
        }

        /// <summary>
        /// Deselecting also forgets vertex hover and selection, so a later Move acts on the whole
        /// shape again.
        /// </summary>
        public override void Select(bool sel)
        {
            base.Select(sel);
            if(sel==false)
            {
                HoverPoints.Clear();
                SelectedPoints.Clear();
            }
        }

        /// <summary>
        /// Returns 0 when no vertex is picked, 2 when every path point is picked, and 1 otherwise.
        /// Since the first vertex and the closing point share a position, clicking that vertex
        /// picks two indices.
        /// </summary>
        public int SelectedInternalPoints()
        {
            if(SelectedPoints.Count == 0)
            {
                return 0;
            }
            if(SelectedPoints.Count == gp.PointCount)
            {
                return 2;
            }
            return 1;

        }

        /// <summary>
        /// Vertex hit-testing runs only on a selected shape during move, selection or delete
        /// actions; with no button held the selection follows the hover, so a drag keeps the vertex
        /// that was under the cursor when the button went down.
        /// </summary>
        public override void MouseMove(MouseEventArgs e)
        {
            base.MouseMove(e);
            if (_Selected)
            {
                if (Commons.Action == Actions.Move || Commons.Action == Actions.Selection || Commons.Action == Actions.Delete)
                {
                    DetectHoverPoint(e.Location);
                    if (e.Button == MouseButtons.None)
                    {
                        SelectPoint(e.Location);

                    }
                }
            }
        }

        /// <summary>
        /// In delete mode one click both picks the vertices under the cursor and removes them.
        /// </summary>
        public override void MouseDown(MouseEventArgs e)
        {
            base.MouseDown(e);
            if (Commons.Action == Actions.Delete || Commons.Action == Actions.Selection || Commons.Action == Actions.Move)
            {
                SelectPoint(e.Location);
            }
            if (Commons.Action == Actions.Delete)
            {
                Delete();
            }
        }

        /// <summary>
        /// Tests each path point against a box of 3 pixels either side of the cursor, with strict
        /// bounds so a point exactly 3 pixels off misses, and records every matching index.
        /// </summary>
        private void DetectHoverPoint(Point Location)
        {
            HoverPoints.Clear();
            int ctr = 0;
            foreach (PointF p in gp.PathPoints)
            {
                if (Location.X - 3 < p.X && Location.X + 3 > p.X && Location.Y - 3 < p.Y && Location.Y + 3 > p.Y)
                {
                    HoverPoints.Add(ctr);
                }
                ctr++;
            }
        }

        /// <summary>
        /// Same hit test as DetectHoverPoint; the result replaces the previous selection, so a
        /// click away from all vertices empties it.
        /// </summary>
        private void SelectPoint(Point Location)
        {
            SelectedPoints.Clear();
            int ctr = 0;
            foreach (PointF p in gp.PathPoints)
            {
                if (Location.X - 3 < p.X && Location.X + 3 > p.X && Location.Y - 3 < p.Y && Location.Y + 3 > p.Y)
                {
                    SelectedPoints.Add(ctr);
                }
                ctr++;
            }
        }

        /// <summary>
        /// PathPoints and PathTypes return copies, so the edited points go into a new GraphicsPath
        /// that replaces gp, and the old one is disposed. Each picked vertex is set to the given
        /// position, not offset by it; picking the first vertex and its closing copy moves both and
        /// keeps the outline closed.
        /// </summary>
        private void MoveSelectedPoint(PointF move)
        {
            if (SelectedPoints.Count == 0)
            {
                return;
            }
            PointF[] newPoint = gp.PathPoints;
            byte[] pathType = gp.PathTypes;
            foreach (int i in SelectedPoints)
            {
                newPoint[i] = new PointF(move.X, move.Y);
            }
            GraphicsPath p = new GraphicsPath(newPoint, pathType);
            gp.Dispose();
            gp = p;
        }

        /// <summary>
        /// Does nothing unless a vertex is picked, the path has more than 2 points and at least 2
        /// would remain. Example: a fresh square has 5 points; clicking its first vertex picks
        /// indices 0 and 4, leaving 3 points joined by lines from vertex 1 to vertex 3.
        /// </summary>
        private void Delete()
        {
            if (SelectedPoints.Count == 0)
            {
                return;
            }
            if (gp.PointCount <= 2)
            {
                return;
            }
            if (gp.PointCount - SelectedPoints.Count < 2)
            {
                return;
            }
            // Points not in SelectedPoints are copied in their original order.
            PointF[] newPoint = new PointF[gp.PointCount - SelectedPoints.Count];
            int ctr2 = 0;
            for (int ctr = 0; ctr < gp.PointCount; ctr++)
            {
                bool Found = false;
                foreach (int i in SelectedPoints)
                {
                    if (i == ctr)
                    {
                        Found = true;
                        break;
                    }
                }
                if (!Found)
                {
                    newPoint[ctr2] = new PointF(gp.PathPoints[ctr].X, gp.PathPoints[ctr].Y);
                    ctr2++;
                }
            }
            // The old point types are not kept; AddLines makes gp one run of straight segments.
            gp.Reset();
            gp.AddLines(newPoint);
            SelectedPoints.Clear();
            HoverPoints.Clear();
        }

        /// <summary>
        /// With no vertex picked the whole shape moves through the base; otherwise only picked
        /// vertices jump to the cursor, truncated to whole pixels.
        /// </summary>
        public override void Move(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            if (SelectedPoints.Count == 0)
            {
                base.Move(move, MouseCordinates, MouseRef);
                return;
            }
            MoveSelectedPoint(new Point((int)MouseCordinates.X, (int)MouseCordinates.Y));
        }

        /// <summary>
        /// Scaling and rotation act on the whole shape, whatever vertices are picked.
        /// </summary>
        public override void Scale(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            base.Scale(move, MouseCordinates, MouseRef);
        }

        public override void Rotate(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef)
        {
            base.Rotate(move,Centre,MouseCordinates, MouseRef);
        }

        #endregion
    }
}
