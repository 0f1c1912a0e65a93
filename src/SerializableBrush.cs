/*
 * Stores a brush in a stream as a tag string followed by its settings, and rebuilds a brush from
 * the same sequence. Serialize and DeSerialize must write and read the fields in exactly the same
 * order through the same formatter, because the reader relies on position alone. The caller
 * supplies the gradient angle, and it is written as given rather than read from the brush.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;

namespace Norrarel
{
 /// <summary>
 /// Writes and reads solid and linear gradient brushes to and from a stream.
 /// </summary>
 public static class SerializableBrush
 {
  /// <summary>
  /// Writes the brush type and its settings to the stream
  /// </summary>
  public static void Serialize(ref Brush brush, int Angle, Stream myStream, ref IFormatter formatter)
  {
   // A null brush writes nothing, not even a tag.
   if (brush == null)
    return;

   if (brush as SolidBrush != null)
   {
    SolidBrush brush0 = brush as SolidBrush;
    formatter.Serialize(myStream, "Solid Brush");
    formatter.Serialize(myStream, brush0.Color);
   }
   else if (brush as LinearGradientBrush != null)
   {
    LinearGradientBrush brush0 = brush as LinearGradientBrush;
    formatter.Serialize(myStream, "Gradient Brush");
    formatter.Serialize(myStream, Angle);
    formatter.Serialize(myStream, brush0.GammaCorrection);
    // The count goes before the colors so the reader can size its array; a two-color brush writes
    // 2, then two Color values.
    formatter.Serialize(myStream, brush0.LinearColors.Length);
    foreach (Color label in brush0.LinearColors)
    {
     formatter.Serialize(myStream, label);
    }
    formatter.Serialize(myStream, brush0.WrapMode);
    formatter.Serialize(myStream, brush0.Rectangle);
   }
  }

  public static void DeSerialize(ref Brush brush, Stream myStream, ref IFormatter formatter)
  {
   // The previous brush is released before its reference is replaced.
   if (brush != null)
    brush.Dispose();

   string brushType = (string)formatter.Deserialize(myStream);

   if (brushType == "Solid Brush")
   {
    Color color = (Color)formatter.Deserialize(myStream);
    brush = new SolidBrush(color);
   }
   else if (brushType == "Gradient Brush")
   {
    int Angle = (int)formatter.Deserialize(myStream);
    bool gammaCorrection = (bool)formatter.Deserialize(myStream);
    int count = (int)formatter.Deserialize(myStream);
    Color[] colors = new Color[count];
    for (int i = 0; i < count; i++)
    {
     Color label = (Color)formatter.Deserialize(myStream);
     colors[i] = label;
    }
    WrapMode wrapMode = (WrapMode)formatter.Deserialize(myStream);
    RectangleF rectangle = (RectangleF)formatter.Deserialize(myStream);
    // The two constructor colors are overwritten by LinearColors below, so only the rectangle and
    // angle matter here.
    brush = new LinearGradientBrush(new RectangleF(rectangle.Location, new SizeF(rectangle.Width, rectangle.Height)), Color.Black, Color.Wheat, Angle);
    (brush as LinearGradientBrush).GammaCorrection = gammaCorrection;
    (brush as LinearGradientBrush).LinearColors = colors;
    (brush as LinearGradientBrush).WrapMode = wrapMode;
   }
  }
 }
}
