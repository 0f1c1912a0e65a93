/*
 * Holds one end of a wire, which attaches to a numbered connection on a shape, a fixed location,
 * or another wire. The constructor chosen sets which of the three flags is true, and the other
 * fields keep their -1 or origin defaults. Serialize writes all seven fields through the
 * formatter, and DeSerialize must read them back in the same order.
 */
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Norrarel {
  public class Connection {
    public PointF Point = new PointF(0, 0);
    public bool PointIsCustomSymbol = false;
    public bool PointIsInterconectedWire = false;
    public bool PointIsFixedPoint = false;
    public string InterconnectedWireId = "-1";
    public string ShapeID = "-1";
    public int ShapeConnectionID = -1;

    /// <summary>
    /// Attaches the end to connection number ShapeConnID on the shape with this ID.
    /// </summary>
    public Connection(string ShapeID, int ShapeConnID) {
      this.ShapeID = ShapeID;
      this.ShapeConnectionID = ShapeConnID;
      PointIsCustomSymbol = true;
      PointIsInterconectedWire = false;
      PointIsFixedPoint = false;
    }

    public Connection(PointF Location) {
      this.Point = Location;
      PointIsCustomSymbol = false;
      PointIsInterconectedWire = false;
      PointIsFixedPoint = true;
    }

    public Connection(string InterconnectedWireID) {
      this.InterconnectedWireId = InterconnectedWireID;
      PointIsInterconectedWire = true;
      PointIsCustomSymbol = false;
      PointIsFixedPoint = false;
    }

    public void Serialize(System.IO.Stream myStream, ref IFormatter formatter) {
      formatter.Serialize(myStream, this.PointIsCustomSymbol);
      formatter.Serialize(myStream, this.PointIsInterconectedWire);
      formatter.Serialize(myStream, this.PointIsFixedPoint);
      formatter.Serialize(myStream, this.InterconnectedWireId);
      formatter.Serialize(myStream, this.Point);
      formatter.Serialize(myStream, this.ShapeID);
      formatter.Serialize(myStream, this.ShapeConnectionID);
    }

    /// <summary>
    /// The order here matches Serialize field for field. A cast throws if the stream holds a
    /// different type at that position.
    /// </summary>
    public void DeSerialize(System.IO.Stream myStream, ref IFormatter formatter) {
      PointIsCustomSymbol = (bool)formatter.Deserialize(myStream);
      PointIsInterconectedWire = (bool)formatter.Deserialize(myStream);
      PointIsFixedPoint = (bool)formatter.Deserialize(myStream);
      InterconnectedWireId = (string)formatter.Deserialize(myStream);
      Point = (PointF)formatter.Deserialize(myStream);
      ShapeID = (string)formatter.Deserialize(myStream);
      ShapeConnectionID = (int)formatter.Deserialize(myStream);
    }
  }
}
