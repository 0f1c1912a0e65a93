/*
 * Keeps the wires and interconnections that join custom symbols on a canvas, and turns mouse
 * events into wire creation, point dragging and deletion. The shape lists are shared with the
 * caller, while Wires and Interconnections live here: a wire refers by ID to symbols, fixed points
 * or interconnections, and an interconnection lists the IDs of the wires it joins. Deleting with
 * the mouse or removing a custom symbol runs CheckOrphansConnnections and CheckInterconnections,
 * which keep trimming connections and dropping wires or junctions whose references no longer
 * resolve. Selection helpers gather the wires and interconnections that belong to a set of shapes
 * for copying, and the rename routine gives pasted items fresh IDs before adding them. Serialize
 * and DeSerialize must write and read in the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Norrarel
{
    /// <summary>
    /// Manages connections between shapes.
    /// Its function is to ease the process of connecting shapes:
    /// - user interface for creating connections between shapes
    /// - keep track of connections state
    /// - fixes orphan connections if shape gets deleted
    /// - Interconnections
    /// - Ensures shapes always are connected in a valid manner
    /// </summary>
    public class ConnectionManager
    {
        #region Campos
        /// <summary>
        /// Same list object the constructor received, so shapes the caller adds or removes are seen
        /// here without notification; FindShapeByID searches this list.
        /// </summary>
        public List<IShape> Shapes;
        /// <summary>
        /// Also shared with the caller; _GetWires tests wire endpoints against this list rather
        /// than against the shapes passed to GetWiresbyShapes.
        /// </summary>
        public List<IShape> SelectedShapes;
        /// <summary>
        /// A wire being drawn is added here as soon as its start is set, so it is already in this
        /// list while CreatingWire is non-null.
        /// </summary>
        public List<Wire> Wires;
        /// <summary>
        /// Junctions between wires. Each lists the IDs of the wires it joins; once fewer than two
        /// of those IDs match a wire, CheckInterconnections discards it.
        /// </summary>
        public List<Interconnection> Interconnections;//Virtual Wires.
        /// <summary>
        /// Wire whose start is set and whose end is still being chosen, or null when no wire is in
        /// progress; Draw paints a red preview line from its start.
        /// </summary>
        private Wire CreatingWire;
        /// <summary>
        /// Latest mouse position in wire mode, used as the loose end of the preview line.
        /// </summary>
        private PointF PreviewFinishPoint = new PointF();
        /// <summary>
        /// Next wire ID as a decimal string. It is only incremented, or restored by DeSerialize, so
        /// IDs of deleted or cancelled wires are not handed out again.
        /// </summary>
        private int IDCnt = 0;
        /// <summary>
        /// Next interconnection ID, kept the same way as IDCnt but counted separately, so a wire
        /// and an interconnection can share the same number.
        /// </summary>
        private int IDCntInterconn = 0;
        /// <summary>
        /// Counts presses since a wire was started. MouseUp finishes a wire only when this exceeds
        /// 1, so the release of the press that started the wire does not also end it.
        /// </summary>
        private int ClickCount = 0;
        /// <summary>
        /// Wire and connection grabbed by a left press in move mode; MouseMove drags that
        /// connection until the next press clears both.
        /// </summary>
        private Wire MovingWire = null;
        private Connection MovingConnection = null;
        /// <summary>
        /// Set when a drag moved a point; MouseUp in move mode requests a redraw while it is true.
        /// </summary>
        private bool movedwire = false;
        #endregion

        #region Construtores
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="ShapeList">List of shapes placed in the Canvas</param>
        public ConnectionManager(ref List<IShape> ShapeList, ref List<IShape> SelectedShapeList)
        {
            // Stores references to the caller's lists, not copies, so both sides see the same
            // contents.
            Shapes = ShapeList;
            SelectedShapes = SelectedShapeList;
            Wires = new List<Wire>();
            Interconnections = new List<Interconnection>();
        }
        #endregion

        #region Salvar/Abrir

        /// <summary>
        /// Writes the whole wire state: wire count then each wire, interconnection count then each
        /// interconnection, then the preview point and the three counters. CreatingWire and the
        /// drag state are not written. DeSerialize reads exactly this order, so a change here must
        /// be mirrored there.
        /// </summary>
        public void Serialize(Stream myStream, ref IFormatter formatter)
        {
            formatter.Serialize(myStream, Wires.Count);
            foreach (Wire w in Wires)
            {
                w.Serialize(myStream, ref formatter);
            }
            formatter.Serialize(myStream, Interconnections.Count);
            foreach (Interconnection i in Interconnections)
            {
                i.Serialize(myStream, ref formatter);
            }
            formatter.Serialize(myStream, PreviewFinishPoint);
            formatter.Serialize(myStream, IDCnt);
            formatter.Serialize(myStream, IDCntInterconn);
            formatter.Serialize(myStream, ClickCount);
        }

        /// <summary>
        /// Writes only the given wires, as a count followed by each wire, in the layout the
        /// matching DeSerialize overload reads; Wires is not touched.
        /// </summary>
        public void Serialize(Stream myStream, ref IFormatter formatter, ref List<Wire> SelWires)
        {
            formatter.Serialize(myStream, SelWires.Count);
            foreach (Wire w in SelWires)
            {
                w.Serialize(myStream, ref formatter);
            }
        }

        /// <summary>
        /// Writes only the given interconnections as a count followed by each item, for the
        /// matching DeSerialize overload.
        /// </summary>
        public void Serialize(Stream myStream, ref IFormatter formatter, ref List<Interconnection> SelInterconnections)
        {
            formatter.Serialize(myStream, SelInterconnections.Count);
            foreach (Interconnection i in SelInterconnections)
            {
                i.Serialize(myStream, ref formatter);
            }
        }

        /// <summary>
        /// Replaces Wires and Interconnections with the stream contents, reading in the order
        /// Serialize writes. Each wire is built with this manager as its owner before it reads
        /// itself. The counters are restored last, so wires and junctions created afterwards are
        /// numbered on from the saved values. CreatingWire and the drag state are left as they
        /// were.
        /// </summary>
        public void DeSerialize(Stream myStream, ref IFormatter formatter)
        {
            Wires.Clear();
            int Count = (int)formatter.Deserialize(myStream);
            for (int i = 0; i < Count; i++)
            {
                Wire w = new Wire(this);
                w.DeSerialize(myStream, ref formatter);
                Wires.Add(w);
            }
            Interconnections.Clear();
            Count = (int)formatter.Deserialize(myStream);
            for (int i = 0; i < Count; i++)
            {
                Interconnection w = new Interconnection("-1", null, new PointF());
                w.DeSerialize(myStream, ref formatter);
                Interconnections.Add(w);
            }
            PreviewFinishPoint = (PointF)formatter.Deserialize(myStream);
            IDCnt = (int)formatter.Deserialize(myStream);
            IDCntInterconn = (int)formatter.Deserialize(myStream);
            ClickCount = (int)formatter.Deserialize(myStream);
        }

        /// <summary>
        /// Fills SelWires from a stream written by the matching Serialize overload, clearing it
        /// first; Wires and the counters are not changed, so the loaded wires keep their stored
        /// IDs.
        /// </summary>
        public void DeSerialize(Stream myStream, ref IFormatter formatter, ref List<Wire> SelWires)
        {
            SelWires.Clear();
            int Count = (int)formatter.Deserialize(myStream);
            for (int i = 0; i < Count; i++)
            {
                Wire w = new Wire(this);
                w.DeSerialize(myStream, ref formatter);
                SelWires.Add(w);
            }
        }

        /// <summary>
        /// Fills SelInterconnections the same way, clearing it first and leaving Interconnections
        /// untouched.
        /// </summary>
        public void DeSerialize(Stream myStream, ref IFormatter formatter, ref List<Interconnection> SelInterconnections)
        {
            SelInterconnections.Clear();
            int Count = (int)formatter.Deserialize(myStream);
            for (int i = 0; i < Count; i++)
            {
                Interconnection w = new Interconnection("-1", null, new PointF());
                w.DeSerialize(myStream, ref formatter);
                SelInterconnections.Add(w);
            }
        }
        #endregion

        #region NotificadoresDeEventos
        public void AddedShape(IShape Shape)
        {

        }

        /// <summary>
        /// Wires attach by ID only to custom symbols, so removing any other kind of shape leaves
        /// the wires alone; for a symbol, the cleanup drops or shortens the wires tied to it.
        /// </summary>
        public void RemovedShape(IShape Shape)
        {
            if (Shape is CustomSymbol)
            {
                CheckOrphansConnnections(Shape);
            }
        }

        /// <summary>
        /// Trims each interconnection's wire list to IDs that still match a wire in Wires, then
        /// discards interconnections left with zero or one wire. Removals are collected and applied
        /// after the loops because a List cannot be changed while foreach enumerates it. Example: a
        /// junction listing "3" and "7" after wire 7 was deleted keeps only "3" and is then
        /// removed. The method repeats until a pass removes nothing.
        /// </summary>
        public void CheckInterconnections()
        {
            bool removed = false;
            List<Interconnection> ToRemove = new List<Interconnection>();
            List<string> ToRemove2 = new List<string>();
            foreach (Interconnection IC in Interconnections)
            {
                ToRemove2.Clear();
                foreach (string s in IC.WireIDs)
                {
                    if (FindWireByID(s) == null)
                    {
                        ToRemove2.Add(s);
                    }
                }
                foreach (string s in ToRemove2)
                {
                    if (IC.WireIDs.Contains(s))
                        IC.WireIDs.Remove(s);
                }
                // A junction needs at least two wires; this also catches lists that were already
                // empty.
                if (IC.WireIDs.Count <= 1)
                {
                    ToRemove.Add(IC);
                }
            }
            foreach (Interconnection IC in ToRemove)
            {
                if (Interconnections.Contains(IC))
                {
                    removed = true;
                    Interconnections.Remove(IC);
                }
            }
            if (removed)
                CheckInterconnections();
        }

        /// <summary>
        /// Cleanup with no removed shape: only null connections, missing interconnections and null
        /// endpoints make a wire invalid.
        /// </summary>
        public void CheckOrphansConnnections()
        {
            CheckOrphansConnnections(null);
        }

        /// <summary>
        /// Repairs wires after a shape or wire was removed. Intermediate connections that are null,
        /// lie on the removed Shape or name a missing interconnection are dropped. A bad start or
        /// end is replaced by the nearest surviving connection that is not a fixed point, and wires
        /// that still lack a valid end are removed. When Shape is null, symbol connections are
        /// never treated as bad.
        /// </summary>
        public void CheckOrphansConnnections(IShape Shape)
        {
            bool removed = false;
            // Pruning junctions first makes interconnections that lost their second wire count as
            // missing in the lookups below.
            CheckInterconnections();
            List<Wire> ToRemove = new List<Wire>();
            List<Connection> ToClear = new List<Connection>();
            for (int i = 0; i < Wires.Count; i++)
            {
                Wire W = Wires[i];
                bool badwire = false;
                ToClear.Clear();
                // Only marks entries here; removal happens after the loop because the list is
                // being enumerated.
                foreach (Connection C in W.IntermediateConnections)
                {
                    if (C != null)
                    {
                        if (C.PointIsCustomSymbol)
                        {
                            if (Shape != null)
                            {
                                if (C.ShapeID == Shape.GetID())
                                    ToClear.Add(C);
                            }
                        }
                        else if (C.PointIsInterconectedWire)
                        {
                            Interconnection I = FindInterConectionByInterconnectionID(C.InterconnectedWireId);
                            if (I == null)
                                ToClear.Add(C);
                        }
                    }
                    else
                        ToClear.Add(C);
                    //remover os intermediarios...
                }
                foreach (Connection C in ToClear)
                {
                    if (W.IntermediateConnections.Contains(C))
                    {
                        W.IntermediateConnections.Remove(C);
                    }
                }
                // The start is bad when it lies on the removed symbol, names an interconnection
                // that no longer exists, or is null.
                if (W.StartingConnection != null && W.StartingConnection.PointIsCustomSymbol)
                {
                    if (Shape != null)
                    {
                        if (W.StartingConnection.ShapeID == Shape.GetID())
                            badwire = true;
                    }
                }
                else if (W.StartingConnection != null && W.StartingConnection.PointIsInterconectedWire)
                {
                    if (FindInterConectionByInterconnectionID(W.StartingConnection.InterconnectedWireId) == null)
                        badwire = true;
                }
                if (W.StartingConnection == null)
                    badwire = true;
                // Salvages the wire by shortening it from the front: leading fixed points and
                // nulls are dropped, and the first symbol or interconnection connection left
                // becomes the new start. Example: intermediates [fixed, fixed, symbol S pin 2,
                // fixed] become start S pin 2 with [fixed] left. Entries that failed the checks
                // above are already gone, so the promoted one has passed them. If only fixed
                // points remained, the list empties and the wire stays bad.
                if (badwire && W.IntermediateConnections.Count >= 1)
                {
                    // Repeats while the front entry was removed; stops at the first connection
                    // that is not a fixed point, or at an empty list.
                    for (bool loop = true; loop; )
                    {
                        loop = false;
                        if (W.IntermediateConnections.Count > 0)
                        {
                            Connection Con = W.IntermediateConnections[0];
                            if (Con != null)
                            {
                                if (Con.PointIsFixedPoint)
                                {
                                    W.IntermediateConnections.RemoveAt(0);
                                    loop = true;
                                }
                            }
                            else
                            {
                                W.IntermediateConnections.RemoveAt(0);
                                loop = true;
                            }
                        }
                    }
                    if (W.IntermediateConnections.Count > 0)
                    {
                        W.StartingConnection = W.IntermediateConnections[0];
                        W.IntermediateConnections.RemoveAt(0);
                        badwire = false;
                    }
                }
                // The end is checked only when the start is usable, since a wire with a bad start
                // is removed anyway.
                if (!badwire)
                {
                    if (W.EndingConnection != null && W.EndingConnection.PointIsCustomSymbol)
                    {
                        if (Shape != null)
                        {
                            if (W.EndingConnection.ShapeID == Shape.GetID())
                                badwire = true;
                        }
                    }
                    else if (W.EndingConnection != null && W.EndingConnection.PointIsInterconectedWire)
                    {
                        if (FindInterConectionByInterconnectionID(W.EndingConnection.InterconnectedWireId) == null)
                            badwire = true;
                    }
                    if (W.EndingConnection == null)
                        badwire = true;
                    //Verifica se não era custom symbol removido.
                    if (badwire && W.IntermediateConnections.Count >= 1)
                    {
                        // Mirror of the start repair working from the back: trailing fixed points
                        // and nulls are dropped, and the last symbol or interconnection connection
                        // becomes the new end.
                        for (bool loop = true; loop; )
                        {
                            loop = false;
                            if (W.IntermediateConnections.Count > 0)
                            {
                                Connection Con = W.IntermediateConnections[W.IntermediateConnections.Count - 1];
                                if (Con != null)
                                {
                                    if (Con.PointIsFixedPoint)
                                    {
                                        W.IntermediateConnections.RemoveAt(W.IntermediateConnections.Count - 1);
                                        loop = true;
                                    }
                                }
                                else
                                {
                                    W.IntermediateConnections.RemoveAt(W.IntermediateConnections.Count - 1);
                                    loop = true;
                                }
                            }
                        }
                        if (W.IntermediateConnections.Count > 0)
                        {
                            W.EndingConnection = W.IntermediateConnections[W.IntermediateConnections.Count - 1];
                            W.IntermediateConnections.RemoveAt(W.IntermediateConnections.Count - 1);
                            badwire = false;
                        }
                    }
                }
                else
                    badwire = true;
                // Collects wires with no usable endpoint; they are removed after the loop so the
                // indexed pass above sees a stable list.
                if (badwire || W.StartingConnection == null || W.EndingConnection == null)
                {
                    ToRemove.Add(W);
                }
            }
            foreach (Wire W in ToRemove)
            {
                if (Wires.Contains(W))
                {
                    removed = true;
                    Wires.Remove(W);
                }
            }
            // Removed wires can leave interconnections with fewer than two wires, so junctions are
            // trimmed again.
            CheckInterconnections();
            // Dropping a junction can make another wire's interconnection endpoint disappear, so
            // the pass repeats until no wire is removed.
            if (removed)
            {
                CheckOrphansConnnections(Shape);
            }
        }
        #endregion

        #region EventosDoMouse

        /// <summary>
        /// Handles a press and returns whether the canvas must be repainted. In wire mode the first
        /// press on a symbol pin or on an existing wire starts a new wire; a double click on a wire
        /// adds a bend point; in move mode the press grabs a point for dragging; in delete mode it
        /// removes a point or a whole wire.
        /// </summary>
        public bool MouseDown(MouseEventArgs e)
        {
            bool redraw = false;
            /*Startmapping Connection!*/
            if (Commons.Action == Actions.Wire)
            {
                // A wire is started only when none is in progress; later presses skip this and
                // just raise ClickCount.
                if (e.Clicks == 1 && ClickCount == 0 && CreatingWire == null)
                {
                    bool hadmaped = false;
                    foreach (IShape Shape in Shapes)
                    {
                        if (Shape is CustomSymbol)
                        {
                            CustomSymbol s = Shape as CustomSymbol;
                            // Only the first symbol with a connection under the mouse is used; the
                            // loop breaks even when no pin index is found.
                            if (s.IsMouseOverConnection(e.Location))
                            {
                                s.MouseMove(e);
                                s.Hover();
                                List<RectangleF> ConnList = s.GetAllConnections();
                                int connid = DetermnineConnectionIndex(new PointF(e.X, e.Y), ConnList);
                                if (connid >= 0)
                                {
                                    Wire CreatingWire = new Wire(this);
                                    // With IDCnt at 5 the wire gets ID "5" and the counter moves
                                    // on to 6.
                                    CreatingWire.ID = IDCnt.ToString();
                                    CreatingWire.StartingConnection = new Connection(s.GetID(), connid);
                                    // The wire joins Wires right away, so it is drawn and
                                    // hit-tested while its end is still open.
                                    this.Wires.Add(CreatingWire);
                                    this.CreatingWire = CreatingWire;
                                    IDCnt++;
                                    hadmaped = true;
                                }
                                break;
                            }
                        }
                    }
                    // With no pin under the mouse, pressing on an existing wire starts a branch
                    // from it through a new interconnection at the press point.
                    if (!hadmaped)
                    {
                        foreach (Wire W in Wires)
                        {
                            if (W.IsMouseOver(e.Location))
                            {
                                Wire CreatingWire = new Wire(this);
                                CreatingWire.ID = IDCnt.ToString();
                                List<string> list = new List<string>();
                                // The new wire is listed first and the pressed wire second;
                                // MouseUp relies on this order when it adds the junction point to
                                // the pressed wire.
                                list.Add(CreatingWire.ID);
                                list.Add(W.ID);
                                Interconnection ic = new Interconnection(this.IDCntInterconn.ToString(), list, new PointF(e.X, e.Y));
                                this.Interconnections.Add(ic);
                                this.IDCntInterconn++;

                                // The pressed wire does not get the junction point yet; MouseUp
                                // adds it once the new wire's end is mapped.
                                CreatingWire.StartingConnection = new Connection(ic.ID);
                                this.Wires.Add(CreatingWire);
                                this.CreatingWire = CreatingWire;
                                IDCnt++;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other tool resets the wire-drawing state, so a later return to wire mode
                // starts a fresh wire.
                ClickCount = 0;
                CreatingWire = null;
            }
            /*doubleclick to create point*/
            if (e.Clicks == 2)
            {
                foreach (Wire W in Wires)
                {
                    if (W.IsMouseOver(e.Location))
                    {
                        W.AddNewPoint(e.Location);
                        redraw = true;
                        break;
                    }
                }
            }
            // Counts presses while a wire is in progress, including the press that just created
            // it, which makes ClickCount 1; the next press makes it 2, and MouseUp then tries to
            // finish the wire.
            if (CreatingWire != null)
            {
                this.ClickCount++;
            }
            // Each press ends any previous drag.
            this.MovingWire = null;
            this.MovingConnection = null;
            if (Commons.Action == Actions.Move)
            {
                foreach (Wire W in Wires)
                {
                    if (W.IsMouseOver(e.Location))
                    {
                        // HightlightConnection reports whether a point of the wire is under the
                        // mouse; only then is HoverConnection[0] read and kept for dragging.
                        if (HightlightConnection(W, e.Location))
                        {
                            if (e.Button == MouseButtons.Left)
                            {
                                MovingWire = W;
                                MovingConnection = W.HoverConnection[0];
                            }
                        }
                        // Only the first wire under the mouse is considered, whether or not a
                        // point was hit.
                        break;
                    }
                }
            }
            else if (Commons.Action == Actions.Delete)
            {
                if (e.Button == MouseButtons.Left)
                {
                    foreach (Wire W in Wires)
                    {
                        if (W.IsMouseOver(e.Location))
                        {
                            // Pressing on a point of the wire removes just that connection;
                            // pressing elsewhere on it removes the whole wire. Either way
                            // CheckOrphansConnnections then repairs what depended on it.
                            if (this.HightlightConnection(W, e.Location))
                            {
                                W.RemoveConnection(W.HoverConnection[0]);
                                CheckOrphansConnnections();
                                redraw = true;
                            }
                            else
                            {
                                Wires.Remove(W);
                                CheckOrphansConnnections();
                                redraw = true;
                            }
                            // Leaving the loop right after changing Wires is required: continuing
                            // a foreach over a List that was modified throws
                            // InvalidOperationException.
                            break;
                        }
                    }
                }
            }
            return redraw;
        }

        /// <summary>
        /// Updates hover feedback and drags a grabbed point; unlike MouseDown and MouseUp it
        /// returns no redraw flag.
        /// </summary>
        public void MouseMove(MouseEventArgs e)
        {
            if (Commons.Action == Actions.Wire)
            {
                // Kept for the preview line that Draw paints from the wire's start to the cursor.
                this.PreviewFinishPoint = new PointF(e.X, e.Y);
                foreach (IShape Shape in Shapes)
                {
                    if (Shape is CustomSymbol)
                    {
                        CustomSymbol s = Shape as CustomSymbol;
                        if (s.IsMouseOverConnection(e.Location))
                        {
                            s.MouseMove(e);
                            s.Hover();
                            break;
                        }
                    }
                }
                foreach (Wire W in Wires)
                {
                    if (W.IsMouseOver(e.Location))
                    {
                        W.Hover();
                        break;
                    }
                }
            }
            else if (Commons.Action == Actions.Move)
            {
                // Hover highlighting runs only with no button held, so it is not refreshed during
                // a drag.
                if (e.Button == MouseButtons.None)
                {
                    foreach (Wire W in Wires)
                    {
                        if (W.IsMouseOver(e.Location))
                        {
                            W.Hover();
                            HightlightConnection(W, e.Location);
                            break;
                        }
                    }
                }
                // Drags only what MouseDown grabbed with the left button; MovePoint gets the new
                // location and the connection kept at the press.
                if (MovingWire != null)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        this.MovingWire.MovePoint(e.Location, this.MovingConnection);
                        movedwire = true;
                    }
                }
            }
            else if (Commons.Action == Actions.Delete)
            {
                if (e.Button == MouseButtons.None)
                {
                    foreach (Wire W in Wires)
                    {
                        if (W.IsMouseOver(e.Location))
                        {
                            W.Hover();
                            HightlightConnection(W, e.Location);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null wire gives false; otherwise the wire's own HoverPoint decides, and callers read
        /// HoverConnection[0] only after a true result.
        /// </summary>
        private bool HightlightConnection(Wire wire, Point Location)
        {
            if (wire == null) return false;
            return wire.HoverPoint(Location);
        }

        /// <summary>
        /// Finishes a wire on release and returns whether to repaint. A release counts only after a
        /// second press, when ClickCount is above 1. The end goes to a symbol pin under the mouse
        /// if one accepts it, otherwise to a new interconnection on a wire under the mouse; if
        /// neither works, the wire is cancelled.
        /// </summary>
        public bool MouseUp(MouseEventArgs e)
        {
            bool Redraw = false;
            if (Commons.Action == Actions.Wire)
            {
                if (e.Clicks == 1 && ClickCount > 1 && CreatingWire != null)
                {
                    bool mapped = false;
                    bool mappedToConnection = false;
                    foreach (IShape Shape in Shapes)
                    {
                        if (Shape is CustomSymbol)
                        {
                            CustomSymbol s = Shape as CustomSymbol;
                            if (s.IsMouseOverConnection(e.Location))
                            {
                                s.MouseMove(e);
                                s.Hover();
                                List<RectangleF> ConnList = s.GetAllConnections();
                                int connid = DetermnineConnectionIndex(new PointF(e.X, e.Y), ConnList);
                                if (connid >= 0)
                                {
                                    // Refuses to end on the very pin the wire started from;
                                    // another pin of the same symbol, or any pin of another
                                    // symbol, is accepted.
                                    if (CreatingWire.StartingConnection.ShapeID != s.GetID() ||
                                        (CreatingWire.StartingConnection.ShapeID == s.GetID() &&
                                        CreatingWire.StartingConnection.ShapeConnectionID != connid)
                                        )
                                    {
                                        CreatingWire.EndingConnection = new Connection(s.GetID(), connid);
                                        mapped = true;
                                        ClickCount = 0;
                                        mappedToConnection = true;
                                    }
                                }
                                // A repaint is requested whenever a symbol pin was under the
                                // mouse, even if the end was refused.
                                Redraw = true;
                                break;
                            }
                        }
                    }
                    // Only when no pin took the end does the release try to join an existing wire.
                    if (!mappedToConnection)
                    {
                        foreach (Wire W in Wires)
                        {
                            if (W.IsMouseOver(e.Location))
                            {
                                // Refuses to end on the wire this one branched from, because the
                                // start interconnection then already lists both IDs. Example: wire
                                // "5" started from a junction listing "5" and "3"; releasing over
                                // wire "3" counts 2 and the mapping is refused.
                                if (CreatingWire.StartingConnection.PointIsInterconectedWire)
                                {
                                    Interconnection temp = this.FindInterConectionByInterconnectionID(CreatingWire.StartingConnection.InterconnectedWireId);
                                    int count = 0;
                                    foreach (string s in temp.WireIDs)
                                    {
                                        if (s == CreatingWire.ID || s == W.ID)
                                            count++;
                                    }
                                    if (count == 2)
                                    {
                                        mapped = false;
                                        // Leaving with mapped still false sends the wire to the
                                        // cancel branch below.
                                        break;
                                    }
                                }

                                // A new interconnection at the release point joins the two wires,
                                // and it is also added as a point on the wire under the mouse so
                                // that wire records the junction too.
                                List<string> list = new List<string>();
                                list.Add(CreatingWire.ID);
                                list.Add(W.ID);
                                Interconnection ic = new Interconnection(this.IDCntInterconn.ToString(), list, new PointF(e.X, e.Y));
                                this.Interconnections.Add(ic);
                                this.IDCntInterconn++;


                                W.AddNewPoint(ic);


                                CreatingWire.EndingConnection = new Connection(ic.ID);
                                mapped = true;
                                ClickCount = 0;
                                Redraw = true;
                                break;
                            }
                        }
                    }
                    // Cancels an unmapped wire: it is taken out of Wires together with the
                    // interconnection it started from, and the drawing state is cleared.
                    if (!mapped)
                    {
                        if (ClickCount > 1)
                        {
                            for (int i = 0; i < Wires.Count; i++)
                            {
                                if (CreatingWire.ID == Wires[i].ID)
                                {
                                    if (Wires[i].StartingConnection.PointIsInterconectedWire)
                                    {
                                        Interconnection TempIC = this.FindInterConectionByInterconnectionID(Wires[i].StartingConnection.InterconnectedWireId);
                                        Interconnections.Remove(TempIC);
                                    }
                                    Wires.RemoveAt(i);
                                    break;
                                }
                            }
                            ClickCount = 0;
                            CreatingWire = null;
                        }
                    }
                    if (mapped)
                    {
                        // For a wire branched from an existing one, the starting junction is now
                        // added to that wire, found as the second ID listed in MouseDown. Doing
                        // this only after the end is mapped means a cancelled wire leaves no point
                        // behind on the wire it branched from.
                        Connection conn = CreatingWire.StartingConnection;
                        if (conn.PointIsInterconectedWire)
                        {
                            Interconnection TempIC = FindInterConectionByInterconnectionID(CreatingWire.StartingConnection.InterconnectedWireId);
                            FindWireByID(TempIC.WireIDs[1]).AddNewPoint(TempIC);
                            Redraw = true;
                        }
                        this.CreatingWire = null;
                    }
                }
            }
            else if (Commons.Action == Actions.Move)
            {
                // Move mode only reports whether a drag happened.
                if (movedwire)
                {
                    Redraw = true;
                }
            }
            return Redraw;
        }

        /// <summary>
        /// Returns the index of the first rectangle containing the point, edges included, or -1
        /// when none does. Example: a pin at X 10, Y 20, size 4×4 reaches Right 14 and Bottom 24,
        /// so (14, 22) matches it. The index is stored in Connection as the pin number, and Draw
        /// resolves it again through GetConnectionAt.
        /// </summary>
        private int DetermnineConnectionIndex(PointF MouseLocation, List<RectangleF> ShapeConnList)
        {
            int acc = ShapeConnList.Count;
            int connindex = -1;
            for (int i = 0; i < acc; i++)
            {
                RectangleF conn = ShapeConnList[i];
                if (MouseLocation.X >= conn.X && MouseLocation.X <= conn.Right &&
                    MouseLocation.Y >= conn.Y && MouseLocation.Y <= conn.Bottom)
                {
                    connindex = i;
                    break;
                }
            }
            return connindex;
        }
        #endregion

        #region FuncoesUteis(EncontrarCoisas)
        /// <summary>
        /// Linear search by ID; the first shape with a matching ID is returned cast to
        /// CustomSymbol, so a match of another shape type yields null and the search stops there.
        /// </summary>
        public CustomSymbol FindShapeByID(string ShapeID)
        {
            foreach (IShape Shape in Shapes)
            {
                if (Shape.GetID() == ShapeID)
                    return Shape as CustomSymbol;
            }
            return null;
        }

        /// <summary>
        /// First wire whose ID string matches, or null.
        /// </summary>
        public Wire FindWireByID(string WireID)
        {
            foreach (Wire W in Wires)
            {
                if (W.ID == WireID)
                    return W;
            }
            return null;
        }

        /// <summary>
        /// Same search over a caller's list, used when checking a selection apart from Wires.
        /// </summary>
        public Wire FindWireByID(string WireID, ref List<Wire> SelWires)
        {
            foreach (Wire W in SelWires)
            {
                if (W.ID == WireID)
                    return W;
            }
            return null;
        }

        /// <summary>
        /// First interconnection with the ID, or null, which the cleanup methods treat as a missing
        /// junction.
        /// </summary>
        public Interconnection FindInterConectionByInterconnectionID(string ID)
        {
            foreach (Interconnection I in this.Interconnections)
            {
                if (I.ID == ID)
                    return I;
            }
            return null;
        }

        public Interconnection FindInterConectionByInterconnectionID(string ID, ref List<Interconnection> SelInterconn)
        {
            foreach (Interconnection I in SelInterconn)
            {
                if (I.ID == ID)
                    return I;
            }
            return null;
        }
        /// <summary>
        /// Collects the wires that belong to a set of shapes: first the wires whose symbol
        /// connections all lie on those shapes, then, through _GetWires, wires joined to them by
        /// interconnections whose own ends are covered as well.
        /// </summary>
        public List<Wire> GetWiresbyShapes(ref List<IShape> Shapes)
        {
            List<Wire> selwires = _GetWiresByShapes(ref Shapes);
            _GetWires(ref selwires);
            return selwires;
        }

        /// <summary>
        /// Same trimming as CheckInterconnections, but against the given lists: a wire ID survives
        /// only if it names a wire in SelWires, and interconnections with fewer than two surviving
        /// IDs are removed from SelInterconn. The wire ID lists of the interconnections are edited
        /// in place.
        /// </summary>
        public void CheckInterconnections(ref List<Wire> SelWires, ref List<Interconnection> SelInterconn)
        {
            bool removed = false;
            List<Interconnection> ToRemove = new List<Interconnection>();
            List<string> ToRemove2 = new List<string>();
            foreach (Interconnection IC in SelInterconn)
            {
                ToRemove2.Clear();
                foreach (string s in IC.WireIDs)
                {
                    if (FindWireByID(s, ref SelWires) == null)
                    {
                        ToRemove2.Add(s);
                    }
                }
                foreach (string s in ToRemove2)
                {
                    if (IC.WireIDs.Contains(s))
                        IC.WireIDs.Remove(s);
                }
                if (IC.WireIDs.Count <= 1)
                {
                    ToRemove.Add(IC);
                }
            }
            foreach (Interconnection IC in ToRemove)
            {
                if (SelInterconn.Contains(IC))
                {
                    removed = true;
                    SelInterconn.Remove(IC);
                }
            }
            if (removed)
                CheckInterconnections(ref SelWires,ref SelInterconn);
        }

        /// <summary>
        /// Selection version of the orphan cleanup, working only on the given lists. Shape is fixed
        /// at null, so symbol connections never make a wire bad; only null entries,
        /// interconnections missing from SelInterconn and null endpoints do. Unlike the field
        /// version it does not trim interconnections itself, so CheckInterconnections with the same
        /// lists is a separate step.
        /// </summary>
        public void CheckOrphansConnnections(ref List<Wire> SelWires, ref List<Interconnection> SelInterconn)
        {
            IShape Shape = null;
            bool removed = false;
            List<Wire> ToRemove = new List<Wire>();
            List<Connection> ToClear = new List<Connection>();
            for (int i = 0; i < SelWires.Count; i++)
            {
                Wire W = SelWires[i];
                bool badwire = false;
                ToClear.Clear();
                foreach (Connection C in W.IntermediateConnections)
                {
                    if (C != null)
                    {
                        if (C.PointIsCustomSymbol)
                        {
                            if (Shape != null)
                            {
                                if (C.ShapeID == Shape.GetID())
                                    ToClear.Add(C);
                            }
                        }
                        else if (C.PointIsInterconectedWire)
                        {
                            Interconnection I = FindInterConectionByInterconnectionID(C.InterconnectedWireId, ref SelInterconn);
                            if (I == null)
                                ToClear.Add(C);
                        }
                    }
                    else
                        ToClear.Add(C);
                }
                foreach (Connection C in ToClear)
                {
                    if (W.IntermediateConnections.Contains(C))
                    {
                        W.IntermediateConnections.Remove(C);
                    }
                }
                if (W.StartingConnection != null && W.StartingConnection.PointIsCustomSymbol)
                {
                    if (Shape != null)
                    {
                        if (W.StartingConnection.ShapeID == Shape.GetID())
                            badwire = true;
                    }
                }
                else if (W.StartingConnection != null && W.StartingConnection.PointIsInterconectedWire)
                {
                    if (FindInterConectionByInterconnectionID(W.StartingConnection.InterconnectedWireId, ref SelInterconn) == null)
                        badwire = true;
                }
                if(W.StartingConnection==null)
                    badwire = true;
                // Same front and back salvage as in the field version: fixed points are shed until
                // a symbol or interconnection connection can take over the bad endpoint.
                if (badwire && W.IntermediateConnections.Count >= 1)
                {
                    for (bool loop = true; loop; )
                    {
                        loop = false;
                        if (W.IntermediateConnections.Count > 0)
                        {
                            Connection Con = W.IntermediateConnections[0];
                            if (Con != null)
                            {
                                if (Con.PointIsFixedPoint)
                                {
                                    W.IntermediateConnections.RemoveAt(0);
                                    loop = true;
                                }
                            }
                            else
                            {
                                W.IntermediateConnections.RemoveAt(0);
                                loop = true;
                            }
                        }
                    }
                    if (W.IntermediateConnections.Count > 0)
                    {
                        W.StartingConnection = W.IntermediateConnections[0];
                        W.IntermediateConnections.RemoveAt(0);
                        badwire = false;
                    }
                }
                if (!badwire)
                {
                    if (W.EndingConnection != null && W.EndingConnection.PointIsCustomSymbol)
                    {
                        if (Shape != null)
                        {
                            if (W.EndingConnection.ShapeID == Shape.GetID())
                                badwire = true;
                        }
                    }
                    else if (W.EndingConnection != null && W.EndingConnection.PointIsInterconectedWire)
                    {
                        if (FindInterConectionByInterconnectionID(W.EndingConnection.InterconnectedWireId, ref SelInterconn) == null)
                            badwire = true;
                    }
                    if(W.EndingConnection==null)
                        badwire = true;
                    //Verifica se não era custom symbol removido.
                    if (badwire && W.IntermediateConnections.Count >= 1)
                    {
                        for (bool loop = true; loop; )
                        {
                            loop = false;
                            if (W.IntermediateConnections.Count > 0)
                            {
                                Connection Con = W.IntermediateConnections[W.IntermediateConnections.Count - 1];
                                if (Con != null)
                                {
                                    if (Con.PointIsFixedPoint)
                                    {
                                        W.IntermediateConnections.RemoveAt(W.IntermediateConnections.Count - 1);
                                        loop = true;
                                    }
                                }
                                else
                                {
                                    W.IntermediateConnections.RemoveAt(W.IntermediateConnections.Count - 1);
                                    loop = true;
                                }
                            }
                        }
                        if (W.IntermediateConnections.Count > 0)
                        {
                            W.EndingConnection = W.IntermediateConnections[W.IntermediateConnections.Count - 1];
                            W.IntermediateConnections.RemoveAt(W.IntermediateConnections.Count - 1);
                            badwire = false;
                        }
                    }
                }
                else
                    badwire = true;
                if (badwire || W.StartingConnection == null || W.EndingConnection == null)
                {
                    ToRemove.Add(W);
                }
            }
            foreach (Wire W in ToRemove)
            {
                if (SelWires.Contains(W))
                {
                    removed = true;
                    SelWires.Remove(W);
                }
            }
            // Repeats until a pass removes no wire.
            if (removed)
            {
                CheckOrphansConnnections(ref SelWires, ref SelInterconn);
            }
        }

        /// <summary>
        /// Builds the first selection pass. For each custom symbol in the given list, wires
        /// reported by ContainsShape are taken only if every symbol connection on them, start, end
        /// and intermediate, names a shape in that list. FindShapeByID gives null for an unknown ID
        /// and Contains(null) is false, so such wires are left out. The parameter Shapes hides the
        /// field, while FindShapeByID still searches the field.
        /// </summary>
        private List<Wire> _GetWiresByShapes(ref List<IShape> Shapes)
        {
            List<Wire> selwires = new List<Wire>();
            foreach (IShape Shape in Shapes)
            {
                if (Shape is CustomSymbol)
                {
                    string ID = Shape.GetID();
                    foreach (Wire W in Wires)
                    {
                        if (W.ContainsShape(ID))
                        {
                            // A wire touching two selected symbols is checked and added only once.
                            if (!selwires.Contains(W))
                            {
                                bool badwire = false;
                                Wire wire = W;
                                if (wire.StartingConnection != null && wire.StartingConnection.PointIsCustomSymbol)
                                {
                                    string ShapeID = wire.StartingConnection.ShapeID;
                                    if (!Shapes.Contains(FindShapeByID(ShapeID)))
                                    {
                                        badwire = true;
                                    }
                                }
                                if (wire.EndingConnection != null && wire.EndingConnection.PointIsCustomSymbol)
                                {
                                    string ShapeID = wire.EndingConnection.ShapeID;
                                    if (!Shapes.Contains(FindShapeByID(ShapeID)))
                                    {
                                        badwire = true;
                                    }
                                }
                                if (wire.IntermediateConnections != null)
                                    foreach (Connection C in wire.IntermediateConnections)
                                    {
                                        if (C.PointIsCustomSymbol)
                                        {
                                            string ShapeID = C.ShapeID;
                                            if (!Shapes.Contains(FindShapeByID(ShapeID)))
                                            {
                                                badwire = true;
                                            }
                                        }
                                    }
                                if (!badwire)
                                    selwires.Add(W);
                            }
                        }
                    }
                }
            }
            return selwires;
        }

        /// <summary>
        /// Grows the selection along interconnections. For each selected wire it gathers the
        /// junctions the wire uses, then accepts each wire those junctions list if all its symbol
        /// connections are on SelectedShapes and every other wire on each of its own junctions is
        /// already selected. Accepted wires are appended, and the whole pass runs again while
        /// anything was added. Example: with wire "1" selected and a junction listing "1" and "2",
        /// wire "2" joins when its symbol ends are selected and "1" is its only junction partner.
        /// </summary>
        private void _GetWires(ref List<Wire> selwires)
        {
            bool modified = false;
            // selwires.Count is read on every iteration, so wires appended during this pass are
            // visited in the same pass.
            for (int i = 0; i < selwires.Count; i++)// Todas as Selwires.
            {
                Wire wire = selwires[i];
                // Both lists start empty for each selected wire, so qualifying IDs are gathered
                // per wire.
                List<string> AllWireids = new List<string>();
                List<string> AllInters = new List<string>();
                if (wire.StartingConnection != null && wire.StartingConnection.PointIsInterconectedWire)
                {
                    if (!AllInters.Contains(wire.StartingConnection.InterconnectedWireId))
                        AllInters.Add(wire.StartingConnection.InterconnectedWireId);
                }
                if (wire.EndingConnection != null && wire.EndingConnection.PointIsInterconectedWire)
                {
                    if (!AllInters.Contains(wire.EndingConnection.InterconnectedWireId))
                        AllInters.Add(wire.EndingConnection.InterconnectedWireId);
                }
                foreach (Connection C in wire.IntermediateConnections)
                {
                    if (C.PointIsInterconectedWire)
                    {
                        if (!AllInters.Contains(C.InterconnectedWireId))
                            AllInters.Add(C.InterconnectedWireId);
                    }
                }
                foreach (string inter in AllInters)
                {
                    Interconnection ic = FindInterConectionByInterconnectionID(inter);
                    foreach (string wid in ic.WireIDs)
                    {
                        if (!AllWireids.Contains(wid))
                        {
                            bool badwire = false;
                            Wire W = FindWireByID(wid);
                            if (W.StartingConnection != null && W.StartingConnection.PointIsCustomSymbol)
                            {
                                string ShapeID = W.StartingConnection.ShapeID;
                                if (!SelectedShapes.Contains(FindShapeByID(ShapeID)))
                                {
                                    badwire = true;
                                }
                            }
                            if (!badwire && W.EndingConnection != null && W.EndingConnection.PointIsCustomSymbol)
                            {
                                string ShapeID = W.EndingConnection.ShapeID;
                                if (!SelectedShapes.Contains(FindShapeByID(ShapeID)))
                                {
                                    badwire = true;
                                }
                            }
                            if (!badwire && W.IntermediateConnections != null)
                                foreach (Connection C in W.IntermediateConnections)
                                {
                                    if (C.PointIsCustomSymbol)
                                    {
                                        string ShapeID = C.ShapeID;
                                        if (!SelectedShapes.Contains(FindShapeByID(ShapeID)))
                                        {
                                            badwire = true;
                                            break;
                                        }
                                    }
                                }
                            // A candidate also needs every partner on each of its junctions to be
                            // selected already; one junction leading to an unselected wire keeps
                            // it out.
                            if (!badwire && W.StartingConnection != null && W.StartingConnection.PointIsInterconectedWire)
                            {
                                string interid = W.StartingConnection.InterconnectedWireId;
                                Interconnection localic = FindInterConectionByInterconnectionID(interid);
                                foreach (string s in localic.WireIDs)
                                {
                                    if (s != W.ID)
                                    {
                                        if (!selwires.Contains(FindWireByID(s)))
                                        {
                                            badwire = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!badwire && W.EndingConnection != null && W.EndingConnection.PointIsInterconectedWire)
                            {
                                string interid = W.EndingConnection.InterconnectedWireId;
                                Interconnection localic = FindInterConectionByInterconnectionID(interid);
                                foreach (string s in localic.WireIDs)
                                {
                                    if (s != W.ID)
                                    {
                                        if (!selwires.Contains(FindWireByID(s)))
                                        {
                                            badwire = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!badwire && W.IntermediateConnections != null)
                                foreach (Connection C in W.IntermediateConnections)
                                {
                                    if (C.PointIsInterconectedWire)
                                    {
                                        string interid = C.InterconnectedWireId;
                                        Interconnection localic = FindInterConectionByInterconnectionID(interid);
                                        foreach (string s in localic.WireIDs)
                                        {
                                            if (s != W.ID)
                                            {
                                                if (!selwires.Contains(FindWireByID(s)))
                                                {
                                                    badwire = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (badwire)
                                            break;
                                    }
                                }
                            if (!badwire)
                                AllWireids.Add(wid);
                        }
                    }

                }
                // Adds the wire of each qualified ID that some interconnection lists, without
                // duplicates; modified then triggers another pass.
                foreach (Interconnection ic in Interconnections)
                {
                    foreach (string s in AllWireids)
                    {
                        foreach (string wi in ic.WireIDs)
                        {
                            if (wi == s)
                            {
                                Wire W = FindWireByID(s);
                                if (!selwires.Contains(W))
                                {
                                    selwires.Add(W);
                                    modified = true;
                                }
                            }
                        }
                    }
                }
            }
            if (modified)
            {
                _GetWires(ref selwires);
            }
        }

        /// <summary>
        /// If selectedwires has a wire containg a connection to this interconnection, where both Wires are in the list, the interconnection will be selected.
        /// </summary>
        public List<Interconnection> GetInterconnectionsByWires(ref List<Wire> selwires)
        {
            // An interconnection is taken as soon as any one of its listed wire IDs matches a wire
            // in selwires, and at most once; the selection overload of CheckInterconnections
            // removes those left with fewer than two selected wires.
            List<Interconnection> selinterconn = new List<Interconnection>();
            foreach (Interconnection I in Interconnections)
            {
                foreach (string s in I.WireIDs)
                {
                    foreach (Wire W in selwires)
                    {
                        if (W.ID == s)
                        {
                            if (!selinterconn.Contains(I))
                                selinterconn.Add(I);
                        }
                    }
                }
            }
            return selinterconn;
        }

        /// <summary>
        /// Renames interconnection and wires IDs from a copy/cut/paste enviroment where the IDs are out of date.
        /// Reconectes the wires and interconnections which need to be renamed to reconnect to (also copied) shapes whos IDs have changed.
        /// </summary>
        public void AddAndRenameCopiedWiresAndInterconnections(ref List<string> ShapeOldIDs, ref List<string> ShapeNewIDs, ref List<Wire> CopiedWires, ref List<Interconnection> CopiedInterconnections)
        {
            // Works in a fixed order: rename and add interconnections, point copied wires at the
            // new junction IDs, rename and add wires, point wires at the new shape IDs, then point
            // interconnections at the new wire IDs. Old and new IDs are kept in parallel lists, so
            // entry i of an old list pairs with entry i of its new list; ShapeOldIDs and
            // ShapeNewIDs must be aligned the same way.
            List<string> OldWiresIDs = new List<string>();
            List<string> NewWiresIDs = new List<string>();
            List<string> OldInterconnectionsIDs = new List<string>();
            List<string> NewInterconnectionsIDs = new List<string>();
            foreach (Interconnection I in CopiedInterconnections)
            {
                OldInterconnectionsIDs.Add(I.ID);
                // Picks the first free suffix. Example: copying "4" tries "4 Copy(1)", and if an
                // interconnection already has that ID, "4 Copy(2)". Each renamed copy is added
                // before the next one is checked, so even two copies with the same original ID get
                // distinct names.
                for (int i = 1; i < int.MaxValue; i++)
                {
                    string wireid = I.ID + " Copy(" + i + ")";
                    if (this.FindInterConectionByInterconnectionID(wireid) == null)
                    {
                        I.ID = wireid;
                        NewInterconnectionsIDs.Add(wireid);
                        // Pasted junctions are shifted 100 units right and down from the copied
                        // position.
                        I.InterconnctionPoint = new PointF(I.InterconnctionPoint.X + 100, I.InterconnctionPoint.Y + 100);
                        break;
                    }
                }
                this.Interconnections.Add(I);
            }
            // Each copied wire connection that names a copied interconnection is pointed at its
            // renamed ID; connections to interconnections that were not copied keep the old ID.
            foreach (Wire W in CopiedWires)//Remapeia os Wires para interconexões novas.
            {
                if (W.StartingConnection != null && W.StartingConnection.PointIsInterconectedWire)
                {
                    for (int i = 0; i < OldInterconnectionsIDs.Count; i++)
                    {
                        if (W.StartingConnection.InterconnectedWireId == OldInterconnectionsIDs[i])
                        {
                            W.StartingConnection.InterconnectedWireId = NewInterconnectionsIDs[i];
                        }
                    }
                }
                if (W.EndingConnection != null && W.EndingConnection.PointIsInterconectedWire)
                {
                    for (int i = 0; i < OldInterconnectionsIDs.Count; i++)
                    {
                        if (W.EndingConnection.InterconnectedWireId == OldInterconnectionsIDs[i])
                        {
                            W.EndingConnection.InterconnectedWireId = NewInterconnectionsIDs[i];
                        }
                    }
                }
                if (W.IntermediateConnections != null)
                    foreach (Connection C in W.IntermediateConnections)
                    {
                        if (C.PointIsInterconectedWire)
                        {
                            for (int i = 0; i < OldInterconnectionsIDs.Count; i++)
                            {
                                if (C.InterconnectedWireId == OldInterconnectionsIDs[i])
                                {
                                    C.InterconnectedWireId = NewInterconnectionsIDs[i];
                                }
                            }
                        }
                    }
            }
            // Wires are renamed the same way; FindWireByID already sees copies added earlier in
            // this loop, so the new names stay distinct.
            foreach (Wire W in CopiedWires)
            {
                OldWiresIDs.Add(W.ID);
                for (int i = 1; i < int.MaxValue; i++)
                {
                    string wireid = W.ID + " Copy(" + i + ")";
                    if (this.FindWireByID(wireid) == null)
                    {
                        W.ID = wireid;
                        NewWiresIDs.Add(wireid);
                        break;
                    }
                }
                this.Wires.Add(W);
            }
            // Connections to copied shapes move to the pasted shapes' IDs; symbol connections
            // whose ID is not in ShapeOldIDs keep pointing at the original shape.
            foreach (Wire W in CopiedWires)//Remapeia os Wires para as Shapes novas.
            {
                if (W.StartingConnection != null && W.StartingConnection.PointIsCustomSymbol)
                {
                    for (int i = 0; i < ShapeOldIDs.Count; i++)
                    {
                        if (W.StartingConnection.ShapeID == ShapeOldIDs[i])
                        {
                            W.StartingConnection.ShapeID = ShapeNewIDs[i];
                        }
                    }
                }
                if (W.EndingConnection != null && W.EndingConnection.PointIsCustomSymbol)
                {
                    for (int i = 0; i < ShapeOldIDs.Count; i++)
                    {
                        if (W.EndingConnection.ShapeID == ShapeOldIDs[i])
                        {
                            W.EndingConnection.ShapeID = ShapeNewIDs[i];
                        }
                    }
                }
                if (W.IntermediateConnections != null)
                    foreach (Connection C in W.IntermediateConnections)
                    {
                        if (C.PointIsCustomSymbol)
                        {
                            for (int i = 0; i < ShapeOldIDs.Count; i++)
                            {
                                if (C.ShapeID == ShapeOldIDs[i])
                                {
                                    C.ShapeID = ShapeNewIDs[i];
                                }
                            }
                        }
                    }
            }
            // Interconnections still list the old wire IDs, which are remapped only now, after
            // every copied wire has its new ID.
            foreach (Interconnection I in CopiedInterconnections)//Remapeia as interconexões para as wires novas.
            {
                for (int i = 0; i < I.WireIDs.Count; i++)
                {
                    for (int j = 0; j < OldWiresIDs.Count; j++)
                    {
                        string oldwireid = OldWiresIDs[j];
                        string newwireid = NewWiresIDs[j];
                        if (I.WireIDs[i] == oldwireid)
                        {
                            I.WireIDs[i] = newwireid;
                        }
                    }
                }
            }
            // The usual cleanup then runs over all wires and junctions, dropping wires whose
            // endpoints no longer resolve and junctions left with fewer than two wires.
            CheckOrphansConnnections();
            CheckInterconnections();
        }
        #endregion

        #region Funcoesdeimpressao
        /// <summary>
        /// Paints all wires, then their dots on top: each wire adds rectangles to Points or
        /// MarkedPoints while drawing, black dots are filled after every wire so no later line
        /// covers them, and red marked dots come last. While a wire is in progress, a red line runs
        /// from its start to PreviewFinishPoint.
        /// </summary>
        public void Draw(Graphics g)
        {
            List<RectangleF> Points = new List<RectangleF>();
            List<RectangleF> MarkedPoints = new List<RectangleF>();
            for (int i = 0; i < Wires.Count; i++)
            {
                Wire W = Wires[i];
                if (W != null)
                    W.Draw(g, ref Points, ref MarkedPoints);
            }
            foreach (RectangleF rec in Points)
            {
                g.FillEllipse(Brushes.Black, rec);
            }
            foreach (RectangleF rec in MarkedPoints)
            {
                g.FillEllipse(Brushes.Red, rec);
            }
            if (this.CreatingWire != null)
            {
                // Stays at (0, 0) if the start is null or of none of the three kinds.
                PointF point = new PointF();
                if (CreatingWire.StartingConnection != null)
                {
                    if (CreatingWire.StartingConnection.PointIsCustomSymbol)
                    {
                        CustomSymbol s = this.FindShapeByID(CreatingWire.StartingConnection.ShapeID);
                        RectangleF rec = s.GetConnectionAt(CreatingWire.StartingConnection.ShapeConnectionID);
                        // Centre of the pin rectangle. Example: X 10, Y 20, width 4, height 6
                        // gives (12, 23).
                        point = new PointF((rec.Right + rec.Left) / 2, (rec.Bottom + rec.Top) / 2);
                    }
                    else if (CreatingWire.StartingConnection.PointIsFixedPoint)
                    {
                        point = CreatingWire.StartingConnection.Point;
                    }
                    else if (CreatingWire.StartingConnection.PointIsInterconectedWire)
                    {
                        Interconnection I = this.FindInterConectionByInterconnectionID(CreatingWire.StartingConnection.InterconnectedWireId);
                        point = I.InterconnctionPoint;
                    }
                }
                g.DrawLine(Pens.Red, point, PreviewFinishPoint);
                // A 3×3 dot centred on the start: its corner lies 1.5 units up and left of the
                // point.
                g.FillEllipse(Brushes.Black, new RectangleF(point.X - 1.5f, point.Y - 1.5f, 3, 3));
            }
        }

        /// <summary>
        /// Same drawing as Draw(Graphics), with the marking flags and the wire colour passed on to
        /// each wire; the dots and the preview keep their fixed black and red.
        /// </summary>
        public void Draw(Graphics g, bool markConnection, bool markInterconnection, Color wireColor)
        {
            List<RectangleF> Points = new List<RectangleF>();
            List<RectangleF> MarkedPoints = new List<RectangleF>();
            for (int i = 0; i < Wires.Count; i++)
            {
                Wire W = Wires[i];
                if (W != null)
                    W.Draw(g, ref Points, ref MarkedPoints, markConnection, markInterconnection, wireColor);
            }
            foreach (RectangleF rec in Points)
            {
                g.FillEllipse(Brushes.Black, rec);
            }
            foreach (RectangleF rec in MarkedPoints)
            {
                g.FillEllipse(Brushes.Red, rec);
            }
            if (this.CreatingWire != null)
            {
                PointF point = new PointF();
                if (CreatingWire.StartingConnection != null)
                {
                    if (CreatingWire.StartingConnection.PointIsCustomSymbol)
                    {
                        CustomSymbol s = this.FindShapeByID(CreatingWire.StartingConnection.ShapeID);
                        RectangleF rec = s.GetConnectionAt(CreatingWire.StartingConnection.ShapeConnectionID);
                        point = new PointF((rec.Right + rec.Left) / 2, (rec.Bottom + rec.Top) / 2);
                    }
                    else if (CreatingWire.StartingConnection.PointIsFixedPoint)
                    {
                        point = CreatingWire.StartingConnection.Point;
                    }
                    else if (CreatingWire.StartingConnection.PointIsInterconectedWire)
                    {
                        Interconnection I = this.FindInterConectionByInterconnectionID(CreatingWire.StartingConnection.InterconnectedWireId);
                        point = I.InterconnctionPoint;
                    }
                }
                g.DrawLine(Pens.Red, point, PreviewFinishPoint);
                g.FillEllipse(Brushes.Black, new RectangleF(point.X - 1.5f, point.Y - 1.5f, 3, 3));
            }
        }

        #endregion

        /// <summary>
        /// Size from the origin needed to hold every wire connection rectangle. Each edge is
        /// truncated and then one is added, so a rectangle ending at Right 199.6 needs width 200
        /// and one ending at 200.0 needs 201. With no wires, or only rectangles at negative
        /// coordinates, the result is 0 by 0.
        /// </summary>
        public Size DetectBounds()
        {
            Size size = new Size();
            List<RectangleF> rects = new List<RectangleF>();
            foreach (Wire i in Wires)
            {
                i.GetConnectons(ref rects);
            }
            foreach (RectangleF r in rects)
            {
                if (r.Right > size.Width)
                    size.Width = (int)(r.Right) + 1;
                if (r.Bottom > size.Height)
                    size.Height = (int)(r.Bottom) + 1;
            }
            return size;
        }
    }
}
