/*
 * Holds one junction: its ID, its point and the IDs of the wires meeting there. Serialize and
 * DeSerialize go through a caller-supplied IFormatter in one fixed order (ID, point, wire count,
 * each wire ID), so a change to one must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace Norrarel
{
    public class Interconnection
    {
        public string ID = "-1";
        public List<string> WireIDs = new List<string>();
        public PointF InterconnctionPoint = new PointF(0f,0f);
        public Interconnection(string ID, List<string> WiresIDs, PointF Point)
        {
            this.InterconnctionPoint = new PointF(Point.X, Point.Y);

            this.ID = ID;

            // A null list leaves WireIDs empty; otherwise the IDs are copied into this object's
            // own list.
            if (WiresIDs != null)
                foreach (string ws in WiresIDs) this.WireIDs.Add(ws);
        }
        /*Serializzazione con formatter standard*/
        public void Serialize(Stream myStream, ref System.Runtime.Serialization.IFormatter  formatter)
        {
                formatter.Serialize(myStream, this.ID);
                formatter.Serialize(myStream, this.InterconnctionPoint);
                // The count goes before the strings so DeSerialize knows how many to read: two
                // wires write 2, then two strings.
                formatter.Serialize(myStream, this.WireIDs.Count);
                foreach (string s in this.WireIDs) formatter.Serialize(myStream, s);
        }
        public void DeSerialize(Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
        {
            this.ID = (string)formatter.Deserialize(myStream);
            this.InterconnctionPoint = (PointF)formatter.Deserialize(myStream);
            int wsc = (int)formatter.Deserialize(myStream);
            // Clearing first keeps IDs already in the list from mixing with the ones read.
            this.WireIDs.Clear();
            for (int i = 0; i < wsc; i++) this.WireIDs.Add((string)formatter.Deserialize(myStream));

        }
        public bool AddWireID(string newWireID)
        {
            // Returns false and changes nothing when the ID is already present, so repeated calls
            // never duplicate an entry.
            if (this.WireIDs.Contains(newWireID) == false)
            {
                this.WireIDs.Add(newWireID);
                return true;
            }
            return false;
        }
    }
}
