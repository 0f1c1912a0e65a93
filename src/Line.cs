/*
 * Implements an editable polyline shape kept in the inherited path gp, with the shared
 * Commons.Action choosing what mouse events do. While Creating, Draw rebuilds gp as one segment
 * between the two locations; in stepped-line mode each left click appends a segment and a red
 * preview runs from the last point to the cursor. In move, selection and delete modes, mouse
 * events fill HoverPoints and SelectedPoints with indices into gp's points, which Draw marks, Move
 * drags and Delete removes.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;

namespace Norrarel
{
	public class Line : GenericShape, IShape, ICloneable
	{
		          
        private Boolean previewline=false;
		private Point previewpoint=new Point();


		private List<int> HoverPoints = new List<int>();
		private List<int> SelectedPoints = new List<int>();

		 
		public Line()
		{
		  
			Initialize();
		}
		public Line(Line cs)
		{  
            CopyValues(cs);
		}


        public override object Clone()
        {
            Line cs = new Line(this);
            return cs; 
        }

		/// <summary>
		/// Starts with both locations at the same spot, a zero-length line; Initialize runs after
		/// the FillBrush assignment here and replaces it with a 50-alpha blue.
		/// </summary>
		public Line(PointF Location) : base()
		{
            
			FillBrush = new SolidBrush(System.Drawing.Color.Blue);
			NormalPen = new Pen(System.Drawing.Color.Black);
			Initialize();
			_Location1 = Location;
			_Location2 = new PointF(Location.X, Location.Y);
		}

		private void Initialize()
		{
			FillBrush = new SolidBrush(Color.FromArgb(50, Color.Blue));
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

			_Name = "Line";
		}

		//While creating, the line is determined by the location 1 and 2
		public override void Draw(Graphics g)
		{
			PointF point1 = new PointF(_Location1.X, _Location1.Y);
			PointF point2 = new PointF(_Location2.X, _Location2.Y);
			if (Creating)
			{
				// Resetting before adding keeps gp at exactly one segment while the second
				// location follows the drag.
				gp.Reset();
				gp.AddLine(point1.X, point1.Y, point2.X, point2.Y);
			}
			else
			{
				//the cursor is hovering and something has to be drawn
				if (previewline && gp.PointCount>0)
				{
						// Clearing the flag after drawing means the preview appears only once per
						// MouseMove or MouseDown that sets it.
						g.DrawLine(Pens.Red, gp.PathPoints[gp.PointCount - 1], previewpoint);
						previewline = false;
				}
			}

			Pen P;
			if (!_Selected)
			{
				IsPointSelected = false;
				P = NormalPen;
			}
			else
				P = SelectPen;

			g.DrawPath(P, gp);

            RectangleF grect = gp.GetBounds();
			foreach (Tag t in _Tag)
				t.Draw(g, grect);


			//Draw highlighted hover points
			foreach (int i in HoverPoints)
			{
				g.FillRectangle(Brushes.LightGreen, new RectangleF(gp.PathPoints[i].X - 2, gp.PathPoints[i].Y - 2, 4, 4));
			}

			// Hover markers last one frame, so the list has to be refilled by DetectHoverPoint on
			// a later MouseMove.
			HoverPoints.Clear();

			//draw selected points
			foreach (int i in SelectedPoints)
			{
				g.FillRectangle(Brushes.Red, new RectangleF(gp.PathPoints[i].X - 2, gp.PathPoints[i].Y - 2, 4, 4));
			}
            {
                if (_Hover)
                {
                    RectangleF rr = gp.GetBounds();
                    g.DrawRectangle(GhostPen, rr.X, rr.Y, rr.Width, rr.Height);

                    _Hover = false;

                }

                // Scale handles need a selected point, a chosen reference and the Scale action;
                // each corner case draws two 2-pixel bands, e.g. corner_ul marks the top edge and
                // the left edge of the bounds.
                if (IsPointSelected && SelectedScaleRef!=0 && Commons.Action==Actions.Scale)
                {

                    RectangleF rr = gp.GetBounds();
                    g.DrawRectangle(ResizePen, rr.X, rr.Y, rr.Width, rr.Height);
                    switch (SelectedScaleRef)
                    {
                        case SquareRef.up:
                            g.DrawRectangle(ResizePenSel, rr.X, rr.Y - 1, rr.Width, 2);
                            break;
                        case SquareRef.down:
                            g.DrawRectangle(ResizePenSel, rr.X, rr.Y + rr.Height - 1, rr.Width, 2);
                            break;
                        case SquareRef.right:
                            g.DrawRectangle(ResizePenSel, rr.X + rr.Width - 1, rr.Y, 2, rr.Height);
                            break;
                        case SquareRef.left:
                            g.DrawRectangle(ResizePenSel, rr.X - 1, rr.Y, 2, rr.Height);
                            break;
                        case SquareRef.corner_ul:
                            g.DrawRectangle(ResizePenSel, rr.X, rr.Y - 1, rr.Width, 2);
                            g.DrawRectangle(ResizePenSel, rr.X - 1, rr.Y, 2, rr.Height);
                            break;
                        case SquareRef.corner_ur:
                            g.DrawRectangle(ResizePenSel, rr.X, rr.Y - 1, rr.Width, 2);
                            g.DrawRectangle(ResizePenSel, rr.X + rr.Width - 1, rr.Y, 2, rr.Height);
                            break;
                        case SquareRef.corner_bl:
                            g.DrawRectangle(ResizePenSel, rr.X, rr.Y + rr.Height - 1, rr.Width, 2);
                            g.DrawRectangle(ResizePenSel, rr.X - 1, rr.Y, 2, rr.Height);
                            break;
                        case SquareRef.corner_br:
                            g.DrawRectangle(ResizePenSel, rr.X, rr.Y + rr.Height - 1, rr.Width, 2);
                            g.DrawRectangle(ResizePenSel, rr.X + rr.Width - 1, rr.Y, 2, rr.Height);
                            break;
                    }
                }
            }
		}

		public override void Select(bool sel)
		{
			base.Select(sel);

			if (sel == false)
			{
				HoverPoints.Clear();
				SelectedPoints.Clear();
                previewline = false;
			}
		}
        /// <summary>
        /// Returns 0 with no selection, 2 when the selection holds as many indices as gp has
        /// points, else 1; on a three-point path, selecting all three gives 2 and one gives 1.
        /// </summary>
        public int SelectedInternalPoints()
        {
            if (SelectedPoints.Count == 0)
            {
                return 0;
            }
            else
            {
                if (SelectedPoints.Count == gp.PointCount)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
        }
		public override void MouseMove(MouseEventArgs e)
		{
            base.MouseMove(e);
			//Detect if mouse hover some points?
			if (Commons.Action == Actions.SteppedLine)
			{
				previewpoint = new Point(e.X, e.Y);
				previewline = true;
			}
			else
			{
				previewline = false;
			}

			// Hover and point selection run only in move, selection and delete modes; selecting
			// only while no button is held keeps SelectedPoints fixed during a drag, so Move keeps
			// moving the same indices.
			if (Commons.Action == Actions.Move || Commons.Action == Actions.Selection || Commons.Action == Actions.Delete)
			{
				DetectHoverPoint(e.Location);
				//Select a point?
				if (e.Button == MouseButtons.None)
					SelectPoint(e.Location);
			}
		}
		public override void MouseDown(MouseEventArgs e)
		{
            base.MouseDown(e);
            if (Commons.Action == Actions.SteppedLine)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left && !Creating)
                {
                    if (gp.PathPoints[gp.PointCount - 1].X != e.X || gp.PathPoints[gp.PointCount - 1].Y != e.Y)
                        gp.AddLine(gp.PathPoints[gp.PointCount - 1].X, gp.PathPoints[gp.PointCount - 1].Y, e.X, e.Y);

                    previewpoint = new Point(e.X, e.Y);
                    previewline = true;
                }
            }
			//disable the stepped line interactive generation
			if (e.Button == MouseButtons.Right)
			{
				// A right click returns the shared action to Selection whatever the mode was,
				// ending stepped-line drawing, and the checks below then see Selection.
				previewline = false;
				Commons.Action = Actions.Selection;
			}
			
			// In delete mode the click first selects the points under it, which Delete then
			// removes.
			if (Commons.Action == Actions.Delete || Commons.Action == Actions.Selection || Commons.Action == Actions.Move)
				SelectPoint(e.Location);

			if (Commons.Action == Actions.Delete)
				Delete();
		}
		private void DetectHoverPoint(Point Location)
		{
			HoverPoints.Clear();

			int i = 0;
			foreach (PointF p in gp.PathPoints)
			{
				// A point counts when it lies strictly within 3 pixels on both axes: with the
				// cursor at (10,10), a point at (12.5,10) hovers and one at (13,10) does not.
				if (Location.X - 3 < p.X && Location.X + 3 > p.X && Location.Y - 3 < p.Y && Location.Y + 3 > p.Y)
				{
					HoverPoints.Add(i);
				}

				i++;
			}
		}
		private void SelectPoint(Point Location)
		{
			// Clearing first makes the selection only the points under this location, using the
			// same 3-pixel test as DetectHoverPoint.
			SelectedPoints.Clear();

			int i = 0;
			foreach (PointF p in gp.PathPoints)
			{
				if (Location.X - 3 < p.X && Location.X + 3 > p.X && Location.Y - 3 < p.Y && Location.Y + 3 > p.Y)
				{
					SelectedPoints.Add(i);
				}
				i++;
			}
		}
		private void MoveSelectedPoint(PointF move)
		{
			if (SelectedPoints.Count == 0)
				return;

			// PathPoints and PathTypes return copies, so the edited array is turned into a new
			// path with the original point types and the old path is disposed.
			PointF[] P = gp.PathPoints;
			byte[] b = gp.PathTypes;

			foreach (int s in SelectedPoints)
			{
				// Each selected point jumps to the absolute position given, not offset by it, so
				// several coincident selected points stay together.
				P[s] = new PointF(move.X, move.Y);
			}


			GraphicsPath NewP = new GraphicsPath(P, b);
			gp.Dispose();
			gp = NewP;
		}
		private void Delete()
		{
			//Delete all selected points;
			if (SelectedPoints.Count == 0)
				return;

			// Deletion is refused when it would leave fewer than two points: with four points,
			// selecting three is ignored and selecting two leaves a two-point line.
			if (gp.PointCount <= 2)
				return;
			//Dont allow user to remove all points
			if (gp.PointCount - SelectedPoints.Count < 2)
				return;

			PointF[] P = new PointF[gp.PointCount - SelectedPoints.Count];
			int j = 0;
			for (int i = 0; i < gp.PointCount; i++)
			{
				bool dodelete = false;
				foreach (int s in SelectedPoints)
				{
					if (s == i)	//point in list selected?
					{
						dodelete = true; //flag it to not add this points.
						break;
					}
				}

				if (!dodelete)	//only those point wich are not in the selection
				{
					P[j] = new PointF(gp.PathPoints[i].X, gp.PathPoints[i].Y);
					j++;
				}
			}
			// Rebuilding with AddLines joins the kept points into one connected polyline, whatever
			// point types the path had before; the index lists are then cleared because they refer
			// to the old point order.
			gp.Reset(); //reinitialize the graphcs
			gp.AddLines(P);

			SelectedPoints.Clear();
			HoverPoints.Clear();
		}
		public override void Move(PointF move, PointF MouseCordinates, PointF MouseRef)
		{
            previewline = false;
			// With no selected point the whole shape moves through the base class and
			// MoveSelectedPoint then returns at once; otherwise only the selected points follow
			// the mouse, truncated to whole pixels.
			if (SelectedPoints.Count == 0)
				base.Move(move,MouseCordinates,MouseRef);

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
	}
}
