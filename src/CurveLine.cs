/*
 * Models an editable curve drawn as a cardinal spline through a list of points, kept in
 * CurvePoints and mirrored in the inherited path gp, which is rebuilt with AddCurve whenever the
 * points or tension change. While the shape is being created, Draw keeps the curve as a two-point
 * spline between the two locations. Afterwards, left clicks in the CurveLine action append points,
 * and mouse moves set up a purple preview to the cursor that lasts one frame. In the Selection,
 * Move and Delete actions, mouse events pick path points within three pixels of the cursor, and
 * Move or Delete then rebuild CurvePoints from every third path point, replacing or dropping the
 * picked ones. Serialize and DeSerialize write and read the points and tension before handing off
 * to the base class, so both must keep the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Norrarel
{
    /// <summary>
    /// Curve shape whose editing state lives in instance fields shared by the mouse handlers and
    /// Draw: the handlers set flags and point lists, and Draw paints from them and clears the ones
    /// meant to last one frame.
    /// </summary>
    public class CurveLine : GenericShape, IShape, ICloneable
    {
        #region Variables
        /// <summary>
        /// Set by mouse handlers in the CurveLine action; Draw shows the preview once and clears
        /// it, so the next mouse event must set it again.
        /// </summary>
        private bool previewline = false;
        private Point previewpoint = new Point();
        /// <summary>
        /// Indices into gp.PathPoints found under the cursor, multiples of three since only
        /// DetectHoverPoint fills it; Draw paints and then clears them.
        /// </summary>
        private List<int> HoverPoints = new List<int>();
        /// <summary>
        /// Indices into gp.PathPoints picked by the last SelectPoint; unlike HoverPoints they
        /// survive Draw and drive MoveSelectedPoint and Delete.
        /// </summary>
        private List<int> SelectedPoints = new List<int>();
        /// <summary>
        /// Points the spline passes through; gp is rebuilt from them, and the k-th one sits at
        /// gp.PathPoints[3k].
        /// </summary>
        private List<PointF> CurvePoints = new List<PointF>();
        /// <summary>
        /// Scratch list refilled on each preview draw with the curve points plus the cursor
        /// position.
        /// </summary>
        private List<PointF> PreviewPoints = new List<PointF>();
        /// <summary>
        /// Cardinal spline tension passed to every AddCurve and DrawCurve call; 0 gives straight
        /// segments and larger values bend more.
        /// </summary>
        private float _tension = 1.1f;
        #endregion
        #region Constructors
        public CurveLine()
        {
            Initialize();
        }
        /// <summary>
        /// Copies the base state via CopyValues, then the tension and a new list of curve points,
        /// so editing the clone's points leaves this shape's list unchanged.
        /// </summary>
        public CurveLine(CurveLine cs)
        {
            CopyValues(cs);
            this._tension = cs._tension;
            this.CurvePoints = new List<PointF>(cs.CurvePoints);
        }
        public override object Clone()
        {
            return new CurveLine(this);
        }
        public CurveLine(float Tension)
        {
            _tension = Tension;
            Initialize();
        }
        /// <summary>
        /// Starting both locations at the same point makes the initial two-point curve zero length.
        /// </summary>
        public CurveLine(PointF Location, float Tension)
        {
            Initialize();
            _tension = Tension;
            _Location1 = Location;
            _Location2 = new PointF(Location.X, Location.Y);
        }
        public CurveLine(PointF Location)
        {
            Initialize();
            _Location1 = Location;
            _Location2 = new PointF(Location.X, Location.Y);
        }
        /// <summary>
        /// Sets up the pens and brushes used by Draw; it does not touch the tension, so
        /// constructors may set _tension before or after calling it.
        /// </summary>
        private void Initialize()
        {
            FillBrush = new SolidBrush(Color.FromArgb(50, Color.Blue));
            NormalPen = new Pen(Color.Black);
            GhostPen = new Pen(Color.SkyBlue);
            GhostPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            GhostPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            ResizePen = new Pen(Color.Black);
            ResizePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            ResizePen.DashCap = System.Drawing.Drawing2D.DashCap.Triangle;
            ResizePenSel = new Pen(Color.Brown);
            ResizePenSel.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            ResizePenSel.DashCap = System.Drawing.Drawing2D.DashCap.Triangle;
            OffsetStartPosition = new PointF(0, 0);
            OffsetFinishPosition = new PointF(0, 0);
            SelectPen = new Pen(Color.Red);
            IsPointSelected = false;
            _Name = "Curve Line";
        }
        #endregion
        #region Propretis
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("Tension"), System.ComponentModel.Category("Tension")]
        public float Tension
        {
            get { return _tension; }
            set
            {
                _tension = value;
                // With no points the path is left as it is, and the new tension only takes effect
                // at the next rebuild.
                if (CurvePoints.Count > 0)
                {
                    gp.Reset();
                    gp.AddCurve(CurvePoints.ToArray(), _tension);
                }
            }
        }
        #endregion
        public override void Serialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
        {
            // Layout is the count, then X and Y of each point, then the tension, then the base
            // data; DeSerialize must read in exactly this order.
            formatter.Serialize(myStream, CurvePoints.Count);
            foreach(PointF item in CurvePoints)
            {
                formatter.Serialize(myStream, item.X);
                formatter.Serialize(myStream, item.Y);
            }
            formatter.Serialize(myStream, _tension);
            base.Serialize(myStream, ref formatter);
        }
        public override void DeSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
        {
            int count = (int)formatter.Deserialize(myStream);
            // Cleared first so points from before the read are not kept alongside the loaded ones.
            CurvePoints.Clear();
            for (int i = 0; i < count; i++)
            {
                // C# evaluates arguments left to right, so the first value read becomes X and the
                // second Y, matching Serialize.
                CurvePoints.Add(new PointF((float)formatter.Deserialize(myStream), (float)formatter.Deserialize(myStream)));
            }
            _tension = (float)formatter.Deserialize(myStream);
            base.DeSerialize(myStream, ref formatter);
        }
        public override void Draw(Graphics g)
        {
            PointF p1 = new PointF(_Location1.X, _Location1.Y);
            PointF p2 = new PointF(_Location2.X, _Location2.Y);
            // During creation the curve is forced to a two-point spline from Location1 to
            // Location2 and CurvePoints is reset to match, so points added later extend from these
            // two.
            if (Creating)
            {
                gp.Reset();
                PointF[] apoints = new PointF[2];
                apoints[0] = new PointF(p1.X, p1.Y);
                apoints[1] = new PointF(p2.X, p2.Y);
                gp.AddCurve(apoints, _tension);
                CurvePoints.Clear();
                CurvePoints.Add(apoints[0]);
                CurvePoints.Add(apoints[1]);
            }
            else if (previewline)
            {
                // The preview appends the cursor to a copy of the curve points and is drawn once,
                // because previewline is cleared right after.
                PreviewPoints.Clear();
                // While the path is empty nothing is drawn and previewline stays set.
                if (gp.PointCount > 0)
                {
                    foreach (PointF pf in CurvePoints)
                    {
                        PreviewPoints.Add(new PointF(pf.X, pf.Y));
                    }
                    PreviewPoints.Add(new PointF(previewpoint.X, previewpoint.Y));
                    g.DrawCurve(Pens.Purple, PreviewPoints.ToArray(), _tension);
                    previewline = false;
                }
            }
            {
                Pen pen = null;
                // Deselecting also drops IsPointSelected, which hides the scale handles below.
                if (!_Selected)
                {
                    IsPointSelected = false;
                    pen = NormalPen;
                }
                else
                {
                    pen = SelectPen;
                }
                g.DrawPath(pen, gp);
                // Tags are laid out inside the curve's bounding box.
                RectangleF rect = gp.GetBounds();
                foreach (Tag t in _Tag)
                {
                    t.Draw(g, rect);
                }
                foreach (int i in HoverPoints)
                {
                    // Each marker is a 4x4 square centred on the path point, e.g. a point at
                    // (50,20) fills (48,18) to (52,22).
                    g.FillRectangle(Brushes.LightGreen, new RectangleF(gp.PathPoints[i].X - 2, gp.PathPoints[i].Y - 2, 4, 4));
                }
                // Hover markers last one frame; a later MouseMove has to find them again.
                HoverPoints.Clear();
                foreach (int i in SelectedPoints)
                {
                    g.FillRectangle(Brushes.Red, new RectangleF(gp.PathPoints[i].X - 2, gp.PathPoints[i].Y - 2, 4, 4));
                }
                // _Hover is cleared after drawing, so the dashed bounds show again only once it is
                // set before the next Draw.
                if (_Hover)
                {
                    rect = gp.GetBounds();
                    g.DrawRectangle(GhostPen, rect.X, rect.Y, rect.Width, rect.Height);
                    _Hover = false;
                }
                // Scale handles appear only for a picked shape in the Scale action with an edge or
                // corner chosen; an edge is marked by a 2-pixel band along it and a corner by the
                // bands of its two edges.
                if ((IsPointSelected) && (SelectedScaleRef != SquareRef.none) && (Commons.Action == Actions.Scale))
                {
                    rect = gp.GetBounds();
                    g.DrawRectangle(ResizePen, rect.X, rect.Y, rect.Width, rect.Height);
                    switch (SelectedScaleRef)
                    {
                        case SquareRef.up:
                            g.DrawRectangle(ResizePenSel, rect.X, rect.Y - 1, rect.Width, 2);
                            break;
                        case SquareRef.down:
                            g.DrawRectangle(ResizePenSel, rect.X, rect.Y + rect.Height - 1, rect.Width, 2);
                            break;
                        case SquareRef.right:
                            g.DrawRectangle(ResizePenSel, rect.X + rect.Width - 1, rect.Y, 2, rect.Height);
                            break;
                        case SquareRef.left:
                            g.DrawRectangle(ResizePenSel, rect.X - 1, rect.Y, 2, rect.Height);
                            break;
                        case SquareRef.corner_ul:
                            g.DrawRectangle(ResizePenSel, rect.X, rect.Y - 1, rect.Width, 2);
                            g.DrawRectangle(ResizePenSel, rect.X - 1, rect.Y, 2, rect.Height);
                            break;
                        case SquareRef.corner_ur:
                            g.DrawRectangle(ResizePenSel, rect.X, rect.Y - 1, rect.Width, 2);
                            g.DrawRectangle(ResizePenSel, rect.X + rect.Width - 1, rect.Y, 2, rect.Height);
                            break;
                        case SquareRef.corner_bl:
                            g.DrawRectangle(ResizePenSel, rect.X, rect.Y + rect.Height - 1, rect.Width, 2);
                            g.DrawRectangle(ResizePenSel, rect.X - 1, rect.Y, 2, rect.Height);
                            break;
                        case SquareRef.corner_br:
                            g.DrawRectangle(ResizePenSel, rect.X, rect.Y + rect.Height - 1, rect.Width, 2);
                            g.DrawRectangle(ResizePenSel, rect.X + rect.Width - 1, rect.Y, 2, rect.Height);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Deselecting drops the point picks and any pending preview so nothing left over is drawn
        /// next time.
        /// </summary>
        public override void Select(bool sel)
        {
            base.Select(sel);
            if (!sel)
            {
                HoverPoints.Clear();
                SelectedPoints.Clear();
                previewline = false;
            }
        }
        /// <summary>
        /// Returns 0 when no path point is picked, 2 when the number of picks equals gp.PointCount,
        /// and 1 otherwise.
        /// </summary>
        public int SelectedInternalPoints()
        {
            if (SelectedPoints.Count == 0)
                return 0;
            if (SelectedPoints.Count == gp.PointCount)
                return 2;
            return 1;
        }
        public override void MouseMove(MouseEventArgs e)
        {
            base.MouseMove(e);
            if (Commons.Action == Actions.CurveLine)
            {
                previewpoint = new Point(e.X, e.Y);
                previewline = true;
            }
            else
            {
                previewline = false;
            }
            // Hover is refreshed on every move, but the pick is redone only with no button held,
            // so during a drag the picked points stay fixed for Move.
            if ((Commons.Action == Actions.Move) || (Commons.Action == Actions.Selection) || (Commons.Action == Actions.Delete))
            {
                DetectHoverPoint(e.Location);
                if (e.Button == MouseButtons.None)
                {
                    SelectPoint(e.Location);
                }
            }
        }
        public override void MouseDown(MouseEventArgs e)
        {
            base.MouseDown(e);
            // Adding points needs the CurveLine action, a left click and creation finished; the
            // path must already hold points, since its last one is read.
            if ((Commons.Action == Actions.CurveLine) && (e.Button == MouseButtons.Left) && (!Creating))
            {
                // A click exactly on the curve's current end adds nothing, so the point is not
                // repeated; the preview is still set.
                if ((gp.PathPoints[gp.PointCount - 1].X != e.X) || (gp.PathPoints[gp.PointCount - 1].Y != e.Y))
                {
                    CurvePoints.Add(new PointF(e.X, e.Y));
                    gp.Reset();
                    gp.AddCurve(CurvePoints.ToArray(), _tension);
                }
                previewpoint = new Point(e.X, e.Y);
                previewline = true;
            }
            // A right click ends point adding by switching the shared action to Selection, so the
            // check below also picks a point under that click.
            if (e.Button == MouseButtons.Right)
            {
                previewline = false;
                Commons.Action = Actions.Selection;
            }
            if ((Commons.Action == Actions.Delete) || (Commons.Action == Actions.Selection) || (Commons.Action == Actions.Move))
            {
                SelectPoint(e.Location);
            }
            // Delete runs right after SelectPoint, so it removes only points within three pixels
            // of this click.
            if (Commons.Action == Actions.Delete)
            {
                Delete();
            }

        }
        // The curve passes through gp.PathPoints 0, 3, 6...: one Bezier segment of three points
        // per CurvePoint, so only those indices are hit and the curve is rebuilt through them.
        private void DetectHoverPoint(Point Location)
        {
            HoverPoints.Clear();
            PointF[] P = gp.PathPoints;
            for (int i = 0; i < P.Length; i += 3)
            {
                // Strict three-pixel box: a cursor at (10,10) hits a point at (12.5,8) but not one
                // at (13,10), and several points may match.
                if (Location.X - 3 < P[i].X && Location.X + 3 > P[i].X && Location.Y - 3 < P[i].Y && Location.Y + 3 > P[i].Y)
                    HoverPoints.Add(i);
            }
        }
        private void SelectPoint(Point Location)
        {
            // The pick is replaced, not extended, so a click on empty space clears it.
            SelectedPoints.Clear();
            PointF[] P = gp.PathPoints;
            for (int i = 0; i < P.Length; i += 3)
            {
                if (Location.X - 3 < P[i].X && Location.X + 3 > P[i].X && Location.Y - 3 < P[i].Y && Location.Y + 3 > P[i].Y)
                    SelectedPoints.Add(i);
            }
        }
        private void MoveSelectedPoint(PointF move)
        {
            // With a pick, every picked point moves to the same position, and the others are read
            // back from every third path point, so CurvePoints is rebuilt from the path rather
            // than edited in place.
            if (SelectedPoints.Count == 0)
                return;
            PointF[] P = gp.PathPoints;
            CurvePoints.Clear();
            for (int i = 0; i < P.Length; i += 3)
                CurvePoints.Add(SelectedPoints.Contains(i) ? move : P[i]);
            gp.Reset();
            gp.AddCurve(CurvePoints.ToArray(), _tension);
        }
        private void Delete()
        {
            // Nothing happens without a pick; if fewer than two points would remain, the curve and
            // the pick are left unchanged.
            if (SelectedPoints.Count == 0)
                return;
            PointF[] P = gp.PathPoints;
            List<PointF> rest = new List<PointF>();
            for (int i = 0; i < P.Length; i += 3)
                if (!SelectedPoints.Contains(i))
                    rest.Add(P[i]);
            // At least two points must remain.
            if (rest.Count < 2)
                return;
            // The pick and hover indices refer to the old path, so both are cleared after the
            // rebuild.
            CurvePoints = rest;
            gp.Reset();
            gp.AddCurve(CurvePoints.ToArray(), _tension);
            SelectedPoints.Clear();
            HoverPoints.Clear();
        }
        public override void Move(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            previewline = false;
            // Without a pick the whole shape moves through the base class.
            if (SelectedPoints.Count == 0)
            {
                base.Move(move, MouseCordinates, MouseRef);
                // The curve passes through every third path point, so the control points are read
                // back from the moved path.
                PointF[] moved = gp.PathPoints;
                // The loop is bounded by both lengths, so neither the list nor the path is read
                // past its end.
                for (int i = 0; i < CurvePoints.Count && i * 3 < moved.Length; i++)
                {
                    CurvePoints[i] = moved[i * 3];
                }
            }
            // Runs in both cases but returns at once with no pick; with a pick, the picked points
            // jump to the mouse position cut to whole pixels, e.g. (10.7, 5.2) becomes (10, 5).
            MoveSelectedPoint(new Point((int)MouseCordinates.X, (int)MouseCordinates.Y));
        }
        /// <summary>
        /// Only stops the preview; the scaling itself is left to the base class.
        /// </summary>
        public override void Scale(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            previewline = false;
            base.Scale(move, MouseCordinates, MouseRef);
        }
        /// <summary>
        /// Only stops the preview; the rotation itself is left to the base class.
        /// </summary>
        public override void Rotate(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef)
        {
            previewline = false;
            base.Rotate(move, Centre, MouseCordinates, MouseRef);
        }
    }
}
