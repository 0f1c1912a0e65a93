/*
 * Holds the settings for placing and altering a background image: size, position, rotation or
 * flip, black-and-white thresholds and weights, a transparent color, opacity and edge detection.
 * Callers set the public fields directly. Serialize writes the fields one by one through the given
 * formatter, and DeSerialize reads them back in the same order, so the two methods must always
 * change together. The nested struct writes its six integers in the middle of that sequence.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Norrarel
{
    public class BackImageTransformProperties
    {
        /// <summary>
        /// Default size is 50 by 50 until a caller or DeSerialize replaces it.
        /// </summary>
        public Size ImageSize = new Size(50, 50);
        public Point Position = new Point(0,0);

        public Boolean Enabled = true;

        public RotateFlipType Rotation = RotateFlipType.RotateNoneFlipNone;

        /// <summary>
        /// Six integers: a threshold and a weight for each of the red, green and blue channels. The
        /// struct writes and reads its own fields in a fixed order, the three thresholds first and
        /// then the three weights.
        /// </summary>
        public struct BWsettings
        {
            public Int32 TreshR;
            public Int32 TreshG;
            public Int32 TreshB;
            public Int32 WeightR;
            public Int32 WeightG;
            public Int32 WeightB;
            public void Serialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
            {
                formatter.Serialize(myStream, TreshR);
                formatter.Serialize(myStream, TreshG);
                formatter.Serialize(myStream, TreshB);
                formatter.Serialize(myStream, WeightR);
                formatter.Serialize(myStream, WeightG);
                formatter.Serialize(myStream, WeightB);
            }
            /// <summary>
            /// Each value is cast to Int32, so the stream must hold six integers in the order
            /// Serialize wrote them. Any other type at that position raises an
            /// InvalidCastException.
            /// </summary>
            public void DeSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
            {
                TreshR = (Int32)formatter.Deserialize(myStream);
                TreshG = (Int32)formatter.Deserialize(myStream);
                TreshB = (Int32)formatter.Deserialize(myStream);
                WeightR = (Int32)formatter.Deserialize(myStream);
                WeightG = (Int32)formatter.Deserialize(myStream);
                WeightB = (Int32)formatter.Deserialize(myStream);
            }
        }
        /// <summary>
        /// This is a struct field, so calling BWSettings.DeSerialize on it updates the stored value
        /// in place. Copying it to a local first and deserializing into the copy would leave this
        /// field unchanged.
        /// </summary>
        public BWsettings BWSettings = new BWsettings();
        public Boolean BWEnabled = false;

        public Boolean TransparentColorEnabled = false;
        public Color TransparentColor = Color.White;

        /// <summary>
        /// Defaults to 100. No range check is made here or on deserialization.
        /// </summary>
        public Int32 Opacity = 100;
        public Boolean EdgeDetection = false;

        //-----------------------------------
        public void Serialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
        {
            // Write order is Enabled, ImageSize, Rotation, the six BW integers, BWEnabled,
            // TransparentColorEnabled, TransparentColor, Opacity, EdgeDetection and then Position.
            // Position is declared second but written last.
            formatter.Serialize(myStream, Enabled);
            formatter.Serialize(myStream, ImageSize);
            formatter.Serialize(myStream, Rotation);
            BWSettings.Serialize(myStream,ref formatter);
            formatter.Serialize(myStream, BWEnabled);
            formatter.Serialize(myStream, TransparentColorEnabled);
            formatter.Serialize(myStream, TransparentColor);
            formatter.Serialize(myStream, Opacity);
            formatter.Serialize(myStream, EdgeDetection);
            formatter.Serialize(myStream, Position);
        }

        //------------------------
        public void DeSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter)
        {
            // Reads in exactly the write order. A stream with a different order or count fails on
            // a cast, because each value is cast to the type expected at that position.
            Enabled = (Boolean)formatter.Deserialize(myStream);
            ImageSize = (Size)formatter.Deserialize(myStream);
            Rotation = (RotateFlipType)formatter.Deserialize(myStream);
            BWSettings.DeSerialize(myStream, ref formatter);
            BWEnabled = (Boolean)formatter.Deserialize(myStream);
            TransparentColorEnabled = (Boolean)formatter.Deserialize(myStream);
            TransparentColor = (Color)formatter.Deserialize(myStream);
            Opacity = (Int32)formatter.Deserialize(myStream);
            EdgeDetection = (Boolean)formatter.Deserialize(myStream);
            Position = (Point)formatter.Deserialize(myStream);
        }
        //------------------------
    }
}
