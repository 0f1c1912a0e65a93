/*
 * Defines an ellipse shape that keeps two corner points, _Location1 and _Location2, and renders
 * the GraphicsPath gp held by the base shape. While the shape is being created, Draw rebuilds gp
 * as the ellipse inscribed in the rectangle spanned by the two corners. On the first draw after
 * creation, it stores the corners again so that _Location1 is the top-left one. Each Draw then
 * paints fill, outline, tags, hover ghost and scale-edge highlights from gp's bounds, so selection
 * and hover state set elsewhere shows only on the next paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Norrarel
{
    /// <summary>
    /// 椭圆图形类
    /// </summary>
    public class Ellipse : GenericShape, IShape, System.ICloneable
    {
        #region public methods

        public Ellipse()
        {
            Initialize();
        }

        /// <summary>
        /// Copy constructor used by Clone; all state comes from CopyValues, and Initialize is not
        /// run here.
        /// </summary>
        public Ellipse(Ellipse cs)
        {
            CopyValues(cs);
        }

        public override object Clone()
        {
            return new Ellipse(this);
        }

        /// <summary>
        /// Both corners start at the given point, giving a zero-size ellipse until Location2 is
        /// moved while creating.
        /// </summary>
        public Ellipse(PointF Location)
        {
            Initialize();
            _Location1 = Location;
            _Location2 = new PointF(Location.X, Location.Y);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Sets the pens and brush used by Draw: a translucent blue fill (alpha 50), a black
        /// outline that turns red when selected, a dashed sky-blue hover ghost, and dash-dot-dot
        /// pens for the scale frame and its picked edge.
        /// </summary>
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
            _Name = "Ellipse";
        }
        #endregion

        #region Public methods
        public override void Draw(Graphics g)
        {
            PointF p1 = new PointF(_Location1.X, _Location1.Y);
            PointF p2 = new PointF(_Location2.X, _Location2.Y);
            // The corners may be dragged in any direction, so each axis is ordered before the
            // rectangle is built. Example: _Location1 (100,80) and _Location2 (40,120) give p1
            // (40,80), p2 (100,120) and a 60 by 40 rectangle at (40,80).
            if (base.Creating)
            {
                if ((p2.X - p1.X) < 0)
                {
                    p1.X = _Location2.X;
                    p2.X = _Location1.X;
                }
                if ((p2.Y - p1.Y) < 0)
                {
                    p1.Y = _Location2.Y;
                    p2.Y = _Location1.Y;
                }

                // gp is rebuilt only while creating; after that Draw just paints whatever gp
                // holds.
                gp.Reset();
                gp.AddEllipse(new RectangleF(p1.X, p1.Y, Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y)));
            }
            else if (base.AfterCreared)
            {
                // Runs once: the flag is cleared and the ordered corners are stored, so later code
                // sees _Location1 as top-left and Location2 as bottom-right.
                AfterCreared = false;
                if ((p2.X - p1.X) < 0)
                {
                    p1.X = _Location2.X;
                    p2.X = _Location1.X;
                }
                if ((p2.Y - p1.Y) < 0)
                {
                    p1.Y = _Location2.Y;
                    p2.Y = _Location1.Y;
                }
                _Location1 = p1;
                Location2 = p2;
            }
            Pen p = null;
            // An unselected shape also drops its point selection, which hides the scale highlights
            // below.
            if (!_Selected)
            {
                IsPointSelected = false;
                p = NormalPen;
            }
            else
            {
                p = SelectPen;
            }
            // The fill goes first so the outline stays visible over the translucent fill.
            if (_Filled)
            {
                g.FillPath(FillBrush, gp);
            }
            g.DrawPath(p, gp);
            // draw tags
            RectangleF shapeRect = gp.GetBounds();
            foreach (Tag tg in _Tag)
            {
                tg.Draw(g, shapeRect);
            }
            // draw ghost
            if (_Hover)
            {
                RectangleF rc = gp.GetBounds();
                g.DrawRectangle(GhostPen, rc.X, rc.Y, rc.Width, rc.Height);
                // Cleared after drawing, so the ghost frame shows only on the paint that follows
                // each time _Hover is set.
                _Hover = false;
            }
            // draw selected scale squares
            if (IsPointSelected)
            {
                if (SelectedScaleRef != SquareRef.none)
                {
                    // The frame appears only during a scale action with an edge or corner picked.
                    // Each case draws a 2-pixel strip centred on the picked edge, and corners draw
                    // both adjoining edges; e.g. up spans rc.Y-1 to rc.Y+1 across the full width.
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
        #endregion
    }
}
