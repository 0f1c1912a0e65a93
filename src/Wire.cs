/*
 * Keeps a wire as a chain of connections (an optional start, an ordered list of intermediates and
 * an optional end) and turns each one into a point in one of three ways: the centre of a shape's
 * connection rectangle, a stored fixed point, or the point of an interconnection, the last two
 * looked up through the ConnectionManager parent. Draw rebuilds the shared GraphicsPath from those
 * points on every call, and the hit tests and point insertion read that path, so they match the
 * last drawn geometry. HoverPoint fills HoverConnection, MovePoint consumes it, and Draw clears it
 * after painting. Serialize and DeSerialize use the same fixed order of fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;

namespace Norrarel
{
    public class Wire
    {
        /// <summary>
        /// Owner used to look up shapes and interconnections by ID and to remove this wire from its
        /// Wires list when a referenced shape no longer exists.
        /// </summary>
        private ConnectionManager Parent;
        public Connection StartingConnection;
        public Connection EndingConnection;
        private bool _Selected;
        private bool _Hover;
        public string ID = "0";

        /// <summary>
        /// Set by HoverPoint to the single connection under the cursor; Draw uses it to add a
        /// selected-cross rectangle and then clears it.
        /// </summary>
        public List<Connection> HoverConnection = new List<Connection>();

        public List<Connection> IntermediateConnections = new List<Connection>();

        /// <summary>
        /// Rebuilt from scratch by each Draw call; until the first draw it is empty, so hit tests
        /// and point insertion find nothing.
        /// </summary>
        GraphicsPath gp = new GraphicsPath();
        /// <summary>
        /// One-pixel pen used only as the hit-test tolerance for outline checks, never for
        /// painting.
        /// </summary>
        Pen DetectPen = new Pen(Color.Green, 1);

        public Wire(ConnectionManager cm)
        {
           Parent=cm;
        }

        /// <summary>
        /// Writes the ID, then for start and end a presence flag followed by the connection when
        /// present, then the intermediate count and each intermediate; DeSerialize must read in
        /// exactly this order.
        /// </summary>
        public void Serialize(Stream myStream,ref IFormatter formatter)
        {
            formatter.Serialize(myStream, ID);            
            if (StartingConnection != null)
            {
                formatter.Serialize(myStream, true);
                StartingConnection.Serialize(myStream, ref formatter);
            }
            else
            {
                formatter.Serialize(myStream, false);
            }

            if (EndingConnection != null)
            {
                formatter.Serialize(myStream, true);
                EndingConnection.Serialize(myStream, ref formatter);
            }
            else
            {
                formatter.Serialize(myStream, false);
            }

            formatter.Serialize(myStream, IntermediateConnections.Count);
            foreach(Connection conn in IntermediateConnections)
            {
                conn.Serialize(myStream, ref formatter);
            }
        }

        /// <summary>
        /// Reads the layout written by Serialize. Each present connection is created with a "-1"
        /// placeholder ID and then filled from the stream.
        /// </summary>
        public void DeSerialize(Stream myStream,ref IFormatter formatter)
        {
            ID=(string)formatter.Deserialize(myStream);
            // Clears the old path so hit tests do not use geometry from before the load until the
            // next Draw.
            gp.Reset();
            
            if((bool)formatter.Deserialize(myStream))
            {
                StartingConnection = new Connection("-1");
                StartingConnection.DeSerialize(myStream, ref formatter);
            }
            else
                StartingConnection = null;

            if ((bool)formatter.Deserialize(myStream))
            {
                EndingConnection = new Connection("-1");
                EndingConnection.DeSerialize(myStream, ref formatter);
            }
            else
                EndingConnection = null;

            IntermediateConnections.Clear();

            int n = (int)formatter.Deserialize(myStream);
            for (int i = 0; i < n; i++)
            {
                Connection conn=new Connection("-1");
                conn.DeSerialize(myStream, ref formatter);
                IntermediateConnections.Add(conn);
            }
        }

        /// <summary>
        /// Only connections flagged as custom-symbol points are matched; the parameter hides the
        /// wire's own ID field. Returns on the first match.
        /// </summary>
        public bool ContainsShape(string ID)
        {
            if (StartingConnection!=null&&StartingConnection.PointIsCustomSymbol &&StartingConnection.ShapeID == ID)
                return true;

            if (EndingConnection != null && EndingConnection.PointIsCustomSymbol && EndingConnection.ShapeID == ID)
                return true;

            foreach (Connection conn in this.IntermediateConnections)
            {
                if (conn.PointIsCustomSymbol && conn.ShapeID == ID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same scan as ContainsShape, but against connections that reference an interconnection by
        /// its ID.
        /// </summary>
        public bool ContainsInterconnection(string ID)
        {
            if (StartingConnection != null && StartingConnection.PointIsInterconectedWire && StartingConnection.InterconnectedWireId == ID)
                return true;

            if (EndingConnection != null && EndingConnection.PointIsInterconectedWire && EndingConnection.InterconnectedWireId == ID)
                return true;

            foreach (Connection conn in this.IntermediateConnections)
            {
                if (conn.PointIsInterconectedWire && conn.InterconnectedWireId == ID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Tests against the path built by the last Draw, with the one-pixel detect pen as
        /// tolerance.
        /// </summary>
        public bool IsMouseOver(Point MouseCordinates)
        {
            if (gp == null) return false;
            return gp.IsOutlineVisible(MouseCordinates, DetectPen);
        }

        /// <summary>
        /// Walks start (i = -1), intermediates, then end (i = Count) and records the first
        /// connection whose resolved point lies strictly within 2 pixels on both axes. For a point
        /// at (10, 10), integer locations with X and Y each in 9..11 match. Because it returns on
        /// the first hit, the start wins over later points that overlap.
        /// </summary>
        public bool HoverPoint(Point Location)
        {
            HoverConnection.Clear();
            // Starting value lies far away so that nothing matches before a connection has
            // resolved to a point.
            PointF point=new PointF(-1000, -10000);
            for (int i = -1; i <= IntermediateConnections.Count; i++)
            {
                Connection conn = null;
                if (i == -1)
                {
                    conn = this.StartingConnection;
                }
                else if (i == IntermediateConnections.Count)
                {
                    conn = this.EndingConnection;
                }
                else
                {
                    conn = IntermediateConnections[i];
                }

                if (conn != null)
                {
                    if (conn.PointIsCustomSymbol)
                    {
                        CustomSymbol cs = Parent.FindShapeByID(conn.ShapeID);
                        if (cs == null)
                            continue;
                        RectangleF cort = cs.GetConnectionAt(conn.ShapeConnectionID);

                        // Centre of the shape's connection rectangle; a rectangle from (4, 6) to
                        // (8, 10) gives (6, 8).
                        point = new PointF((cort.Right + cort.Left) / 2, (cort.Bottom + cort.Top) / 2);
                    }
                    else if (conn.PointIsFixedPoint)
                    {
                        point = conn.Point;
                    }
                    else if (conn.PointIsInterconectedWire)
                    {
                        Interconnection wire = Parent.FindInterConectionByInterconnectionID(conn.InterconnectedWireId);
                        point = wire.InterconnctionPoint;
                    }
                }

                if (Location.X < point.X + 2 &&
                    Location.X > point.X - 2 &&
                    Location.Y < point.Y + 2 &&
                    Location.Y > point.Y - 2)
                {
                    HoverConnection.Add(conn);
                    return true;
                }
            }

            return false;
        }

        public void Select(bool sel)
        {
            this._Selected = sel;
        }

        public void Hover()
        {
            this._Hover = true;
        }

        // Adds a new connection Point
        public bool AddNewPoint(Point Location)
        {
            if (gp == null)
                return false;

            int index = this.DetermineGPPointIndex(Location);
            if (index == -1)
                return false;

            Connection conn=new Connection(new PointF(Location.X,Location.Y));

            IntermediateConnections.Insert(index, conn);
            return true;
        }

        // Adds a new connection Point to our wire, given the interconnect, will automatically update after moves 
        public bool AddNewPoint(Interconnection conn)
        {
            if (gp == null)
                return false;

            int index = this.DetermineGPPointIndex(new Point((int)Math.Round(conn.InterconnctionPoint.X), (int)Math.Round(conn.InterconnctionPoint.Y)));
            if (index == -1)
                return false;

            // The new connection is built from the interconnection's ID, so its position is looked
            // up again on every draw.
            Connection nconn = new Connection(conn.ID);

            IntermediateConnections.Insert(index, nconn);
            return true;
        }

        //moves the connection point closest to the location parameter when clicked
        public bool MovePoint(Point newLocaion)
        {
            //if we don't have a hover set it
            if (HoverConnection.Count == 0)
                HoverPoint(newLocaion);

            // Still empty after HoverPoint means no connection point is within reach of the
            // location.
            if (HoverConnection.Count == 0)
                return false;

            //we will only set the one hover point to the new location, this is still faster than regraphing every point
            Connection conn = HoverConnection[0];
            // Shape-bound points cannot be moved here because their position always comes from the
            // shape.
            if (conn.PointIsCustomSymbol)
                return false;

            if (conn.PointIsFixedPoint)
            {
                conn.Point = new PointF(newLocaion.X, newLocaion.Y);
            }
            else if (conn.PointIsInterconectedWire)
            {
                //this will never happen directly from the user input, the user seclects the wire to move
                //after a wire has been selected, it moves because of a mouse event on the InterConnect not the InterConnect Movement Point
                Interconnection intconn=Parent.FindInterConectionByInterconnectionID(conn.InterconnectedWireId);
                if (intconn == null)
                    return false;

                // Moves the shared interconnection itself, so every wire that references it
                // follows.
                intconn.InterconnctionPoint = new PointF(newLocaion.X, newLocaion.Y);
            }

            return true;
        }

        /// <summary>
        /// Matches by reference. Clearing the start or end leaves a null slot, after which Draw
        /// stops at that slot.
        /// </summary>
        public bool RemoveConnection(Connection selconn)
        {
            if (selconn == null)
                return false;


            if (selconn == StartingConnection || selconn == EndingConnection || IntermediateConnections.Contains(selconn))
            {
                if (selconn == StartingConnection)
                    StartingConnection = null;

                if (selconn == EndingConnection)
                    EndingConnection = null;

                if (IntermediateConnections.Contains(selconn))
                    IntermediateConnections.Remove(selconn);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Like the hover-based MovePoint, but moves the given connection, provided it belongs to
        /// this wire by reference.
        /// </summary>
        public bool MovePoint(Point newLocaion, Connection selconn)
        {
            if (selconn == null)
                return false;

            if (selconn == StartingConnection || selconn == EndingConnection || IntermediateConnections.Contains(selconn))
            {
                if (selconn.PointIsCustomSymbol)
                    return false;

                if (selconn.PointIsFixedPoint)
                {
                    selconn.Point = new PointF(newLocaion.X, newLocaion.Y);
                }
                else if (selconn.PointIsInterconectedWire)
                {
                    //this will never happen directly from the user input, the user seclects the wire to move
                    //after a wire has been selected, it moves because of a mouse event on the InterConnect not the InterConnect Movement Point
                    Interconnection intconn = Parent.FindInterConectionByInterconnectionID(selconn.InterconnectedWireId);
                    if (intconn == null)
                        return false;

                    intconn.InterconnctionPoint = new PointF(newLocaion.X, newLocaion.Y);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a one-segment path for each pair of consecutive path points and returns the index
        /// of the first segment whose outline, widened by the detect pen, contains the location, or
        /// -1 if none does. The AddNewPoint overloads use that index directly as the insert
        /// position in IntermediateConnections.
        /// </summary>
        public int DetermineGPPointIndex(Point Location)
        {
            if (gp == null)
                return -1;

            //create a custom gp for the visible outline
            GraphicsPath gph = new GraphicsPath();

            for (int i = 0; i < gp.PointCount - 1; i++)
            {
                gph.AddLine(gp.PathPoints[i], gp.PathPoints[i + 1]);
                //check intersection, return i if it intersects
                if (gph.IsOutlineVisible(Location, DetectPen))
                    return i;

                gph.Reset();
            }

            gph.Dispose();

            return -1;
        }

        /// <summary>
        /// Appends cross rectangles to both lists without clearing them, so the caller owns their
        /// contents between frames.
        /// </summary>
        public void Draw(Graphics g, ref List<RectangleF> ConnectionsCross, ref List<RectangleF> SelectedConnectionsCross)
        {
            //we need to delete the old gp, otherwise we just keep adding new point to the end
            gp.Reset();

            PointF pStart=new PointF();
            PointF pEnd=new PointF();
            int n = 0;
            // Index -1 stands for the start and Count for the end, so points are visited in wire
            // order; n counts visited points, so no line is added until there is a previous point.
            for (int i = -1; i <= IntermediateConnections.Count; i++)
            {
                Connection conn=null;
                if (i == -1)
                {
                    conn = this.StartingConnection;
                }
                else if (i == IntermediateConnections.Count)
                {
                    conn = this.EndingConnection;
                }
                else
                {
                    conn = IntermediateConnections[i];
                }
                if (conn != null)
                {
                    if (conn.PointIsCustomSymbol)
                    {
                        CustomSymbol cs = Parent.FindShapeByID(conn.ShapeID);
                        if (cs == null)
                        {
                            // A missing shape removes the whole wire from its owner. The continue
                            // skips updating pStart and n, so the next point links to the last
                            // resolved one.
                            Parent.Wires.Remove(this);
                            continue;
                        }
                        RectangleF cort = cs.GetConnectionAt(conn.ShapeConnectionID);

                        pEnd = new PointF((cort.Right + cort.Left) / 2, (cort.Bottom + cort.Top) / 2);
                    }
                    else if (conn.PointIsFixedPoint)
                    {
                        pEnd = conn.Point;
                    }
                    else if (conn.PointIsInterconectedWire)
                    {
                        Interconnection wire = Parent.FindInterConectionByInterconnectionID(conn.InterconnectedWireId);
                        pEnd = wire.InterconnctionPoint;
                    }
                    
                    if (this.HoverConnection.Contains(conn))
                    {
                        if (conn.PointIsCustomSymbol || conn.PointIsInterconectedWire || conn.PointIsFixedPoint)
                            SelectedConnectionsCross.Add(new RectangleF(pEnd.X - 1.5f, pEnd.Y - 1.5f, 3, 3));
                    }

                    if (conn.PointIsCustomSymbol || conn.PointIsInterconectedWire || conn.PointIsFixedPoint)
                    {
                        ConnectionsCross.Add(new RectangleF(pEnd.X - 1.5f, pEnd.Y - 1.5f, 3, 3));
                    }

                    if (n > 0)
                    {
                        gp.AddLine(pStart, pEnd);
                    }
                }
                else
                {
                    // A missing start, intermediate or end ends the call here, so the wire is not
                    // painted and HoverConnection is not cleared on this pass.
                    return;
                }
                pStart = pEnd;
                n++;
            }

            Pen p = Pens.Green;
            // Hover takes priority over selection; _Hover is reset after each draw, so Hover must
            // be called again before every frame to keep the highlight.
            if (_Selected)
            {
                p = Pens.Red;
            }

            if (_Hover)
            {
                p = Pens.GreenYellow;
                _Hover = false;
            }
            g.DrawPath(p, gp);
            HoverConnection.Clear();
        }

        /// <summary>
        /// Same traversal as the other Draw, but the caller picks the wire colour, and the cross
        /// list only gets shape points when markConnections is set and interconnection points when
        /// markInterconnection is set; fixed points are never added to it here.
        /// </summary>
        public void Draw(Graphics g, ref List<RectangleF> ConnectionsCross, ref List<RectangleF> SelectedConnectionsCross,
            bool markConnections, bool markInterconnection, Color wireColor)
        {
            //we need to delete the old gp, otherwise we just keep adding new point to the end
            gp.Reset();

            PointF pStart = new PointF();
            PointF pEnd = new PointF();
            int n = 0;
            for (int i = -1; i <= IntermediateConnections.Count; i++)
            {
                Connection conn = null;
                if (i == -1)
                {
                    conn = this.StartingConnection;
                }
                else if (i == IntermediateConnections.Count)
                {
                    conn = this.EndingConnection;
                }
                else
                {
                    conn = IntermediateConnections[i];
                }
                if (conn != null)
                {
                    if (conn.PointIsCustomSymbol)
                    {
                        CustomSymbol cs = Parent.FindShapeByID(conn.ShapeID);
                        if (cs == null)
                        {
                            Parent.Wires.Remove(this);
                            continue;
                        }
                        RectangleF cort = cs.GetConnectionAt(conn.ShapeConnectionID);

                        pEnd = new PointF((cort.Right + cort.Left) / 2, (cort.Bottom + cort.Top) / 2);
                    }
                    else if (conn.PointIsFixedPoint)
                    {
                        pEnd = conn.Point;
                    }
                    else if (conn.PointIsInterconectedWire)
                    {
                        Interconnection wire = Parent.FindInterConectionByInterconnectionID(conn.InterconnectedWireId);
                        pEnd = wire.InterconnctionPoint;
                    }

                    if (this.HoverConnection.Contains(conn))
                    {
                        if (conn.PointIsCustomSymbol || conn.PointIsInterconectedWire || conn.PointIsFixedPoint)
                            SelectedConnectionsCross.Add(new RectangleF(pEnd.X - 1.5f, pEnd.Y - 1.5f, 3, 3));
                    }

                    if ((conn.PointIsCustomSymbol && markConnections) || (conn.PointIsInterconectedWire && markInterconnection))
                    {
                        ConnectionsCross.Add(new RectangleF(pEnd.X - 1.5f, pEnd.Y - 1.5f, 3, 3));
                        
                    }

                    if (n > 0)
                    {
                        gp.AddLine(pStart, pEnd);
                    }
                }
                else
                {
                    return;
                }
                pStart = pEnd;
                n++;
            }

            // Pens are created per call and disposed before being replaced and again after
            // drawing.
            Pen p = new Pen(wireColor);
            if (_Selected)
            {
                p.Dispose();
                p = new Pen(Color.Red);
            }

            if (_Hover)
            {
                p.Dispose();
                p = new Pen(Color.GreenYellow);
                _Hover = false;
            }
            g.DrawPath(p, gp);
            p.Dispose();
            HoverConnection.Clear();
        }

        /// <summary>
        /// Resolves points the same way Draw does but only appends 3×3 cross rectangles and leaves
        /// the path alone; it also removes the wire from its owner when a referenced shape is
        /// missing, and it stops at the first empty slot.
        /// </summary>
        public void GetConnectons(ref List<RectangleF> ConnectionsCross)
        {
            PointF pEnd = new PointF();
            int n = 0;
            for (int i = -1; i <= IntermediateConnections.Count; i++)
            {
                Connection conn = null;
                if (i == -1)
                {
                    conn = this.StartingConnection;
                }
                else if (i == IntermediateConnections.Count)
                {
                    conn = this.EndingConnection;
                }
                else
                {
                    conn = IntermediateConnections[i];
                }
                if (conn != null)
                {
                    if (conn.PointIsCustomSymbol)
                    {
                        CustomSymbol cs = Parent.FindShapeByID(conn.ShapeID);
                        if (cs == null)
                        {
                            Parent.Wires.Remove(this);
                            continue;
                        }
                        RectangleF cort = cs.GetConnectionAt(conn.ShapeConnectionID);

                        pEnd = new PointF((cort.Right + cort.Left) / 2, (cort.Bottom + cort.Top) / 2);
                    }
                    else if (conn.PointIsFixedPoint)
                    {
                        pEnd = conn.Point;
                    }
                    else if (conn.PointIsInterconectedWire)
                    {
                        Interconnection wire = Parent.FindInterConectionByInterconnectionID(conn.InterconnectedWireId);
                        pEnd = wire.InterconnctionPoint;
                    }

                    if (conn.PointIsCustomSymbol || conn.PointIsInterconectedWire || conn.PointIsFixedPoint)
                    {
                        ConnectionsCross.Add(new RectangleF(pEnd.X - 1.5f, pEnd.Y - 1.5f, 3, 3));
                    }
                }
                else
                {
                    return;
                }
                n++;
            }
        }
    }
}
