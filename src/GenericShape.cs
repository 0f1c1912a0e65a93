/*
 * Represents a drawable, selectable shape whose geometry lives in the GraphicsPath gp. The path is
 * shaped by matrix transforms for moving, scaling, mirroring and rotating. The mouse handlers read
 * Commons.Action: while it is TempCreated they track the second drag point, and while it is Scale
 * they find which edge or corner is under the cursor. DetectRectBounds records the grabbed handle
 * in SelectedScaleRef, MouseDown pins the opposite edge in FixedBound, and Scale resizes relative
 * to that pinned edge. Draw renders the fill, outline, tags, a one-shot hover box and the resize
 * highlights. Serialize and DeSerialize use one fixed field order and must change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Norrarel
{
    /// <summary>
    /// Base shape that keeps its appearance in pens and a brush it owns. Copies are made through
    /// CopyValues, which clones the path, pens, brush and tags.
    /// </summary>
    public class GenericShape : IShape, ICloneable
    {
        /// <summary>
        /// Set by MouseDown when the creation drag ends. The next Draw uses it once to swap the
        /// stored corners so point 1 is the top-left, then clears it.
        /// </summary>
        protected bool AfterCreared;
        /// <summary>
        /// Both points start as raw mouse coordinates, so point 1 may lie right of or below point 2
        /// until Draw normalizes them.
        /// </summary>
        protected PointF _Location1; //First point to create rect
        protected PointF _Location2; //Finish point to create rect
        /// <summary>
        /// True from construction until MouseDown runs under TempCreated. While it is true, Draw
        /// calls gp.Reset() on every paint, so in this class the path is empty during creation.
        /// </summary>
        protected bool Creating = true;

        /// <summary>
        /// Read by Draw to choose SelectPen over NormalPen.
        /// </summary>
        protected bool _Selected;
        /// <summary>
        /// One-shot flag: Hover sets it, and Draw paints the ghost rectangle and clears it. A
        /// caller must therefore call Hover before each paint that should show the box.
        /// </summary>
        protected bool _Hover;

        /// <summary>
        /// Outline pen for an unselected shape, and the only pen whose settings are persisted by
        /// Serialize.
        /// </summary>
        protected Pen NormalPen;
        /// <summary>
        /// Dashed pen for the hover bounding box.
        /// </summary>
        protected Pen GhostPen;
        /// <summary>
        /// Outline pen used while the shape is selected; the Normalpen setter rebuilds it as a red
        /// copy of the new pen.
        /// </summary>
        protected Pen SelectPen;
        /// <summary>
        /// Draws the dashed bounding box while a resize handle is active.
        /// </summary>
        protected Pen ResizePen;
        /// <summary>
        /// Draws the 2-pixel strips that mark the active edge or corner.
        /// </summary>
        protected Pen ResizePenSel;
        /// <summary>
        /// Fill used by Draw when _Filled is true; it is disposed and replaced during DeSerialize.
        /// </summary>
        protected Brush FillBrush;
        /// <summary>
        /// Defaults to 45. It is serialized and handed to SerializableBrush, but nothing in this
        /// class applies it when drawing.
        /// </summary>
        protected int _FillBrushAngle;
        /// <summary>
        /// Holds all geometry. Bounds, hit tests and every transform operate on it. Alternate
        /// (even-odd) fill means overlapping regions within the path alternate between filled and
        /// empty.
        /// </summary>
        protected GraphicsPath gp = new GraphicsPath(FillMode.Alternate);

        /// <summary>
        /// Set true by DetectRectBounds when the cursor is on a handle, and cleared by Draw only
        /// while the shape is unselected. Draw needs it before painting resize highlights.
        /// </summary>
        protected bool IsPointSelected;
        /// <summary>
        /// Edge or corner currently grabbed. It is recomputed by DetectRectBounds and may be
        /// swapped to the opposite side by Scale when a drag crosses the pinned edge.
        /// </summary>
        protected SquareRef SelectedScaleRef;
        protected string _Name;

        /// <summary>
        /// Snapshot of the path bounds taken when a scale drag starts.
        /// </summary>
        protected RectangleF LastBounds = new RectangleF(0, 0, 0, 0);
        /// <summary>
        /// Accumulates every Move delta. MouseDown adds it to _Location1 when deciding the resize
        /// inversion flags.
        /// </summary>
        protected PointF OffsetStartPosition;
        /// <summary>
        /// Same as OffsetStartPosition, applied to _Location2.
        /// </summary>
        protected PointF OffsetFinishPosition;

        /// <summary>
        /// True when point 1 plus its offset lies below point 2 plus its offset.
        /// </summary>
        protected bool ResizeInvertedY;
        /// <summary>
        /// True when point 1 plus its offset lies right of point 2 plus its offset.
        /// </summary>
        protected bool ResizeInvertedX;

        //Scale

        protected SquareRef LastScaleRef;
        /// <summary>
        /// Coordinate of the edge opposite the grabbed handle, set in MouseDown. Only the axis that
        /// handle moves is filled in; the other component is 0. Scale reads it for up, left and the
        /// corners that include them.
        /// </summary>
        protected PointF FixedBound = new PointF();


        /// <summary>
        /// When true, Draw fills the path before stroking it.
        /// </summary>
        protected bool _Filled = true;
        /// <summary>
        /// When false, path points are neither written nor read, and DeSerialize empties gp. Writer
        /// and reader must agree on this value or every later read in the stream is misaligned.
        /// </summary>
        protected bool SerializeGpPoints = true;

        /// <summary>
        /// Degrees accumulated by the mouse-driven Rotate and RotateAt overloads. The
        /// integer-degree overloads and MatrixTransform turn the path without changing it.
        /// </summary>
        protected double rotation;

        /// <summary>
        /// Tags drawn over the shape's bounds. CopyValues clones each one, and Serialize writes
        /// them after a count.
        /// </summary>
        protected List<Tag> _Tag;
        /// <summary>
        /// String identifier that is copied, serialized and exposed through GetID and SetID.
        /// </summary>
        protected string ID = "0";
        /// <summary>
        /// Its width is the hit tolerance for IsOwner(PointF), not a pen that Draw uses.
        /// </summary>
        protected Pen HoverPen;

        /// <summary>
        /// Identifies the grabbed resize handle. The values 1 to 8 are sequential rather than
        /// separate bits, so they cannot be combined; none (0) means no handle.
        /// </summary>
        protected enum SquareRef
        {
            none = 0,
            up = 0x00000001,
            right = 0x00000002,
            down = 0x00000003,
            left = 0x00000004,
            corner_ur = 0x00000005,
            corner_br = 0x00000006,
            corner_bl = 0x00000007,
            corner_ul = 0x00000008,
        }

        /// <summary>
        /// Builds default pens, brush and name; both corner points stay at (0,0).
        /// </summary>
        public GenericShape()
        {
            Initialize();

        }

        /// <summary>
        /// Both corners start at the click point, so the shape is zero-sized until MouseMove moves
        /// the second point.
        /// </summary>
        public GenericShape(PointF Location)
        {
            Initialize();

            _Location1 = new PointF(Location.X, Location.Y);
            _Location2 = new PointF(Location.X, Location.Y);
        }

        /// <summary>
        /// Does not call Initialize, so every pen and brush comes from the source. Fields not
        /// copied keep their initializers or defaults; for example, _FillBrushAngle becomes 0 and
        /// SerializeGpPoints true.
        /// </summary>
        public GenericShape(GenericShape gs)
        {
            CopyValues(gs);
        }

        /// <summary>
        /// Deep-copies state so the copy's GDI+ objects and tag list can be changed or disposed
        /// without touching the source. The source must have every pen, its brush and its tag list
        /// non-null, since each is cloned or enumerated.
        /// </summary>
        protected void CopyValues(GenericShape gs)
        {
            gp = (GraphicsPath)gs.gp.Clone();
            AfterCreared = gs.AfterCreared;
            _Location1 = new PointF(gs._Location1.X, gs._Location1.Y);
            _Location2 = new PointF(gs._Location2.X, gs._Location2.Y);
            Creating = gs.Creating;
            _Selected = gs._Selected;
            OffsetStartPosition = new PointF(gs.OffsetStartPosition.X, gs.OffsetStartPosition.Y);
            OffsetFinishPosition = new PointF(gs.OffsetFinishPosition.X, gs.OffsetFinishPosition.Y);
            ResizeInvertedY = gs.ResizeInvertedY;
            ResizeInvertedX = gs.ResizeInvertedX;
            rotation = gs.rotation;
            ID = gs.ID;
            _Name = gs._Name;

            GhostPen = (Pen)gs.GhostPen.Clone();
            HoverPen = (Pen)gs.HoverPen.Clone();
            SelectPen = (Pen)gs.SelectPen.Clone();
            ResizePen = (Pen)gs.ResizePen.Clone();
            ResizePenSel = (Pen)gs.ResizePenSel.Clone();

            NormalPen = (Pen)gs.NormalPen.Clone();
            FillBrush = (Brush)gs.FillBrush.Clone();
            _Filled = gs._Filled;

            // A fresh list, so adding or removing tags on the copy leaves the source's list
            // intact.
            _Tag = new List<Tag>();
            foreach (Tag t in gs._Tag)
            {
                _Tag.Add((Tag)t.Clone());
            }
        }
        #region ICloneable Members

        /// <summary>
        /// Always constructs a GenericShape, so a subclass that does not override this yields a
        /// base-class copy.
        /// </summary>
        public virtual object Clone()
        {
            return new GenericShape(this);
        }

        #endregion
        /// <summary>
        /// Sets the default look: a translucent blue fill, a black outline, a dashed sky-blue ghost
        /// pen, dash-dot-dot resize pens and a 3-pixel red hover pen.
        /// </summary>
        private void Initialize()
        {
            // Alpha 50 out of 255 gives about 20% opacity.
            FillBrush = new SolidBrush(Color.FromArgb(50, Color.Blue));
            _FillBrushAngle = 45;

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

            // A 3-pixel width gives about 1.5 pixels of tolerance on each side of the outline in
            // IsOwner(PointF).
            HoverPen = new Pen(Color.Red, 3);
            OffsetStartPosition = new PointF(0, 0);
            OffsetFinishPosition = new PointF(0, 0);

            SelectPen = new Pen(Color.Red);

            IsPointSelected = false;
            _Name = "Generic Shape";
            _Tag = new List<Tag>();

        }

        /// <summary>
        /// The setter stores the caller's list itself, not a copy. It must not be null, because
        /// Draw, Serialize and CopyValues enumerate it.
        /// </summary>
        [Category("Tag")]
        [Description("Tag")]
        [ReadOnly(false)]
        public List<Tag> Tag
        {
            get
            {
                return _Tag;

            }

            set
            {
                _Tag = value;
            }
        }

        public int FillBrushAngle
        {
            get
            {
                return _FillBrushAngle;
            }
            set
            {
                _FillBrushAngle = value;
            }
        }

        #region IShpe Members

        /// <summary>
        /// Writes fields in a fixed order that DeSerialize reads back one record at a time. For a
        /// four-point rectangle path, the geometry block is 1 count + 8 floats + 1 count + 4 type
        /// bytes = 14 records. Only NormalPen's color, dash style, cap and width are saved, so the
        /// other pens come from the reader's own state.
        /// </summary>
        public virtual void Serialize(Stream myStream, ref IFormatter formatter)
        {
            if (SerializeGpPoints)
            {
                #region GP
                // The count comes first so the reader can size its point array before reading
                // coordinates.
                formatter.Serialize(myStream, gp.PointCount);
                foreach (PointF p in gp.PathPoints)
                {
                    formatter.Serialize(myStream, p.X);
                    formatter.Serialize(myStream, p.Y);
                }

                // The type count is written separately and sizes the reader's byte array.
                formatter.Serialize(myStream, gp.PathTypes.Length);
                foreach (byte b in gp.PathTypes)
                {
                    formatter.Serialize(myStream, b);
                }

                #endregion
            }

            formatter.Serialize(myStream, AfterCreared);
            formatter.Serialize(myStream, _Location1);
            formatter.Serialize(myStream, _Location2);
            formatter.Serialize(myStream, Creating);
            formatter.Serialize(myStream, _Selected);
            formatter.Serialize(myStream, OffsetStartPosition);
            formatter.Serialize(myStream, OffsetFinishPosition);
            formatter.Serialize(myStream, ResizeInvertedY);
            formatter.Serialize(myStream, ResizeInvertedX);
            formatter.Serialize(myStream, rotation);
            formatter.Serialize(myStream, ID);

            formatter.Serialize(myStream, _Name);
            formatter.Serialize(myStream, NormalPen.Color);
            formatter.Serialize(myStream, NormalPen.DashStyle);
            formatter.Serialize(myStream, NormalPen.DashCap);
            formatter.Serialize(myStream, NormalPen.Width);
            // The angle is written here as its own record and also handed to SerializableBrush.
            // DeSerialize reads it back before calling SerializableBrush.DeSerialize, so this
            // ordering must stay.
            formatter.Serialize(myStream, _FillBrushAngle);

            SerializableBrush.Serialize(ref FillBrush, _FillBrushAngle, myStream, ref formatter);

            formatter.Serialize(myStream, _Filled);

            // The count precedes the tags so the reader knows how many Tag.DeSerialize calls to
            // make.
            formatter.Serialize(myStream, _Tag.Count);
            foreach (Tag t in _Tag)
            {
                t.Serialize(myStream, ref formatter);
            }
        }

        /// <summary>
        /// Mirrors Serialize record for record. Each cast must match the written type (rotation as
        /// double, pen width as float), or the unboxing throws InvalidCastException. gp, NormalPen
        /// and FillBrush are replaced and their old instances disposed; SelectPen and HoverPen keep
        /// their current values.
        /// </summary>
        public virtual void DeSerialize(Stream myStream, ref IFormatter formatter)
        {
            if (SerializeGpPoints)
            {
                #region GP
                //load gp:points
                int points = (int)formatter.Deserialize(myStream);
                PointF[] ps = new PointF[points];
                for (int i = 0; i < points; i++)
                {
                    // C# evaluates arguments left to right, so X is read before Y, matching the
                    // write order.
                    ps[i] = new PointF((float)formatter.Deserialize(myStream), (float)formatter.Deserialize(myStream));
                }

                int types = (int)formatter.Deserialize(myStream);
                byte[] bs = new byte[types];
                for (int i = 0; i < types; i++)
                {
                    bs[i] = (byte)formatter.Deserialize(myStream);
                }

                // GraphicsPath holds a GDI+ handle, so the old path is disposed before it is
                // replaced.
                if (gp != null) gp.Dispose();
                gp = new GraphicsPath(ps, bs);
                #endregion
            }
            else
            {
                // With no points in the stream the path is emptied, leaving the shape without
                // geometry until something adds to gp.
                gp.Reset();
            }

            AfterCreared = (bool)formatter.Deserialize(myStream);
            _Location1 = (PointF)formatter.Deserialize(myStream);
            _Location2 = (PointF)formatter.Deserialize(myStream);
            Creating = (bool)formatter.Deserialize(myStream);
            _Selected = (bool)formatter.Deserialize(myStream);
            OffsetStartPosition = (PointF)formatter.Deserialize(myStream);
            OffsetFinishPosition = (PointF)formatter.Deserialize(myStream);
            ResizeInvertedY = (bool)formatter.Deserialize(myStream);
            ResizeInvertedX = (bool)formatter.Deserialize(myStream);
            rotation = (double)formatter.Deserialize(myStream);
            ID = (string)formatter.Deserialize(myStream);
            _Name = (string)formatter.Deserialize(myStream);
            Color c = (Color)formatter.Deserialize(myStream);
            DashStyle d = (DashStyle)formatter.Deserialize(myStream);
            DashCap dc = (DashCap)formatter.Deserialize(myStream);
            float width = (float)formatter.Deserialize(myStream);
            // The outline pen is rebuilt from the four stored properties.
            if (NormalPen != null) NormalPen.Dispose();
            NormalPen = new Pen(c, width);
            NormalPen.DashStyle = d;
            NormalPen.DashCap = dc;

            // Disposed first because SerializableBrush.DeSerialize assigns the new brush through
            // the ref parameter.
            if (FillBrush != null) FillBrush.Dispose();
            _FillBrushAngle = (int)formatter.Deserialize(myStream);
            SerializableBrush.DeSerialize(ref FillBrush, myStream, ref formatter);

            _Filled = (bool)formatter.Deserialize(myStream);
            // Cleared so loading into a shape that already has tags does not duplicate them.
            _Tag.Clear();
            int count = (int)formatter.Deserialize(myStream);
            for (int i = 0; i < count; i++)
            {
                Tag t = new Tag();
                t.DeSerialize(myStream, ref formatter);
                _Tag.Add(t);
            }

        }

        /// <summary>
        /// Normalizes the corners, then paints fill, outline, tags, the hover box and the resize
        /// highlights, in that order. For a drag from (100,80) to (40,20), the corners become l1 =
        /// (40,20) and l2 = (100,80).
        /// </summary>
        public virtual void Draw(Graphics g)
        {
            PointF l1 = new PointF(_Location1.X, _Location1.Y);
            PointF l2 = new PointF(_Location2.X, _Location2.Y);

            // While creating, gp is emptied on every paint and the corners are swapped only in
            // local copies, so the stored points stay as the raw drag.
            if (Creating)
            {
                gp.Reset();
                if ((l2.X - l1.X) < 0)
                {
                    l1.X = _Location2.X;
                    l2.X = _Location1.X;
                }
                if ((l2.Y - l1.Y) < 0)
                {
                    l1.Y = _Location2.Y;
                    l2.Y = _Location1.Y;
                }
            }
            else if (AfterCreared)
            {
                // Cleared first so the permanent normalization runs only on the first paint after
                // creation.
                AfterCreared = false;
                if ((l2.X - l1.X) < 0)
                {
                    l1.X = _Location2.X;
                    l2.X = _Location1.X;
                }
                if ((l2.Y - l1.Y) < 0)
                {
                    l1.Y = _Location2.Y;
                    l2.Y = _Location1.Y;
                }
                // From here on, _Location1 is the top-left corner and _Location2 the bottom-right.
                _Location1 = l1;
                _Location2 = l2;
            }

            Pen pn = null;
            // An unselected shape also drops IsPointSelected, so its resize highlight disappears
            // once it is deselected.
            if (!_Selected)
            {
                IsPointSelected = false;
                pn = NormalPen;

            }
            else
            {
                pn = SelectPen; ;
            }
            // The fill is painted before the outline so the outline stays visible on top.
            if (_Filled)
            {
                g.FillPath(FillBrush, gp);
            }
            g.DrawPath(pn, gp);

            //draw tags
            RectangleF rect = gp.GetBounds();
            // Tags are drawn after the outline, each given the current path bounds.
            foreach (Tag tag in _Tag)
            {
                tag.Draw(g, rect);
            }

            // The box is shown for this paint only, because the flag is cleared right after.
            if (_Hover)
            {
                RectangleF recthover = gp.GetBounds();
                g.DrawRectangle(GhostPen, recthover.X, recthover.Y, recthover.Width, recthover.Height);
                _Hover = false;
            }

            // Highlights appear only when a handle was hit, a handle is recorded and the global
            // action is Scale. A corner draws both adjoining 2-pixel strips. For example, with
            // bounds (10,20,50,30) and the up handle, the strip is (10,19,50,2), centred on the
            // top edge.
            if (IsPointSelected)
                if (SelectedScaleRef != SquareRef.none && Commons.Action == Actions.Scale)
                {
                    RectangleF rectsel = gp.GetBounds();
                    g.DrawRectangle(ResizePen, rectsel.X, rectsel.Y, rectsel.Width, rectsel.Height);
                    switch (SelectedScaleRef)
                    {
                        case SquareRef.up:
                            g.DrawRectangle(ResizePenSel, rectsel.X, rectsel.Y - 1, rectsel.Width, 2);
                            break;
                        case SquareRef.down:
                            // Y + Height - 1 centres the 2-pixel strip on the bottom edge.
                            g.DrawRectangle(ResizePenSel, rectsel.X, rectsel.Y + (rectsel.Height - 1), rectsel.Width, 2);
                            break;
                        case SquareRef.left:
                            g.DrawRectangle(ResizePenSel, rectsel.X - 1, rectsel.Y, 2, rectsel.Height);
                            break;
                        case SquareRef.right:
                            // X + Width - 1 centres the 2-pixel strip on the right edge.
                            g.DrawRectangle(ResizePenSel, rectsel.X + (rectsel.Width - 1), rectsel.Y, 2, rectsel.Height);
                            break;
                        case SquareRef.corner_ul:
                            g.DrawRectangle(ResizePenSel, rectsel.X, rectsel.Y - 1, rectsel.Width, 2);
                            g.DrawRectangle(ResizePenSel, rectsel.X - 1, rectsel.Y, 2, rectsel.Height);
                            break;
                        case SquareRef.corner_ur:
                            g.DrawRectangle(ResizePenSel, rectsel.X, rectsel.Y - 1, rectsel.Width, 2);
                            g.DrawRectangle(ResizePenSel, rectsel.X + (rectsel.Width - 1), rectsel.Y, 2, rectsel.Height);
                            break;
                        case SquareRef.corner_bl:
                            g.DrawRectangle(ResizePenSel, rectsel.X, rectsel.Y + (rectsel.Height - 1), rectsel.Width, 2);
                            g.DrawRectangle(ResizePenSel, rectsel.X - 1, rectsel.Y, 2, rectsel.Height);
                            break;
                        case SquareRef.corner_br:
                            g.DrawRectangle(ResizePenSel, rectsel.X, rectsel.Y + (rectsel.Height - 1), rectsel.Width, 2);
                            g.DrawRectangle(ResizePenSel, rectsel.X + (rectsel.Width - 1), rectsel.Y, 2, rectsel.Height);
                            break;
                    }
                }

        }

        /// <summary>
        /// Strokes the path with NormalPen only, with no fill, selection pen, tags or hover box.
        /// </summary>
        public virtual void Drawgp(Graphics g)
        {
            PointF l1 = new PointF(_Location1.X, _Location1.Y);
            PointF l2 = new PointF(_Location2.X, _Location2.Y);
            g.DrawPath(NormalPen, gp);


        }
        /// <summary>
        /// Must be called before each paint that should show the hover box, since Draw clears the
        /// flag.
        /// </summary>
        public void Hover()
        {
            _Hover = true;
        }
        /// <summary>
        /// Tests only the outline band, not the interior, using HoverPen's width as tolerance. By
        /// default that is 3, or NormalPen.Width + 2 after the Normalpen setter runs.
        /// </summary>
        public virtual bool IsOwner(PointF location)
        {
            return gp.IsOutlineVisible(location, HoverPen);
        }

        public virtual bool IsCreating()
        {
            return Creating;
        }

        /// <summary>
        /// Rectangle selection test: a hit when the rectangle and the path bounds intersect or
        /// either contains the other.
        /// </summary>
        public virtual bool IsOwner(RectangleF location)
        {
            RectangleF r1 = gp.GetBounds();
            // A path with zero-width, zero-height bounds, such as one still being created and kept
            // empty by Draw, matches every rectangle.
            if ((r1.Width == 0) && (r1.Height == 0))
            {
                return true;
            }
            return (location.IntersectsWith(r1) || location.Contains(r1) || r1.Contains(location));
        }
          /// <summary>
          /// The int casts truncate, so bounds of (10.7, 5.2, 20.9, 8.5) become (10, 5, 20, 8).
          /// Each gp.GetBounds call recomputes the bounds.
          /// </summary>
          public virtual Rectangle GetBounds()
        {
            RectangleF r1 = gp.GetBounds();

            return new Rectangle((int)r1.X, (int)gp.GetBounds().Y, (int)gp.GetBounds().Width, (int)gp.GetBounds().Height);
        }

        /// <summary>
        /// Same bounds as GetBounds without truncation.
        /// </summary>
        public virtual RectangleF GetBoundsF()
        {
            RectangleF r1 = gp.GetBounds();

            return new RectangleF(r1.X, gp.GetBounds().Y, gp.GetBounds().Width, gp.GetBounds().Height);
        }

        /// <summary>
        /// Only stores the flag; the pen change shows on the next Draw.
        /// </summary>
        public virtual void Select(bool sel)
        {
            _Selected = sel;
        }

        public bool IsSelected()
        {
            return false;
        }

        /// <summary>
        /// Read from the current path bounds' top-left, so it follows moves, scales and rotations,
        /// unlike _Location1.
        /// </summary>
        [Category("Point 1")]
        [ReadOnly(false)]
        [Description("Point 1")]
        public PointF Location
        {
            get
            {
                RectangleF r1 = gp.GetBounds();
                return new PointF(r1.X, gp.GetBounds().Y);

            }
            set
            {
            }
        }

        /// <summary>
        /// Bottom-right of the current path bounds.
        /// </summary>
        [Description("Point 2")]
        [ReadOnly(false)]
        [Category("Point 2")]
        public PointF Location2
        {
            get
            {
                RectangleF r1 = gp.GetBounds();

                return new PointF(r1.Right, gp.GetBounds().Bottom);
            }
            set
            {
            }
        }

        /// <summary>
        /// Reports the accumulated mouse rotation; setting it changes only the stored number, not
        /// the path.
        /// </summary>
        [Category("Rotation")]
        [Description("Rotation")]
        [ReadOnly(false)]
        public float Rotation
        {
            get
            {
                return (float)rotation;
            }
            set
            {
                rotation = value;
            }
        }

        [Description("Name")]
        [ReadOnly(false)]
        [Category("Name")]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// The setter needs a non-null value because it calls Clone. It clones the pen so the
        /// caller keeps ownership of its own. SelectPen becomes a red copy of the pen, and HoverPen
        /// becomes red at the pen's width + 2, which widens the hit test; a width of 2 gives a
        /// hover width of 4.
        /// </summary>
        [ReadOnly(false)]
        [Category("Normal Pen")]
        [Description("Normal Pen")]
        public Pen Normalpen
        {
            get
            {
                return NormalPen;
            }
            set
            {
                if (NormalPen != null)
                    NormalPen.Dispose();
                NormalPen = (Pen)value.Clone();
                if (SelectPen != null)
                    SelectPen.Dispose();
                SelectPen = (Pen)value.Clone();
                SelectPen.Color = Color.Red;
                if (HoverPen != null)
                    HoverPen.Dispose();
                HoverPen = new Pen(Color.Red, NormalPen.Width + 2);
            }
        }

        /// <summary>
        /// The setter stores a clone, so later changes to the caller's brush do not reach this
        /// shape.
        /// </summary>
        [Category("Fillbrush")]
        [Description("Fillbrush")]
        [ReadOnly(false)]
        public Brush Fillbrush
        {
            get
            {
                return FillBrush;
            }
            set
            {
                FillBrush = (Brush)value.Clone();
            }
        }

        /// <summary>
        /// Read by Draw to decide whether to fill before stroking.
        /// </summary>
        [ReadOnly(false)]
        [Category("Filled")]
        [Description("Filled")]
        public bool Filled
        {
            get
            {
                return _Filled;
            }
            set
            {
                _Filled = value;
            }
        }


        /// <summary>
        /// Under TempCreated it ends creation: it fixes the second point and sets AfterCreared so
        /// the next Draw normalizes the corners. Under Scale it finds the handle, sets the
        /// inversion flags and pins the opposite edge.
        /// </summary>
        public virtual void MouseDown(MouseEventArgs e)
        {
            if (Commons.Action == Actions.TempCreated)
            {
                _Location2 = new PointF(e.X, e.Y);
                Creating = false;
                AfterCreared = true;
            }

            switch (Commons.Action)
            {
                case Actions.Scale:
                    // Must run before the switch below, which reads the SelectedScaleRef it sets.
                    DetectRectBounds(new PointF(e.X, e.Y));
                    // Compares the corners including move offsets; for instance, _Location1.Y 100
                    // against _Location2.Y 40 with zero offsets sets ResizeInvertedY to true.
                    if ((_Location1.Y + OffsetStartPosition.Y) <= (_Location2.Y + OffsetFinishPosition.Y))
                    {
                        ResizeInvertedY = false;
                    }
                    else
                    {
                        ResizeInvertedY = true;
                    }
                    if ((_Location1.X + OffsetStartPosition.X) <= (_Location2.X + OffsetFinishPosition.X))
                    {
                        ResizeInvertedX = false;
                    }
                    else
                    {
                        ResizeInvertedX = true;
                    }
                    LastBounds = gp.GetBounds();
                    // For corner_ul on bounds (10,20,50,30), FixedBound becomes (60,50). When no
                    // handle is hit (none), FixedBound keeps its previous value.
                    switch (SelectedScaleRef)
                    {
                        case SquareRef.down:
                            FixedBound = new PointF(0, gp.GetBounds().Top);
                            break;
                        case SquareRef.up:
                            FixedBound = new PointF(0, gp.GetBounds().Bottom);
                            break;
                        case SquareRef.left:
                            FixedBound = new PointF(gp.GetBounds().Right, 0);
                            break;
                        case SquareRef.right:
                            FixedBound = new PointF(gp.GetBounds().Left, 0);
                            break;
                        case SquareRef.corner_ul:
                            FixedBound = new PointF(gp.GetBounds().Right, gp.GetBounds().Bottom);
                            break;
                        case SquareRef.corner_ur:
                            FixedBound = new PointF(gp.GetBounds().Left, gp.GetBounds().Bottom);
                            break;
                        case SquareRef.corner_bl:
                            FixedBound = new PointF(gp.GetBounds().Right, gp.GetBounds().Top);
                            break;
                        case SquareRef.corner_br:
                            FixedBound = new PointF(gp.GetBounds().Left, gp.GetBounds().Top);
                            break;
                    }
                    break;

            }
        }

        /// <summary>
        /// Under TempCreated the second corner follows the cursor. Under Scale each call recomputes
        /// SelectedScaleRef from the cursor, which Draw and Scale then read.
        /// </summary>
        public virtual void MouseMove(MouseEventArgs e)
        {
            if (Commons.Action == Actions.TempCreated)
            {
                _Location2 = new PointF(e.X, e.Y);
            }

            if (Commons.Action == Actions.Scale)
            {
                DetectRectBounds(new PointF(e.X, e.Y));
            }
        }

        /// <summary>
        /// Tests the edges with a 3-pixel tolerance in an else-if chain. The four corner tests then
        /// run independently, so a later match overrides an earlier one. For bounds (10,20,50,30),
        /// point (61,49) first matches right, then corner_br. Returns whether any handle was hit.
        /// </summary>
        protected virtual bool DetectRectBounds(PointF e)
        {
            bool flag = false;
            RectangleF r1 = gp.GetBounds();

            // A miss leaves none here, but IsPointSelected is not cleared by this method.
            SelectedScaleRef = SquareRef.none;
            if ((e.X + 3 >= r1.X) && (e.X <= (r1.X + r1.Width)) && (e.Y + 3 >= r1.Y) && (e.Y - 3 <= r1.Y))
            {
                SelectedScaleRef = SquareRef.up;
                flag = true;
                IsPointSelected = true;
            }
            else if ((e.X + 3 >= r1.X) && (e.X <= (r1.X + r1.Width)) && (e.Y + 3 >= r1.Y + r1.Height) && (e.Y - 3 <= r1.Y + r1.Height))
            {
                SelectedScaleRef = SquareRef.down;
                flag = true;
                IsPointSelected = true;
            }
            else if ((e.X + 3 >= r1.X) && (e.X - 3 <= r1.X) && (e.Y >= r1.Y) && (e.Y <= (r1.Y + r1.Height)))
            {
                SelectedScaleRef = SquareRef.left;
                flag = true;
                IsPointSelected = true;
            }
            else if ((e.X + 3 >= r1.X + r1.Width) && (e.X - 3 <= (r1.X + r1.Width)) && (e.Y >= r1.Y) && (e.Y <= (r1.Y + r1.Height)))
            {
                SelectedScaleRef = SquareRef.right;
                flag = true;
                IsPointSelected = true;
            }
            if ((e.X + 3 >= r1.X + r1.Width) && (e.X - 3 <= (r1.X + r1.Width)) && (e.Y + 3 >= r1.Y) && (e.Y - 3 <= r1.Y))
            {
                SelectedScaleRef = SquareRef.corner_ur;
                flag = true;
                IsPointSelected = true;
            }
            if ((e.X + 3 >= r1.X) && (e.X - 3 <= r1.X) && (e.Y + 3 >= r1.Y) && (e.Y - 3 <= r1.Y))
            {
                SelectedScaleRef = SquareRef.corner_ul;
                flag = true;
                IsPointSelected = true;
            }
            if ((e.X + 3 >= r1.X + r1.Width) && (e.X - 3 <= (r1.X + r1.Width)) && (e.Y + 3 >= r1.Y + r1.Height) && (e.Y - 3 <= r1.Y + r1.Height))
            {
                SelectedScaleRef = SquareRef.corner_br;
                flag = true;
                IsPointSelected = true;
            }
            if ((e.X + 3 >= r1.X) && (e.X - 3 <= r1.X) && (e.Y + 3 >= r1.Y + r1.Height) && (e.Y - 3 <= r1.Y + r1.Height))
            {
                SelectedScaleRef = SquareRef.corner_bl;
                flag = true;
                IsPointSelected = true;
            }

            if (flag)
            {
                // LastScaleRef changes only on a hit, so it keeps the last handle found.
                LastScaleRef = SelectedScaleRef;
            }
            return flag;
        }

        /// <summary>
        /// Uses the same edge and corner geometry with a mostly 5-pixel margin, but only reports
        /// whether the point is near a handle; it sets no fields.
        /// </summary>
        public virtual bool DetectScaleOver(PointF e)
        {
            bool flag = false;
            RectangleF r1 = gp.GetBounds();

            if ((e.X + 5 >= r1.X) && (e.X <= (r1.X + r1.Width)) && (e.Y + 5 >= r1.Y) && (e.Y - 5 <= r1.Y))
            {
                flag = true;
            }
            else if ((e.X + 5 >= r1.X) && (e.X <= (r1.X + r1.Width)) && (e.Y + 5 >= r1.Y + r1.Height) && (e.Y - 5 <= r1.Y + r1.Height))
            {

                flag = true;
            }
            else if ((e.X + 5 >= r1.X) && (e.X - 3 <= r1.X) && (e.Y >= r1.Y) && (e.Y <= (r1.Y + r1.Height)))
            {

                flag = true;
            }
            else if ((e.X + 5 >= r1.X + r1.Width) && (e.X - 5 <= (r1.X + r1.Width)) && (e.Y >= r1.Y) && (e.Y <= (r1.Y + r1.Height)))
            {

                flag = true;
            }
            if ((e.X + 5 >= r1.X + r1.Width) && (e.X - 5 <= (r1.X + r1.Width)) && (e.Y + 5 >= r1.Y) && (e.Y - 5 <= r1.Y))
            {

                flag = true;
            }
            if ((e.X + 5 >= r1.X) && (e.X - 5 <= r1.X) && (e.Y + 5 >= r1.Y) && (e.Y - 5 <= r1.Y))
            {

                flag = true;
            }
            if ((e.X + 5 >= r1.X + r1.Width) && (e.X - 5 <= (r1.X + r1.Width)) && (e.Y + 5 >= r1.Y + r1.Height) && (e.Y - 5 <= r1.Y + r1.Height))
            {

                flag = true;
            }
            if ((e.X + 5 >= r1.X) && (e.X - 5 <= r1.X) && (e.Y + 5 >= r1.Y + r1.Height) && (e.Y - 5 <= r1.Y + r1.Height))
            {

                flag = true;
            }

            return flag;
        }

        /// <summary>
        /// Translates the path and adds the delta to both offsets, leaving _Location1 and
        /// _Location2 unchanged. Two moves of (5,-2) leave each offset at (10,-4).
        /// </summary>
        public virtual void Move(PointF move, PointF MouseCordinates, PointF MouseRef)
        {
            OffsetStartPosition.X = OffsetStartPosition.X + move.X;
            OffsetStartPosition.Y = OffsetStartPosition.Y + move.Y;
            OffsetFinishPosition.X = OffsetFinishPosition.X + move.X;
            OffsetFinishPosition.Y = OffsetFinishPosition.Y + move.Y;

            RectangleF r1 = gp.GetBounds();
            Matrix matrix1 = new Matrix();
            PointF pt1 = new PointF(move.X, move.Y);
            matrix1.Translate(pt1.X, pt1.Y);
            gp.Transform(matrix1);
            matrix1.Dispose();
        }

        /// <summary>
        /// Flips about the bounds centre. Matrix calls prepend, so points are moved to the origin,
        /// scaled by -1 on the chosen axes, then moved back. With bounds (10,20,40,20), the centre
        /// X is 30, so x = 15 maps to 45.
        /// </summary>
        public virtual void Mirror(bool xaxis, bool yaxis)
        {
            RectangleF r1 = gp.GetBounds();
            Matrix matrix1 = new Matrix();
            PointF pt1 = new PointF(1, 1);

            if (xaxis)
            {
                pt1.X = -1;
            }
            if (yaxis)
            {
                pt1.Y = -1;
            }
            matrix1.Translate(r1.X + (r1.Width / 2f), r1.Y + (r1.Height / 2));
            matrix1.Scale(pt1.X, pt1.Y);
            matrix1.Translate(-r1.X - (r1.Width / 2f), -r1.Y - (r1.Height / 2));
            gp.Transform(matrix1);
            matrix1.Dispose();
        }

        /// <summary>
        /// Builds the target rectangle diff from the cursor and the pinned edge, then maps the
        /// current bounds onto it. Both target dimensions must exceed 3 pixels in magnitude, or the
        /// path is left unchanged. For the right handle on bounds (10,20,50,30) with the cursor at
        /// X = 110, diff.Width is 100, giving a factor of (2,1) and new bounds (10,20,100,30).
        /// </summary>
        public virtual void Scale(PointF move, PointF MouseCordinates, PointF MouseRef)
        {


            RectangleF r1 = gp.GetBounds();
            RectangleF last = r1;
            Matrix transform = new Matrix();
            //scale
            RectangleF curr = r1;
            RectangleF diff = curr;
            switch (SelectedScaleRef)
            {
                case SquareRef.down:
                    diff.Height = MouseCordinates.Y - curr.Y;
                    break;
                case SquareRef.up:
                    // The up handle takes its bottom from FixedBound. With FixedBound.Y = 50 and
                    // the cursor at Y = 0, the new height is 50.
                    diff.Y = MouseCordinates.Y;
                    diff.Height = FixedBound.Y - MouseCordinates.Y;
                    break;
                case SquareRef.left:
                    diff.X = MouseCordinates.X;
                    diff.Width = FixedBound.X - MouseCordinates.X;
                    break;
                case SquareRef.right:
                    diff.Width = MouseCordinates.X - curr.X;
                    break;
                case SquareRef.corner_ul:
                    diff.Y = MouseCordinates.Y;
                    diff.Height = FixedBound.Y - MouseCordinates.Y;
                    diff.X = MouseCordinates.X;
                    diff.Width = FixedBound.X - MouseCordinates.X;
                    break;
                case SquareRef.corner_ur:
                    diff.Y = MouseCordinates.Y;
                    diff.Height = FixedBound.Y - MouseCordinates.Y;
                    diff.Width = MouseCordinates.X - curr.X;
                    break;
                case SquareRef.corner_bl:
                    diff.Height = MouseCordinates.Y - curr.Y;
                    diff.X = MouseCordinates.X;
                    diff.Width = FixedBound.X - MouseCordinates.X;
                    break;
                case SquareRef.corner_br:
                    diff.Height = MouseCordinates.Y - curr.Y;
                    diff.Width = MouseCordinates.X - curr.X;
                    break;
            }
            if (Math.Abs(diff.Width) > 3 && Math.Abs(diff.Height) > 3)
            {
                PointF ScaleFactor = new PointF(diff.Width / curr.Width, diff.Height / curr.Height);

                // A negative factor means the cursor crossed the pinned edge. The negative scale
                // flips the path, and the handle is renamed to the opposite side. FixedBound still
                // holds the pinned coordinate, which now lies on the handle's far side for the
                // next call.
                if (ScaleFactor.Y < 0)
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

                if (ScaleFactor.X < 0)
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
                // Because of prepend order, points are first moved so the old top-left is at the
                // origin, then scaled, moved back, and finally shifted by the change of top-left.
                // The up-handle case above maps (10,20,50,30) to (10,0,50,50).
                transform.Translate(diff.X - curr.X, diff.Y - curr.Y);
                transform.Translate(last.X, last.Y);
                transform.Scale(ScaleFactor.X, ScaleFactor.Y);
                transform.Translate(-last.X, -last.Y);
                gp.Transform(transform);
                //end scale				
            }
            transform.Dispose();
        }

        /// <summary>
        /// Turns the path by the drag length / 2.5 degrees about the given centre. The sign works
        /// out to +1 when move.Y &gt; 0 and -1 otherwise, whatever move.X is. A move of (3,4) has
        /// length 5 and rotates +2 degrees; (0,0) rotates nothing.
        /// </summary>
        public virtual void RotateAt(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef)
        {
            float a = (float)Math.Sqrt(move.X * move.X + move.Y * move.Y) / 2.5f;
            float sinal = 0;
            if (move.X >= 0 && move.Y >= 0)
            {
                sinal = 1;
            }
            if (move.X >= 0 && move.Y <= 0)
            {
                sinal = -1;
            }
            if (move.X <= 0 && move.Y >= 0)
            {
                sinal = 1;
            }
            if (move.X <= 0 && move.Y <= 0)
            {
                sinal = -1;
            }
            // The stored angle tracks the same signed amount so Rotation reflects mouse rotation.
            rotation += a * sinal;
            RectangleF r1 = gp.GetBounds();
            Matrix matrix1 = new Matrix();
            matrix1.RotateAt((float)a * sinal, Centre);
            gp.Transform(matrix1);
            matrix1.Dispose();
        }

        /// <summary>
        /// Applies the caller's matrix as is; the offsets and the rotation field are not updated.
        /// </summary>
        public virtual void MatrixTransform(Matrix matr)
        {
            gp.Transform(matr);
        }
        /// <summary>
        /// Same angle rule as the mouse-driven RotateAt, but the pivot is the centre of the current
        /// axis-aligned bounds, recomputed on each call.
        /// </summary>
        public virtual void Rotate(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef)
        {
            float a = (float)Math.Sqrt(move.X * move.X + move.Y * move.Y) / 2.5f;
            float sinal = 0;
            if (move.X >= 0 && move.Y >= 0)
            {
                sinal = 1;
            }
            if (move.X >= 0 && move.Y <= 0)
            {
                sinal = -1;
            }
            if (move.X <= 0 && move.Y >= 0)
            {
                sinal = 1;
            }
            if (move.X <= 0 && move.Y <= 0)
            {
                sinal = -1;
            }
            rotation += a * sinal;
            RectangleF r1 = gp.GetBounds();
            Matrix matrix1 = new Matrix();
            PointF pt1 = new PointF(r1.X + (r1.Width / 2), r1.Y + (r1.Height / 2));
            matrix1.RotateAt((float)a * sinal, pt1);
            gp.Transform(matrix1);
            matrix1.Dispose();
        }


        /// <summary>
        /// Turns the path by a fixed number of degrees about its bounds centre without changing the
        /// rotation field.
        /// </summary>
        public virtual void Rotate(int Degree)
        {
            RectangleF r1 = gp.GetBounds();
            Matrix matrix1 = new Matrix();
            PointF pt1 = new PointF(r1.X + (r1.Width / 2), r1.Y + (r1.Height / 2));
            matrix1.RotateAt((float)Degree, pt1);
            gp.Transform(matrix1);
            matrix1.Dispose();
        }

        /// <summary>
        /// Turns the path about a caller-given point without changing the rotation field.
        /// </summary>
        public virtual void RotateAt(int Degree, PointF Centre)
        {
            RectangleF r1 = gp.GetBounds();
            Matrix matrix1 = new Matrix();
            matrix1.RotateAt((float)Degree, Centre);
            gp.Transform(matrix1);
            matrix1.Dispose();
        }



        #endregion

        #region Meta

        public string GetID()
        {
            return ID;
        }

        /// <summary>
        /// Replaces the ID that CopyValues copies and Serialize writes; nothing here checks
        /// uniqueness.
        /// </summary>
        public void SetID(string ID)
        {
            this.ID = ID;
        }
        #endregion
    }
}
