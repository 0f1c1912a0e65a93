/*
 * Models a rectangle shape drawn with GDI+ between two corner points held in _Location1 and
 * _Location2. Construction sets up the brush, the pens and the name. Draw rebuilds the shared path
 * gp while the shape is being created, and puts the corners in top-left and bottom-right order
 * once creation ends. It then fills and strokes gp, draws each tag inside the path bounds, and
 * overlays the hover outline and the scale-handle highlights. Draw relies on state shared with
 * GenericShape, such as the Creating, AfterCreared, _Selected and _Hover flags.
 */
namespace Norrarel
{
    using System;
    using System.Drawing;
    using System.Xml.Serialization;

    public class Square : GenericShape, IShape, ICloneable
    {
        #region "Constructor"

        public Square() : base()
        {
            this.Initialize();
        }

        /// <summary>
        /// Copy constructor used by Clone. It skips Initialize, so the pens, brush and name are
        /// whatever the base constructor and CopyValues leave.
        /// </summary>
        public Square(Square cs)
        {
            this.CopyValues(cs);
        }

        public override object Clone()
        {
            Square l = new Square(this);
            return l; 
        }

        /// <summary>
        /// Starts the shape at a single point. Both corners are equal, so the rectangle has zero
        /// width and height until Location2 is moved.
        /// </summary>
        public Square(System.Drawing.PointF Location) : base()
        {
            this.Initialize();
            _Location1 = Location;
            _Location2 = new System.Drawing.PointF(Location.X, Location.Y);
            
        }

        #endregion

        #region "Base Functions"


        private void Initialize()
        {
            // An alpha of 50 out of 255 makes the fill a mostly transparent blue, so anything
            // beneath it stays visible.
            this.FillBrush = new SolidBrush(Color.FromArgb(50, Color.Blue));
            this.NormalPen = new Pen(Color.Black);
            this.GhostPen = new Pen(Color.SkyBlue);

            // These dashes mark the hover outline drawn in Draw.
            this.GhostPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.GhostPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;

            this.ResizePen = new Pen(Color.Black);
            this.ResizePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            this.ResizePen.DashCap = System.Drawing.Drawing2D.DashCap.Triangle;

            this.ResizePenSel = new Pen(Color.Brown);
            this.ResizePenSel.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            this.ResizePenSel.DashCap = System.Drawing.Drawing2D.DashCap.Triangle;

            this.OffsetStartPosition = new PointF(0, 0);

            this.OffsetFinishPosition = new PointF(0, 0);


            this.SelectPen = new Pen(Color.Red);

            this.IsPointSelected = false;

            this._Name = "Square";


        }

