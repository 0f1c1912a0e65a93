/*
 * Lets a user resize a multi-shape selection as one group, using handles on the selection's
 * combined bounding box. GetGroupedSelectedBound unions each selected shape's bounds, and the
 * other methods work from that rectangle. On mouse down, SetScaleRef calls DetectRectBounds to
 * store the grabbed edge or corner in SelectedScaleRef and records the opposite side in
 * FixedBound. Scale is then called with the current mouse position, builds one matrix and applies
 * it to every selected shape. Draw paints the group outline and the grabbed handle, while
 * IsOverScaleBounds runs the same hit test without changing any state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Norrarel
{
    public class GroupManager
    {
        /// <summary>
        /// Handle being dragged. DetectRectBounds sets it, and Scale swaps it to the opposite
        /// handle when the drag crosses the fixed side.
        /// </summary>
        private SquareRef SelectedScaleRef;
        /// <summary>
        /// Copy of the last handle that DetectRectBounds actually hit.
        /// </summary>
        private SquareRef LastScaleRef;
        private List<IShape> Shapes;
        private List<IShape> SelectedShapes;
        private Pen GhostPen;
        private Pen ResizePen;
        /// <summary>
        /// Set to true whenever DetectRectBounds finds a handle; Draw paints the resize frame only
        /// while it is true.
        /// </summary>
        private bool IsPointSelected;
        /// <summary>
        /// Keeps the caller's list objects rather than copies, so shapes later added to or removed
        /// from those lists are seen here; reassigning the caller's variables afterwards is not
        /// seen.
        /// </summary>
        public GroupManager(ref List<IShape> ShapeList, ref List<IShape> SelectedShapeList)
        {
            this.Shapes = ShapeList;
            this.SelectedShapes = SelectedShapeList;

            Initialize();
        }
        private void Initialize()
        {
            
            // Dashed sky-blue outline drawn around any selection of two or more shapes.
            GhostPen = new Pen(Color.SkyBlue);
            GhostPen.DashStyle = DashStyle.Dash;
            GhostPen.DashCap = DashCap.Flat;

            // Pen for the frame and edge strips drawn while a handle is being dragged.
            ResizePen = new Pen(Color.Black);
            ResizePen.DashStyle = DashStyle.DashDotDot;
            ResizePen.DashCap = DashCap.Triangle;
            
        }
        /// <summary>
        /// Coordinate of the side or corner that stays put while scaling, set by SetScaleRef. Scale
        /// reads it only for the up and left sides, including corners that use them. For a single
        /// edge only the relevant axis is filled and the other is 0. It starts at (0,0) through the
        /// implicit Point to PointF conversion.
        /// </summary>
        private PointF FixedBound = new Point();
        /// <summary>
        /// none means no handle; the four edges come first, then the four corners.
        /// </summary>
        private enum SquareRef { none = 0, up = 1, right = 2, down = 3, left = 4, corner_ur = 5, corner_br = 6, corner_bl = 7, corner_ul = 8 }

        public virtual void Draw(Graphics g)
        {
            // A single shape gets no group frame here.
            if (SelectedShapes.Count > 1)
            {
                RectangleF bounds = GetGroupedSelectedBound();
                g.DrawRectangle(GhostPen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }
            // The resize frame needs a handle hit, a handle other than none, and the global action
            // set to scaling.
            if (IsPointSelected == true && SelectedScaleRef != SquareRef.none && Commons.Action == Actions.Scale)
            {
                RectangleF bounds = GetGroupedSelectedBound();
                g.DrawRectangle(ResizePen, bounds.X, bounds.Y, bounds.Width, bounds.Height);

                switch (SelectedScaleRef)
                {
                    // Each edge gets a 2-unit strip centred on it, e.g. up on bounds with Y=20
                    // spans 19 to 21; a corner draws the strips of its two adjoining edges.
                    case SquareRef.up:
                        g.DrawRectangle(ResizePen, bounds.X, bounds.Y - 1, bounds.Width, 2);
                        break;
                    case SquareRef.down:
                        g.DrawRectangle(ResizePen, bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);
                        break;
                    case SquareRef.right:
                        g.DrawRectangle(ResizePen, bounds.X + bounds.Width - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.left:
                        g.DrawRectangle(ResizePen, bounds.X - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.corner_ul:

                        g.DrawRectangle(ResizePen, bounds.X, bounds.Y - 1, bounds.Width, 2);
                        g.DrawRectangle(ResizePen, bounds.X - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.corner_ur:

                        g.DrawRectangle(ResizePen, bounds.X, bounds.Y - 1, bounds.Width, 2);
                        g.DrawRectangle(ResizePen, bounds.X + bounds.Width - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.corner_bl:

                        g.DrawRectangle(ResizePen, bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);
                        g.DrawRectangle(ResizePen, bounds.X - 1, bounds.Y, 2, bounds.Height);
                        break;
                    case SquareRef.corner_br:

                        g.DrawRectangle(ResizePen, bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);
                        g.DrawRectangle(ResizePen, bounds.X + bounds.Width - 1, bounds.Y, 2, bounds.Height);
                        break;

                }
            }
        }
        public RectangleF GetGroupedSelectedBound()
        {
            // With nothing selected a zero rectangle is returned, so the hit tests then compare
            // the point against the origin.
            if (SelectedShapes.Count == 0)
            {
                return new RectangleF(0, 0, 0, 0);
            }

            // Left and top start high and right and bottom start at 0, so the first shape's edges
            // replace them; e.g. shapes spanning x 10..40 and 30..90 give left 10, right 90 and
            // width 80.
            float left = int.MaxValue;
            float top = int.MaxValue;
            float right = 0;
            float bottom = 0;

            for (int i = 0; i < SelectedShapes.Count; i++)
            {
                RectangleF bounds = SelectedShapes[i].GetBoundsF();
                if (bounds.X < left)
                    left = bounds.X;
                if (bounds.Y < top)
                    top = bounds.Y;
                if (bounds.Right > right)
                    right = bounds.Right;
                if (bounds.Bottom > bottom)
                    bottom = bounds.Bottom;
            }
            return (new RectangleF((float)left, (float)top, (float)right - (float)left, (float)bottom - (float)top));
        }

        /// <summary>
        /// Hit-tests a point against the group frame with a 3-unit tolerance on each side. It
        /// stores the hit handle in SelectedScaleRef, or none when nothing is hit, and returns
        /// whether anything was hit.
        /// </summary>
        public bool DetectRectBounds(PointF e)
        {
            bool detected = false;
            RectangleF SelectedBounds = GetGroupedSelectedBound();
            SelectedScaleRef = SquareRef.none;

            // Edges are tested as an else-if chain with the point inside the frame's span along
            // that edge, so the first match among top, bottom, left and right wins.
            if (e.X >= SelectedBounds.X && e.X <= SelectedBounds.X + SelectedBounds.Width && e.Y + 3 >= SelectedBounds.Y && e.Y - 3 <= SelectedBounds.Y)
            {
                SelectedScaleRef = SquareRef.up;
                detected = true;
                IsPointSelected = true;
            }
            else if (e.X >= SelectedBounds.X && e.X <= SelectedBounds.X + SelectedBounds.Width && e.Y + 3 >= SelectedBounds.Y + SelectedBounds.Height && e.Y - 3 <= SelectedBounds.Y + SelectedBounds.Height)
            {
                SelectedScaleRef = SquareRef.down;
                detected = true;
                IsPointSelected = true;
            }
            else if (e.X + 3 >= SelectedBounds.X && e.X - 3 <= SelectedBounds.X && e.Y >= SelectedBounds.Y && e.Y <= SelectedBounds.Y + SelectedBounds.Height)
            {
                SelectedScaleRef = SquareRef.left;
                detected = true;
                IsPointSelected = true;

            }
            else if (e.X + 3 >= SelectedBounds.X + SelectedBounds.Width && e.X - 3 <= SelectedBounds.X + SelectedBounds.Width && e.Y >= SelectedBounds.Y && e.Y <= SelectedBounds.Y + SelectedBounds.Height)
            {
                SelectedScaleRef = SquareRef.right;
                detected = true;
                IsPointSelected = true;

            }
            //Corners
            if (e.X + 3 >= SelectedBounds.X + SelectedBounds.Width && e.X - 3 <= SelectedBounds.X + SelectedBounds.Width && e.Y + 3 >= SelectedBounds.Y && e.Y - 3 <= SelectedBounds.Y)
            {
                // Corner tests are separate ifs that run after the edge chain, so a point within 3
                // units of a corner overrides the edge result; if several corners match, the last
                // one tested wins. Example: with a frame at X=10, Y=20, W=100, H=50, the point
                // (11,22) first matches up, then corner_ul replaces it.
                SelectedScaleRef = SquareRef.corner_ur;
                detected = true;
                IsPointSelected = true;
            }
            if (e.X + 3 >= SelectedBounds.X && e.X - 3 <= SelectedBounds.X && e.Y + 3 >= SelectedBounds.Y && e.Y - 3 <= SelectedBounds.Y)
            {
                SelectedScaleRef = SquareRef.corner_ul;
                detected = true;
                IsPointSelected = true;

            }
            if (e.X + 3 >= SelectedBounds.X + SelectedBounds.Width && e.X - 3 <= SelectedBounds.X + SelectedBounds.Width && e.Y + 3 >= SelectedBounds.Y + SelectedBounds.Height && e.Y - 3 <= SelectedBounds.Y + SelectedBounds.Height)
            {
                SelectedScaleRef = SquareRef.corner_br;
                detected = true;
                IsPointSelected = true;

            }
            if (e.X + 3 >= SelectedBounds.X && e.X - 3 <= SelectedBounds.X && e.Y + 3 >= SelectedBounds.Y + SelectedBounds.Height && e.Y - 3 <= SelectedBounds.Y + SelectedBounds.Height)
            {
                SelectedScaleRef = SquareRef.corner_bl;
                detected = true;
                IsPointSelected = true;
            }
            // Only a hit updates LastScaleRef, so a miss leaves it on the previous handle.
            if (detected) LastScaleRef = SelectedScaleRef;
            return detected;
        }
        /// <summary>
        /// Runs the same tests as DetectRectBounds but only reports a hit, leaving
        /// SelectedScaleRef, IsPointSelected and LastScaleRef untouched.
        /// </summary>
        public bool IsOverScaleBounds(PointF e)
        {
            bool detected = false;
            RectangleF SelectedBounds = GetGroupedSelectedBound();

            // The corner checks below can only turn a miss into a hit. They matter just for points
            // past the ends of an edge but still within 3 units of a corner.
            if (e.X >= SelectedBounds.X && e.X <= SelectedBounds.X + SelectedBounds.Width && e.Y + 3 >= SelectedBounds.Y && e.Y - 3 <= SelectedBounds.Y)
            {

                detected = true;

            }
            else if (e.X >= SelectedBounds.X && e.X <= SelectedBounds.X + SelectedBounds.Width && e.Y + 3 >= SelectedBounds.Y + SelectedBounds.Height && e.Y - 3 <= SelectedBounds.Y + SelectedBounds.Height)
            {

                detected = true;

            }
            else if (e.X + 3 >= SelectedBounds.X && e.X - 3 <= SelectedBounds.X && e.Y >= SelectedBounds.Y && e.Y <= SelectedBounds.Y + SelectedBounds.Height)
            {

                detected = true;


            }
            else if (e.X + 3 >= SelectedBounds.X + SelectedBounds.Width && e.X - 3 <= SelectedBounds.X + SelectedBounds.Width && e.Y >= SelectedBounds.Y && e.Y <= SelectedBounds.Y + SelectedBounds.Height)
            {

                detected = true;

            }
            //Corners
            if (e.X + 3 >= SelectedBounds.X + SelectedBounds.Width && e.X - 3 <= SelectedBounds.X + SelectedBounds.Width && e.Y + 3 >= SelectedBounds.Y && e.Y - 3 <= SelectedBounds.Y)
            {

                detected = true;
            }
            if (e.X + 3 >= SelectedBounds.X && e.X - 3 <= SelectedBounds.X && e.Y + 3 >= SelectedBounds.Y && e.Y - 3 <= SelectedBounds.Y)
            {

                detected = true;


            }
            if (e.X + 3 >= SelectedBounds.X + SelectedBounds.Width && e.X - 3 <= SelectedBounds.X + SelectedBounds.Width && e.Y + 3 >= SelectedBounds.Y + SelectedBounds.Height && e.Y - 3 <= SelectedBounds.Y + SelectedBounds.Height)
            {

                detected = true;


            }
            if (e.X + 3 >= SelectedBounds.X && e.X - 3 <= SelectedBounds.X && e.Y + 3 >= SelectedBounds.Y + SelectedBounds.Height && e.Y - 3 <= SelectedBounds.Y + SelectedBounds.Height)
            {
                detected = true;

            }


            return detected;
        }
        
        
        /// <summary>
        /// Needs at least two selected shapes; it picks the handle under the cursor and records the
        /// side opposite it.
        /// </summary>
        public void SetScaleRef(MouseEventArgs e)
        {
            if (SelectedShapes.Count < 2)
            {
                return;
            }

            //detect corner
            DetectRectBounds(new PointF(e.X, e.Y));

            // The switch stores the side opposite the handle; e.g. corner_ul on a frame spanning
            // 10..110 by 20..70 fixes (110, 70). When no handle is hit, FixedBound keeps its
            // previous value.
            RectangleF bounds = GetGroupedSelectedBound();

            switch (SelectedScaleRef)
            {
                case SquareRef.down:
                    FixedBound = new PointF(0, bounds.Top);

                    break;
                case SquareRef.up:
                    FixedBound = new PointF(0, bounds.Bottom);


                    break;
                case SquareRef.left:
                    FixedBound = new PointF(bounds.Right, 0);

                    break;
                case SquareRef.right:
                    FixedBound = new PointF(bounds.Left, 0);

                    break;
                case SquareRef.corner_ul:
                    FixedBound = new PointF(bounds.Right, bounds.Bottom);

                    break;
                case SquareRef.corner_ur:
                    FixedBound = new PointF(bounds.Left, bounds.Bottom);

                    break;
                case SquareRef.corner_bl:
                    FixedBound = new PointF(bounds.Right, bounds.Top);

                    break;
                case SquareRef.corner_br:
                    FixedBound = new PointF(bounds.Left, bounds.Top);
                    break;

            }

        }
        /// <summary>
        /// Only MouseCordinates is read; move and MouseRef are not used. It scales every selected
        /// shape so that the grabbed side follows the cursor while the opposite side stays put.
        /// </summary>
        public void Scale(Point move, Point MouseCordinates, Point MouseRef)
        {
            if (SelectedShapes.Count < 2)
            {
                return;
            }
            RectangleF Bound = GetGroupedSelectedBound();
            // A zero width or height would make the scale ratio below divide by zero.
            if (Bound.Width == 0 || Bound.Height == 0)
            {
                return;
            }
            // RectangleF is a struct, so rect, n and BoundInference are independent copies; n is
            // edited into the target rectangle while rect keeps the current one.
            RectangleF BoundInference = new RectangleF(Bound.X, Bound.Y, Bound.Width, Bound.Height);

            Matrix move_mx = new Matrix();
            RectangleF rect = Bound;
            RectangleF n = rect;
            switch (SelectedScaleRef)
            {
                // down and right keep the current top or left edge, read from rect, while up and
                // left keep the far edge stored in FixedBound. Corners combine one rule from each
                // axis.
                case SquareRef.down:
                    n.Height = MouseCordinates.Y - rect.Y;


                    break;
                case SquareRef.up:
                    n.Y = MouseCordinates.Y;
                    n.Height = FixedBound.Y - MouseCordinates.Y;



                    break;
                case SquareRef.left:
                    n.X = MouseCordinates.X;
                    n.Width = FixedBound.X - MouseCordinates.X;

                    break;
                case SquareRef.right:
                    n.Width = MouseCordinates.X - rect.X;


                    break;
                case SquareRef.corner_ul:
                    n.Y = MouseCordinates.Y;
                    n.Height = FixedBound.Y - MouseCordinates.Y;

                    n.X = MouseCordinates.X;
                    n.Width = FixedBound.X - MouseCordinates.X;

                    break;
                case SquareRef.corner_ur:
                    n.Y = MouseCordinates.Y;
                    n.Height = FixedBound.Y - MouseCordinates.Y;

                    n.Width = MouseCordinates.X - rect.X;


                    break;
                case SquareRef.corner_bl:
                    n.Height = MouseCordinates.Y - rect.Y;

                    n.X = MouseCordinates.X;
                    n.Width = FixedBound.X - MouseCordinates.X;

                    break;
                case SquareRef.corner_br:
                    n.Height = MouseCordinates.Y - rect.Y;
                    n.Width = MouseCordinates.X - rect.X;

                    break;
            }
            // Skips any move that would leave the group 3 units or less on either axis, so no
            // transform shrinks it to a size whose later ratio would be zero or undefined.
            if (Math.Abs(n.Width) > 3 && Math.Abs(n.Height) > 3)
            {
                // Ratios of new size to old size. For example, the left handle on a frame spanning
                // 10..110, with FixedBound.X at 110 and the mouse at x 30, gives n.X 30, width 80
                // and s.X 0.8.
                PointF s = new PointF(n.Width / rect.Width, n.Height / rect.Height);
                // A negative ratio means the cursor crossed the fixed side and the shapes will be
                // mirrored. Swapping the handle to its vertical mirror lets the next call measure
                // from the new geometry, where the old fixed side is now the near edge.
                if (s.Y < 0)
                {
                    if (SelectedScaleRef == SquareRef.up)
                    {
                        SelectedScaleRef = SquareRef.down;
                    }
                    else if (SelectedScaleRef == SquareRef.down)
                    {
                        SelectedScaleRef = SquareRef.up;
                    }
                    else if (SelectedScaleRef == SquareRef.corner_ul)
                    {
                        SelectedScaleRef = SquareRef.corner_bl;
                    }
                    else if (SelectedScaleRef == SquareRef.corner_ur)
                    {
                        SelectedScaleRef = SquareRef.corner_br;
                    }
                    else if (SelectedScaleRef == SquareRef.corner_bl)
                    {
                        SelectedScaleRef = SquareRef.corner_ul;
                    }
                    else if (SelectedScaleRef == SquareRef.corner_br)
                    {
                        SelectedScaleRef = SquareRef.corner_ur;
                    }
                }
                // Same swap for the horizontal axis; a corner crossed on both axes is swapped
                // twice and ends on the diagonally opposite corner.
                if (s.X < 0)
                {
                    if (SelectedScaleRef == SquareRef.right)
                    {
                        SelectedScaleRef = SquareRef.left;
                    }
                    else if (SelectedScaleRef == SquareRef.left)
                    {
                        SelectedScaleRef = SquareRef.right;
                    }
                    else if (SelectedScaleRef == SquareRef.corner_bl)
                    {
                        SelectedScaleRef = SquareRef.corner_br;

                    }
                    else if (SelectedScaleRef == SquareRef.corner_br)
                    {
                        SelectedScaleRef = SquareRef.corner_bl;

                    }
                    else if (SelectedScaleRef == SquareRef.corner_ur)
                    {
                        SelectedScaleRef = SquareRef.corner_ul;
                    }
                    else if (SelectedScaleRef == SquareRef.corner_ul)
                    {
                        SelectedScaleRef = SquareRef.corner_ur;
                    }
                }

                // Matrix prepends by default, so points go through these steps in reverse order:
                // shift by minus the old top-left, scale, shift back, then move by the change in
                // top-left. A point p therefore becomes (p - Bound.Location) * s + n.Location.
                // With the numbers above, x 10 maps to 30 and x 110 stays at 110.
                move_mx.Translate((n.X) - rect.X, (n.Y) - rect.Y);
                move_mx.Translate(BoundInference.X, BoundInference.Y);
                move_mx.Scale(s.X, s.Y);
                move_mx.Translate(-BoundInference.X, -BoundInference.Y);

                // One matrix is applied to every selected shape, so their layout relative to each
                // other scales as a whole.
                foreach (IShape si in SelectedShapes)
                {
                    si.MatrixTransform(move_mx);

                }
            }

            // Reached both after a transform and when the size check skipped it, so the matrix is
            // disposed either way.
            move_mx.Dispose();

        }

    }





}
