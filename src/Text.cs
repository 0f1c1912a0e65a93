/*
 * Turns a string into a GraphicsPath outline and handles it as a drawable, selectable shape. The
 * outline uses Commons.Font and is anchored at the first location. Draw paints that path, its
 * tags, a dashed hover rectangle and resize edge bands. Per-point hover and selection markers are
 * kept as index lists into gp.PathPoints. DetectHoverPoint and SelectPoint fill those lists, and
 * MoveSelectedPoint and Delete rebuild gp from them. Serialization writes the base shape data and
 * then the string, and reading follows the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Policy;
using System.Windows.Forms;

namespace Norrarel
{
    // Text desenham um text 
    [Serializable]
    public class Text : GenericShape, IShape, ICloneable
    {
        /// <summary>
        /// Indexes into gp.PathPoints near the cursor. Draw paints them once and then empties the
        /// list, so it must be refilled before each paint.
        /// </summary>
        private List<int> HoverPoints = new List<int>();
        /// <summary>
        /// Indexes into gp.PathPoints chosen by SelectPoint. They stay until Select(false), another
        /// SelectPoint call or Delete clears them.
        /// </summary>
        private List<int> SelectedPoints = new List<int>();

        /// <summary>
        /// Builds the outline at whatever _Location1 holds after Initialize, because this
        /// constructor does not set a location.
        /// </summary>
        public Text(string text)
        {
            this.Initialize();
            this.InitializeText(text);
        }

        /// <summary>
        /// Both locations start at the same point, and the text outline is anchored there.
        /// </summary>
        public Text(PointF Location, string text)
        {
            this.Initialize();									// Initialize variables
            this._Location1 = Location;
            this._Location2 = new PointF(Location.X, Location.Y);
            this.InitializeText(text);						
        }

        /// <summary>
        /// Sets up the pens and brush shared by Draw, names the shape "Text" and turns filling on,
        /// so glyphs render solid by default.
        /// </summary>
        private void Initialize()
        {
            FillBrush = new SolidBrush(Color.Black);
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
            this._Name = "Text";
            this._Filled = true;
        }

        public string text = "";
        /// <summary>
        /// Replaces any previous outline with the glyph outline of the string. It uses the family,
        /// style and size of Commons.Font, and the string's layout starts at _Location1.
        /// </summary>
        private void InitializeText(string text)
        {
            this.text = text;
            this.gp.Reset();
            System.Drawing.Font f = Commons.Font;
            this.gp.AddString(text, f.FontFamily, (int)f.Style, f.Size, this._Location1, StringFormat.GenericDefault);
        }

        // Serialize
        public override void Serialize(Stream myStream, ref IFormatter formatter)
        {
            // The base data must be written before the string, because DeSerialize reads in the
            // same order.
            base.Serialize(myStream, ref formatter);
            formatter.Serialize(myStream, this.text);
        }

        // Deserialize
        public override void DeSerialize(Stream myStream, ref IFormatter formatter)
        {
            base.DeSerialize(myStream, ref formatter);
            // Only the string is read back here, and gp is not rebuilt from it in this method.
            this.text = (string)formatter.Deserialize(myStream);
        }

        // Draw the figure
        public override void Draw(Graphics g)
        {
            Pen p = null;

            // Set color of pen
            if (!this._Selected)
            {
                // Clearing the flag on an unselected shape keeps the resize bands below from
                // appearing.
                this.IsPointSelected = false;
                p = this.NormalPen; // Set default pen
            }
            else
            {
                p = this.SelectPen;
            }

            // The fill goes first so the outline pen stays visible on top of it.
            if (this._Filled)
                g.FillPath(this.FillBrush, this.gp);

            g.DrawPath(p, this.gp);
   
            // Draw the tags

            RectangleF r = this.gp.GetBounds();
            foreach (Tag t in this._Tag)
                t.Draw(g, r);

            // Each hovered point gets a 4x4 green square centred on it. For example, a point at
            // (10,20) gives the rectangle (8,18,4,4).
            foreach (int n in this.HoverPoints)
                g.FillRectangle(Brushes.LightGreen, new RectangleF(gp.PathPoints[n].X - 2, gp.PathPoints[n].Y - 2, 4, 4));
            this.HoverPoints.Clear();

            // Selected points use the same square in red and are not cleared, so they persist
            // across paints.
            foreach (int n in this.SelectedPoints)
                g.FillRectangle(Brushes.Red, new RectangleF(gp.PathPoints[n].X - 2, gp.PathPoints[n].Y - 2, 4, 4));

            // Draw ghost if hover and allowed
            if (this._Hover)
            {
                // Draw the ghost around the bounds
                RectangleF gr = this.gp.GetBounds();
                g.DrawRectangle(this.GhostPen, gr.X, gr.Y, gr.Width, gr.Height);
                // Resetting the flag means the ghost rectangle appears only if something sets
                // _Hover again before the next paint.
                this._Hover = false;
            }
            // Draw points for resize if is selected and allowed
            if (IsPointSelected && (this.SelectedScaleRef != GenericShape.SquareRef.none) && (Commons.Action == Actions.Scale))
            {
                RectangleF r2 = this.gp.GetBounds();
                g.DrawRectangle(this.ResizePen, r2.X, r2.Y, r2.Width, r2.Height);
                // Each side is drawn as a band 2 units thick straddling that edge, and each corner
                // combines its two sides. For example, up draws (X, Y-1, Width, 2).
                switch (this.SelectedScaleRef)
                {
                    case GenericShape.SquareRef.up:
                        g.DrawRectangle(this.ResizePenSel, r2.X, r2.Y - 1, r2.Width, 2);
                        break;
                    case GenericShape.SquareRef.down:
                        g.DrawRectangle(this.ResizePenSel, r2.X, r2.Y + r2.Height - 1, r2.Width, 2);
                        break;
                    case GenericShape.SquareRef.right:
                        g.DrawRectangle(this.ResizePenSel, r2.X + r2.Width - 1, r2.Y, 2, r2.Height);
                        break;
                    case GenericShape.SquareRef.left:
                        g.DrawRectangle(this.ResizePenSel, r2.X - 1, r2.Y, 2, r2.Height);
                        break;
                    case GenericShape.SquareRef.corner_ul:
                        g.DrawRectangle(this.ResizePenSel, r2.X, r2.Y - 1, r2.Width, 2);
                        g.DrawRectangle(this.ResizePenSel, r2.X - 1, r2.Y, 2, r2.Height);
                        break;
                    case GenericShape.SquareRef.corner_ur:
                        g.DrawRectangle(this.ResizePenSel, r2.X, r2.Y - 1, r2.Width, 2);
                        g.DrawRectangle(this.ResizePenSel, r2.X + r2.Width - 1, r2.Y, 2, r2.Height);
                        break;
                    case GenericShape.SquareRef.corner_bl:
                        g.DrawRectangle(this.ResizePenSel, r2.X, r2.Y + r2.Height - 1, r2.Width, 2);
                        g.DrawRectangle(this.ResizePenSel, r2.X - 1, r2.Y, 2, r2.Height);
                        break;
                    case GenericShape.SquareRef.corner_br:
                        g.DrawRectangle(this.ResizePenSel, r2.X, r2.Y + r2.Height - 1, r2.Width, 2);
                        g.DrawRectangle(this.ResizePenSel, r2.X + r2.Width - 1, r2.Y, 2, r2.Height);
                        break;
                }
            }
        }

        // draw only gp
        public override void Drawgp(Graphics g)
        {

            // Always fills in black, ignoring FillBrush, _Filled and every pen.
            Brush b = Brushes.Black;
            g.FillPath(b, this.gp);
        }

        // Select the figure
        public override void Select(bool sel)
        {
            // Deselecting drops both index lists so stale markers do not reappear.
            base.Select(sel);
            if (!sel)
            {
                this.HoverPoints.Clear();
                this.SelectedPoints.Clear();
            }
        }

        // Selected control points
        public int SelectedInternalPoints()
        {
            // Returns 0 for none, 2 when every path point is selected and 1 otherwise.
            if (this.SelectedPoints.Count == 0)
                return 0; // no selection
            if (this.SelectedPoints.Count == this.gp.PointCount)
                return 2; // all selected
            return 1;	// some selected
        }


        // Upon mouse move
        public override void MouseMove(MouseEventArgs e)
        {
            base.MouseMove(e);
        }

        // On mouse down
        public override void MouseDown(MouseEventArgs e)
        {
            base.MouseDown(e);
        }

        /// <summary>
        /// A point matches when it lies strictly within 3 units of the cursor on both axes. With
        /// the cursor at (100,100), (102.5,97) matches but (103,100) does not, and several points
        /// may match.
        /// </summary>
        private void DetectHoverPoint(Point Location)
        {
            this.HoverPoints.Clear();
            int count = 0;
            foreach (PointF p in this.gp.PathPoints)
            {
                if (Location.X - 3 < p.X && Location.X + 3 > p.X && Location.Y - 3 < p.Y && Location.Y + 3 > p.Y)
                {
                    this.HoverPoints.Add(count);
                }
                count++;
            }
        }

        #region Points Sel & Move
        /// <summary>
        /// Uses the same 3-unit test as DetectHoverPoint, but replaces the selection instead of
        /// adding to it.
        /// </summary>
        private void SelectPoint(Point Location)
        {
            this.SelectedPoints.Clear(); // Deselect all
            int count = 0;
            foreach (PointF p in this.gp.PathPoints)
            {
                if (Location.X - 3 < p.X && Location.X + 3 > p.X && Location.Y - 3 < p.Y && Location.Y + 3 > p.Y)
                {
                    this.SelectedPoints.Add(count);
                }
                count++;
            }
        }

        /// <summary>
        /// Every selected point is set to the absolute position given by move, not shifted by it,
        /// so several selected points collapse onto one spot.
        /// </summary>
        private void MoveSelectedPoint(PointF move)
        {
            if (this.SelectedPoints.Count == 0)
                return; // Sai fora de aqui

            // PathPoints and PathTypes return arrays, so the edited points only take effect by
            // building a new path. The old path is then disposed and replaced.
            PointF[] p = this.gp.PathPoints;
            byte[] by = this.gp.PathTypes;

            foreach (int n in this.SelectedPoints)
                p[n] = new PointF(move.X, move.Y);

            GraphicsPath gps = new GraphicsPath(p, by);
            this.gp.Dispose();
            this.gp = gps;
        }

        /// <summary>
        /// Removes the selected points, but keeps at least two points in the path.
        /// </summary>
        private void Delete()
        {
            if (this.SelectedPoints.Count == 0)
                return;

            // For example, with 5 points, selecting 3 leaves 2 and the delete proceeds, while
            // selecting 4 would leave 1 and it returns without change.
            if (this.gp.PointCount <= 2)
                return;

            if (this.gp.PointCount - this.SelectedPoints.Count < 2)
                return;

            PointF[] points = new PointF[this.gp.PointCount - this.SelectedPoints.Count];
            int count = 0;
            // Copies, in order, each point whose index is not in SelectedPoints.
            for (int n = 0; n < (this.gp.PointCount); n++)
            {
                bool add = false;

                foreach (int del in this.SelectedPoints)
                    if (del == n)
                    {
                        add = true;
                        break;
                    }

                if (!add)
                {
                    points[count] = new PointF(this.gp.PathPoints[n].X, this.gp.PathPoints[n].Y);
                    count++;
                }
            }

            // The remaining points become one connected line series, and the original point types
            // are not kept.
            this.gp.Reset();
            this.gp.AddLines(points);
            // Both lists are cleared because their indexes no longer match the rebuilt path.
            this.SelectedPoints.Clear();
            this.HoverPoints.Clear();
        }
        #endregion

        #region Move
        /// <summary>
        /// Move, Scale and Rotate only forward to GenericShape and add nothing of their own.
        /// </summary>
        public override void Move(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            base.Move(move, MouseCordinates, MouseRef);
        }

        public override void Scale(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            base.Scale(move, MouseCordinates, MouseRef);
        }

        public override void Rotate(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef)
        {
            base.Rotate(move, Centre, MouseCordinates, MouseRef);
        }
        #endregion
    }   
}