        public override void Draw(System.Drawing.Graphics g)
        {

            // Works on copies so that swapping coordinates for drawing does not change the stored
            // corners while creation is still going on.
            System.Drawing.PointF PStart = new PointF(this._Location1.X, this._Location1.Y);
            System.Drawing.PointF PFinish = new PointF(this._Location2.X, this._Location2.Y);

            if(this.Creating)
            {
                this.gp.Reset();
                // Location2 may lie left of or above Location1, so each axis is swapped on its
                // own. Example: Location1 (50,40) and Location2 (10,60) give PStart (10,40) and
                // PFinish (50,60), which is a 40 by 20 rectangle at (10,40).
                if (PFinish.X - PStart.X < 0)
                {
                    PStart.X = this._Location2.X;
                    PFinish.X = this._Location1.X;
                }
                if (PFinish.Y - PStart.Y < 0)
                {
                    PStart.Y = this._Location2.Y;
                    PFinish.Y = this._Location1.Y;
                }

                this.gp.AddRectangle(new RectangleF(PStart.X , PStart.Y , System.Math.Abs(PFinish.X - PStart.X), System.Math.Abs(PFinish.Y - PStart.Y)));

            }
            else
            {
                // Runs once after creation ends. The flag is cleared and the ordered corners are
                // written back, so from then on _Location1 is the top-left corner and Location2
                // the bottom-right. Outside creation gp is not rebuilt here, so the path made
                // earlier is drawn as it is.
                if (this.AfterCreared)
                {

                    this.AfterCreared = false;

                    if (PFinish.X - PStart.X < 0)
                    {
                        PStart.X = this._Location2.X;
                        PFinish.X = this._Location1.X;
                    }
                    if (PFinish.Y - PStart.Y < 0)
                    {
                        PStart.Y = this._Location2.Y;
                        PFinish.Y = this._Location1.Y;
                    }
                    this._Location1 = PStart;
                    // Set through the property rather than the field, unlike _Location1 above.
                    Location2 = PFinish;
                }
                       


            }


            Pen p = null;

            // An unselected shape also drops its point selection, which turns off the scale
            // highlight further down.
            if (!this._Selected)
            {
                this.IsPointSelected = false;
                p = NormalPen;
                
            }
            else
            {
                p = SelectPen;
            }


            if (this._Filled)
            {
                // The fill goes first so that the outline stroked next stays on top of it.
                g.FillPath(this.FillBrush, this.gp);
            }

            g.DrawPath(p, this.gp);

            RectangleF bnds = gp.GetBounds();

            // Each tag is laid out against the bounds of the path, not against the stored corners.
            foreach (Tag TAG in _Tag)
            {
                TAG.Draw(g, bnds);
            }


            #region "Draw Anottations"

            //DRAW WITH HOVER DRAW
            if (this._Hover)
            {
                RectangleF bnd = this.gp.GetBounds();
                g.DrawRectangle(this.GhostPen, bnd.X, bnd.Y, bnd.Width, bnd.Height);
                // Hover is one-shot. It is cleared after drawing, so the outline appears again
                // only if _Hover is set before the next Draw.
                this._Hover = false;
            }



            //SELECTED POINT DRAW********
            if (this.IsPointSelected && this.SelectedScaleRef != SquareRef.none
                && Commons.Action == Actions.Scale)
            {
                // Reached only when a point is selected, a handle is chosen and the global action
                // is Scale. The dash-dot outline marks the whole box first.
                System.Drawing.RectangleF bnd = this.gp.GetBounds();
                g.DrawRectangle(this.ResizePen, bnd.X, bnd.Y, bnd.Width, bnd.Height);
                

                // Each handle is shown as a 2-pixel strip centred on its edge; for example, up
                // spans bnd.Y-1 to bnd.Y+1 across the full width. A corner draws the strips of
                // both edges it joins.
                switch (this.SelectedScaleRef)
                {
                    case SquareRef.up:
                        g.DrawRectangle(this.ResizePenSel, bnd.X , bnd.Y -1, bnd.Width , 2 );

                        break;
                    case SquareRef.down:
                        g.DrawRectangle(this.ResizePenSel, bnd.X , bnd.Y + bnd.Height -1, bnd.Width , 2 );
                        break;
                    case SquareRef.left:
                        g.DrawRectangle(this.ResizePenSel, bnd.X -1, bnd.Y , 2 , bnd.Height );

                        break;
                    case SquareRef.right:

                        g.DrawRectangle(this.ResizePenSel, bnd.X + bnd.Width -1, bnd.Y , 2 , bnd.Height);
                        break;
                    case SquareRef.corner_ul:
                        g.DrawRectangle(this.ResizePenSel, bnd.X, bnd.Y -1, bnd.Width, 2);
                        g.DrawRectangle(this.ResizePenSel, bnd.X-1, bnd.Y, 2, bnd.Height);
                        break;
                    case SquareRef.corner_ur:
                        g.DrawRectangle(this.ResizePenSel, bnd.X, bnd.Y -1, bnd.Width, 2);
                        g.DrawRectangle(this.ResizePenSel, bnd.X + bnd.Width-1, bnd.Y, 2, bnd.Height);
                        break;
                    case SquareRef.corner_bl:
                        g.DrawRectangle(this.ResizePenSel, bnd.X, bnd.Y + bnd.Height-1, bnd.Width, 2);
                        g.DrawRectangle(this.ResizePenSel, bnd.X - 1, bnd.Y, 2, bnd.Height);
                        break;
                    case SquareRef.corner_br:
                        g.DrawRectangle(this.ResizePenSel, bnd.X, bnd.Y + bnd.Height - 1, bnd.Width, 2);
                        g.DrawRectangle(this.ResizePenSel, bnd.X + bnd.Width - 1, bnd.Y, 2, bnd.Height);
                        break;

                }
               

            }

            #endregion


        }

        #endregion

    }
}
