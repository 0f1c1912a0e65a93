/*
 * Holds an image as four parallel byte planes (red, green, blue, alpha) indexed [x, y] and changes
 * them in place. Most operations walk every pixel with y outer and x inner. Each one reads the
 * pixel through get_value, computes new channel values in double or int, clamps them to 0..255 and
 * writes them back through set_value. The neighbourhood filters write into a second BmpMatrix
 * instead and copy its interior back afterwards, so every result is computed from unfiltered
 * neighbours. The helpers min, max and mean feed the stretching and mean-shifting operations, and
 * Histogram keeps a cached table that stays as it was until HistogramResetCache is called. None of
 * the image operations write the alpha plane.
 */
using System;

namespace Norrarel
{
    /// <summary>
    /// This class is the main structure for the image conversion
    /// </summary>
    public class BmpMatrix
    {
        /// <summary>
        /// Public holder of the four channel planes that every operation reads and writes. Loop
        /// bounds throughout are taken from Pixel.r alone, so the other planes must keep the same
        /// size as the red one, as they do when all four come from the constructor.
        /// </summary>
        public Pixel_struct Pixel;
        /// <summary>
        /// Width as passed to the constructor. Filters that build a scratch BmpMatrix reuse dim_x
        /// and dim_y, while get_dim_x reports the largest index instead, which is one less than
        /// this value.
        /// </summary>
        public int dim_x;
        public int dim_y;

        /// <summary>
        /// Histogram table indexed [channel value, channel], with column 0 for red, 1 for green and
        /// 2 for blue. It is allocated once and Histogram returns it by reference, so every caller
        /// shares the same array.
        /// </summary>
        private int[,] cachehistogram;
        /// <summary>
        /// Starts false. Only Histogram sets it to true and only HistogramResetCache sets it back
        /// to false. None of the pixel operations clear it, so after any change to the image the
        /// cached counts still describe the earlier pixels until the reset is called.
        /// </summary>
        private bool histogramcached;

        /// <summary>
        /// Allocates all four planes at dim_x by dim_y with every byte zero, so a new matrix is
        /// black with zero alpha. The histogram table is allocated here but is not filled until the
        /// first Histogram call.
        /// </summary>
        public BmpMatrix(int dim_x, int dim_y)
        {
            this.dim_x = dim_x;
            this.dim_y = dim_y;
            Pixel = new Pixel_struct();
            Pixel.r = new byte[dim_x, dim_y];
            Pixel.g = new byte[dim_x, dim_y];
            Pixel.b = new byte[dim_x, dim_y];
            Pixel.alpha = new byte[dim_x, dim_y];
            cachehistogram = new int[256, 3];
        }

        /// <summary>
        /// Sets the pixel values at given coordinates
        /// </summary>
        /// <param name="r">
        /// Color for red.
        /// </param>
        /// <param name="g">
        /// Color for green.
        /// </param>
        /// <param name="b">
        /// Color for blue.
        /// </param>
        /// <param name="x">
        /// X coordinate.
        /// </param>
        /// <param name="y">
        /// Y coordinate.
        /// </param>
        public void set_value(byte r, byte g, byte b, int x, int y)
        {
            // Writes the three colour planes only, so alpha at this position keeps whatever it
            // held. Coordinates outside 0..dim_x-1 or 0..dim_y-1 make the array access throw
            // IndexOutOfRangeException.
            this.Pixel.r[x, y] = r;
            this.Pixel.g[x, y] = g;
            this.Pixel.b[x, y] = b;
        }

        /// <summary>
        /// Gets the pixel value at the given coordinates
        /// </summary>
        /// <param name="r">
        /// Color for red.
        /// </param>
        /// <param name="g">
        /// Color for green.
        /// </param>
        /// <param name="b">
        /// Color for blue.
        /// </param>
        /// <param name="x">
        /// X coordinate.
        /// </param>
        /// <param name="y">
        /// Y coordinate.
        /// </param>
        public void get_value(out byte r, out byte g, out byte b, int x, int y)
        {
            // Copies the colour bytes out without reading alpha. Every filter below reads through
            // this overload and writes through the three-value set_value, which is why alpha
            // passes through all of them unchanged.
            r = this.Pixel.r[x, y];
            g = this.Pixel.g[x, y];
            b = this.Pixel.b[x, y];
        }

        /// <summary>
        /// Sets the pixel values at given coordinates
        /// </summary>
        /// <param name="r">
        /// Color for red.
        /// </param>
        /// <param name="g">
        /// Color for green.
        /// </param>
        /// <param name="b">
        /// Color for blue.
        /// </param>
        /// <param name="alpha">
        /// Alpha parameter.
        /// </param>
        /// <param name="x">
        /// X coordinate.
        /// </param>
        /// <param name="y">
        /// Y coordinate.
        /// </param>
        public void set_value(byte r, byte g, byte b, byte alpha, int x, int y)
        {
            // Only this overload changes alpha, and none of the image operations in this class
            // call it.
            this.Pixel.r[x, y] = r;
            this.Pixel.g[x, y] = g;
            this.Pixel.b[x, y] = b;
            this.Pixel.alpha[x, y] = alpha;
        }

        /// <summary>
        /// Gets the pixel value at the given coordinates
        /// </summary>
        /// <param name="r">
        /// Color for red.
        /// </param>
        /// <param name="g">
        /// Color for green.
        /// </param>
        /// <param name="b">
        /// Color for blue.
        /// </param>
        /// <param name="alpha">
        /// Alpha parameter.
        /// </param>
        /// <param name="x">
        /// X coordinate.
        /// </param>
        /// <param name="y">
        /// Y coordinate.
        /// </param>
        public void get_value(out byte r, out byte g, out byte b, out byte alpha, int x, int y)
        {
            // Same reads as the three-channel overload, plus the alpha byte at the same position.
            r = this.Pixel.r[x, y];
            g = this.Pixel.g[x, y];
            b = this.Pixel.b[x, y];
            alpha = this.Pixel.alpha[x, y];
        }

        /// <summary>
        /// Convert image to inverted negative colors. 
        /// </summary>
        public void invert()
        {
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    byte r, g, b;
                    get_value(out r, out g, out b, x, y);

                    // Subtracting from 255 mirrors each channel, so 0 becomes 255 and 200 becomes
                    // 55. No clamping or rounding is involved, so running invert twice restores
                    // the image exactly.
                    r = (byte)(255 - r);
                    g = (byte)(255 - g);
                    b = (byte)(255 - b);

                    set_value(r, g, b, x, y);
                }
            }
        }

        /// <summary>
        /// Convert image to grayscale. 
        /// </summary>
        public void grayscale()
        {
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double value = 0;
                    byte r, g, b;
                    byte lum = 0;

                    get_value(out r, out g, out b, x, y);
                    // Each pixel becomes the plain mean of its three channels, truncated by the
                    // byte cast. For r, g, b of 10, 11 and 13 the sum is 34, 34 / 3 is 11.33, and
                    // all three channels become 11.
                    value = (double)r + (double)g + b;
                    value /= 3.0;
                    if (value > 255.0) value = 255.0;
                    lum = (byte)value;
                    set_value(lum, lum, lum, x, y);
                }
            }
        }

        /// <summary>
        /// Convert image to grayscale. 
        /// </summary>
        /// <param name="thrr">
        /// Intensity below wich colors are set to 0, 0 means no threshold.
        /// </param>
        /// <param name="thrg">
        /// Intensity below wich colors are set to 0, 0 means no threshold.
        /// </param>
        /// <param name="thrb">
        /// Intensity below wich colors are set to 0, 0 means no threshold.
        /// </param>
        /// <param name="weightr">
        /// Weight of colors in final result indicates dominance, sum should be 100.
        /// </param>
        /// <param name="weightg">
        /// Weight of colors in final result indicates dominance, sum should be 100.
        /// </param>
        /// <param name="weightb">
        /// Weight of colors in final result indicates dominance, sum should be 100.
        /// </param> 
        /// <param name="offr">
        /// offset ammount to apply to red for highlight
        /// </param>
        /// <param name="offg">
        /// offset ammount to apply to green for highlight
        /// </param>
        /// <param name="offb">
        /// offset ammount to apply to blue for highlight
        /// </param>
        public void grayscale(int thrr, int thrg, int thrb, int weightr, int weightg, int weightb, int offr, int offg, int offb)
        {
            weightr *= 1000;
            weightg *= 1000;
            weightb *= 1000;

            // maxweight only rises above zero if at least one weight is positive. When all three
            // are zero or negative, the else branch sets every weight to 1, which makes the
            // divisor 1 and leaves the channel values unscaled by weighting.
            int maxweight = 0;
            if (weightr > maxweight) maxweight = weightr;
            if (weightg > maxweight) maxweight = weightg;
            if (weightb > maxweight) maxweight = weightb;

            if (maxweight > 0)
            {
                // Rescales the weights so the largest becomes 255 and the others keep their ratio
                // to it. With weights 30, 59 and 11 the products are 30000, 59000 and 11000, and
                // the maximum is 59000. After truncation the rescaled weights are 129, 255 and 47.
                weightr = (int)((double)weightr / (double)maxweight * 255);
                weightg = (int)((double)weightg / (double)maxweight * 255);
                weightb = (int)((double)weightb / (double)maxweight * 255);
            }
            else
            {
                weightr = 1;
                weightg = 1;
                weightb = 1;
            }

            // divisor is the integer mean of the rescaled weights, so a channel whose weight
            // equals that mean keeps its value. In the example, (129 + 255 + 47) / 3 = 143, so red
            // is effectively scaled by 129/143 and green by 255/143.
            int divisor = (weightr + weightg + weightb) / 3;

            // Thresholds are clamped to 0..255 so the byte casts below cannot wrap. A threshold of
            // 0 never zeroes a channel, because no byte is below 0.
            if (thrr > 255) thrr = 255;
            if (thrg > 255) thrg = 255;
            if (thrb > 255) thrb = 255;

            if (thrr < 0) thrr = 0;
            if (thrg < 0) thrg = 0;
            if (thrb < 0) thrb = 0;

            // Offsets are clamped to 0..255, so they can only raise a channel and never lower it;
            // a negative offset argument acts as 0.
            if (offr > 255) offr = 255;
            if (offg > 255) offg = 255;
            if (offb > 255) offb = 255;

            if (offr < 0) offr = 0;
            if (offg < 0) offg = 0;
            if (offb < 0) offb = 0;

            byte thresholdr = (byte)thrr;
            byte thresholdg = (byte)thrg;
            byte thresholdb = (byte)thrb;
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double value = 0;
                    byte r, g, b;
                    byte lum = 0;

                    get_value(out r, out g, out b, x, y);

                    // The threshold test runs before weighting, so it compares against the raw
                    // channel value. With thresholdr 50, a red of 49 becomes 0 while a red of 50
                    // is kept.
                    if (r < thresholdr) r = 0;
                    if (g < thresholdg) g = 0;
                    if (b < thresholdb) b = 0;

                    int intr = (int)r;
                    int intg = (int)g;
                    int intb = (int)b;

                    // Integer math multiplies first and then divides, so truncation happens only
                    // once. Red 200 with weight 129 and divisor 143 gives 25800 / 143 = 180. Green
                    // 200 with weight 255 gives 51000 / 143 = 356, which the clamp below brings
                    // down to 255.
                    intr = (intr * weightr / divisor);
                    intg = (intg * weightg / divisor);
                    intb = (intb * weightb / divisor);

                    intr = intr + offr;
                    intg = intg + offg;
                    intb = intb + offb;

                    // Clamping before the byte casts stops values above 255 from wrapping. This is
                    // why 356 in the example becomes 255 rather than 100.
                    if (intr > 255) intr = 255;
                    if (intg > 255) intg = 255;
                    if (intb > 255) intb = 255;

                    r = (byte)intr;
                    g = (byte)intg;
                    b = (byte)intb;

                    // The stored luminance is the plain mean of the weighted, offset channels.
                    // Continuing the example with no offsets, blue 200 weighted 47 gives 9400 /
                    // 143 = 65. The pixel 200, 200, 200 then becomes (180 + 255 + 65) / 3 = 166 in
                    // all three channels.
                    value = (double)r + (double)g + b;
                    value /= 3.0;

                    if (value > 255.0) value = 255.0;

                    lum = (byte)value;

                    set_value(lum, lum, lum, x, y);
                }
            }
        }

        /// <summary>
        /// Adds random noise to the image. 
        /// </summary>
        public void addnoise(int ammount)
        {
            double ammountdiv2 = (double)ammount / 2.0;
            // One Random instance is created per call and shared by all pixels of that call.
            System.Random rand = new Random();

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;

                    byte r, g, b;

                    get_value(out r, out g, out b, x, y);

                    // Each channel gets its own offset of rand.NextDouble() * ammount - ammount /
                    // 2, which lies in [-ammount/2, ammount/2). With ammount 20, a channel of 100
                    // lands anywhere from 90 up to just under 110 before truncation.
                    rd = (double)r + rand.NextDouble() * (double)ammount - ammountdiv2;
                    gd = (double)g + rand.NextDouble() * (double)ammount - ammountdiv2;
                    bd = (double)b + rand.NextDouble() * (double)ammount - ammountdiv2;

                    // Clamping to 0..255 before the casts stops noise near black or white from
                    // wrapping around. A channel of 250 pushed to 258 stays at 255.
                    if (rd > 255) rd = 255;
                    if (gd > 255) gd = 255;
                    if (bd > 255) bd = 255;

                    if (rd < 0) rd = 0;
                    if (gd < 0) gd = 0;
                    if (bd < 0) bd = 0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    set_value(r, g, b, x, y);
                }
            }
        }

        /// <summary>
        /// Changes the image brightness. 
        /// </summary>
        public void Bright(int ammount)
        {
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;

                    byte r, g, b;

                    get_value(out r, out g, out b, x, y);

                    // ammount is added unscaled and may be negative to darken. 250 plus 10 clamps
                    // to 255 and 5 minus 10 clamps to 0, so detail clipped at either end is not
                    // recovered by a later call in the opposite direction.
                    rd = r + ammount;
                    gd = g + ammount;
                    bd = b + ammount;

                    if (rd > 255) rd = 255;
                    if (gd > 255) gd = 255;
                    if (bd > 255) bd = 255;

                    if (rd < 0) rd = 0;
                    if (gd < 0) gd = 0;
                    if (bd < 0) bd = 0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    set_value(r, g, b, x, y);
                }
            }
        }

        /// <summary>
        /// Changes the image contrast. 
        /// </summary>
        public void Contrast(int ammount)
        {
            // ammount is mapped so that 255 means no change. The factor is ammount / 255, so 255
            // gives 1, 510 doubles distances from the pivot, and 0 flattens every channel to 127.
            double contrast = (double)ammount / 255;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;

                    byte r, g, b;

                    get_value(out r, out g, out b, x, y);

                    // The pivot is 127. With factor 2, a channel of 200 becomes 73 * 2 + 127 = 273
                    // and clamps to 255, while a channel of 100 becomes -27 * 2 + 127 = 73.
                    rd = ((double)r - 127) * contrast + 127;
                    gd = ((double)g - 127) * contrast + 127;
                    bd = ((double)b - 127) * contrast + 127;

                    if (rd > 255) rd = 255;
                    if (gd > 255) gd = 255;
                    if (bd > 255) bd = 255;

                    if (rd < 0) rd = 0;
                    if (gd < 0) gd = 0;
                    if (bd < 0) bd = 0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    set_value(r, g, b, x, y);
                }
            }
        }

        /// <summary>
        /// Scales and offsets each color channel. 
        /// </summary>
        public void Color(int weightr, int weightg, int weightb, int offr, int offg, int offb)
        {
            // Each weight is scaled the same way as Contrast's ammount, so 255 keeps that
            // channel's spread around 127. Other values stretch or compress each channel
            // separately.
            double colorr = (double)weightr / 255;
            double colorg = (double)weightg / 255;
            double colorb = (double)weightb / 255;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;

                    byte r, g, b;

                    get_value(out r, out g, out b, x, y);

                    // The offset is added after scaling around the pivot and may be negative. Red
                    // 150 with weightr 510 and offr -20 gives (150 - 127) * 2 + 127 - 20 = 153.
                    rd = ((double)r - 127) * (double)colorr + 127 + offr;
                    gd = ((double)g - 127) * (double)colorg + 127 + offg;
                    bd = ((double)b - 127) * (double)colorb + 127 + offb;

                    if (rd > 255) rd = 255;
                    if (gd > 255) gd = 255;
                    if (bd > 255) bd = 255;

                    if (rd < 0) rd = 0;
                    if (gd < 0) gd = 0;
                    if (bd < 0) bd = 0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    set_value(r, g, b, x, y);
                }
            }
        }

        /// <summary>
        /// Applies a sine curve to the selected channels. 
        /// </summary>
        public void Sin(bool br, bool bg, bool bb)
        {
            // pi holds 2π / 255, so channel values 0..255 span one full sine period.
            double pi = 2 * 3.141592653589793 / 255;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;

                    byte r, g, b;

                    get_value(out r, out g, out b, x, y);
                    rd = r;
                    gd = g;
                    bd = b;

                    // Only flagged channels are remapped; the others keep the copy made just
                    // above. The sine is positive below about 127.5 and negative above, so the
                    // upper half clamps to 0. A value of 64 gives nearly 1.0, and the result
                    // truncates to 254.
                    if (br) rd = Math.Sin(r * pi) * 255;
                    if (bg) gd = Math.Sin(g * pi) * 255;
                    if (bb) bd = Math.Sin(b * pi) * 255;

                    if (rd > 255) rd = 255;
                    if (gd > 255) gd = 255;
                    if (bd > 255) bd = 255;

                    if (rd < 0) rd = 0;
                    if (gd < 0) gd = 0;
                    if (bd < 0) bd = 0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void Cos(bool br, bool bg, bool bb)
        {
            // Same scale as in Sin, so one full cosine period spans 0..255.
            double pi = 2 * 3.141592653589793 / 255;
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;
                    byte r, g, b;
                    get_value(out r, out g, out b, x, y);
                    rd = r;
                    gd = g;
                    bd = b;
                    // The cosine is 1 at both ends of the range, so values near 0 and near 255 map
                    // to the top of the output. Values from about 64 to about 191 give a negative
                    // cosine and clamp to 0.
                    if (br) rd = Math.Cos(r * pi) * 255;
                    if (bg) gd = Math.Cos(g * pi) * 255;
                    if (bb) bd = Math.Cos(b * pi) * 255;
                    if (rd > 255) rd = 255;
                    if (gd > 255) gd = 255;
                    if (bd > 255) bd = 255;
                    if (rd < 0) rd = 0;
                    if (gd < 0) gd = 0;
                    if (bd < 0) bd = 0;
                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void Log(bool br, bool bg, bool bb)
        {
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;
                    byte r, g, b;
                    get_value(out r, out g, out b, x, y);
                    rd = r;
                    gd = g;
                    bd = b;
                    // Natural log times 46 fits 1..255 into 0..254. ln 255 is about 5.54, and
                    // times 46 that gives about 254.9, truncated to 254; a value of 1 gives 0. For
                    // 0, Math.Log returns negative infinity, which the lower clamp turns into 0.
                    if (br) rd = Math.Log((double)r) * 46.0;
                    if (bg) gd = Math.Log((double)g) * 46.0;
                    if (bb) bd = Math.Log((double)b) * 46.0;
                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;
                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;
                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void Pow(bool br, bool bg, bool bb)
        {
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;
                    byte r, g, b;
                    get_value(out r, out g, out b, x, y);
                    rd = r;
                    gd = g;
                    bd = b;
                    // Squares the normalised value and rescales it, darkening mid tones while the
                    // ends stay put. 128 becomes 16384 / 255 = 64.25, stored as 64, while 255
                    // stays 255 and 0 stays 0.
                    if (br) rd = (double)r * (double)r / 255.0;
                    if (bg) gd = (double)g * (double)g / 255.0;
                    if (bb) bd = (double)b * (double)b / 255.0;
                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;
                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;
                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void Rad(bool br, bool bg, bool bb)
        {
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;
                    byte r, g, b;
                    get_value(out r, out g, out b, x, y);
                    rd = r;
                    gd = g;
                    bd = b;
                    // The bump to 1 happens after rd, gd and bd were copied, so it only matters
                    // for flagged channels. A flagged 0 reaches the square root as 1 and becomes
                    // 15, while an unflagged 0 stays 0.
                    if (r == 0) r++;
                    if (g == 0) g++;
                    if (b == 0) b++;
                    // Square root times 15 lifts dark values strongly: 4 becomes 30 and 100
                    // becomes 150. 255 gives about 239.5, stored as 239, so this mapping never
                    // reaches full white.
                    if (br) rd = Math.Sqrt((double)r) * 15.0;
                    if (bg) gd = Math.Sqrt((double)g) * 15.0;
                    if (bb) bd = Math.Sqrt((double)b) * 15.0;
                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;
                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;
                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void Tan(bool br, bool bg, bool bb)
        {
            double pi = 2 * 3.141592653589793 / 255;
            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd;
                    double gd;
                    double bd;
                    byte r, g, b;
                    get_value(out r, out g, out b, x, y);
                    rd = r;
                    gd = g;
                    bd = b;
                    // Tangent on the same 2π / 255 scale, times 100. It grows without bound near
                    // values 63.75 and 191.25, where results clamp to 255, and its negative
                    // stretches clamp to 0. A value of 20 gives about 0.537 times 100, stored as
                    // 53.
                    if (br) rd = Math.Tan(r * pi) * 100;
                    if (bg) gd = Math.Tan(g * pi) * 100;
                    if (bb) bd = Math.Tan(b * pi) * 100;
                    if (rd > 255) rd = 255;
                    if (gd > 255) gd = 255;
                    if (bd > 255) bd = 255;
                    if (rd < 0) rd = 0;
                    if (gd < 0) gd = 0;
                    if (bd < 0) bd = 0;
                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void HistogramResetCache()
        {
            // Call this after changing pixels so the next Histogram call recounts instead of
            // returning the old table.
            this.histogramcached = false;
        }

        /// <summary>
        /// Computes the per-channel histogram, cached until reset. 
        /// </summary>
        public int[,] Histogram()
        {
            // When the flag is set, the same array is returned without reading any pixel, so it
            // reflects the image as it was at the last recount.
            if (!histogramcached)
            {
                // Zeroing is needed because the table is reused between recounts; without it,
                // counts would pile up across calls.
                for (int y = 0; y <= cachehistogram.GetUpperBound(1); y++)
                {
                    for (int x = 0; x <= cachehistogram.GetUpperBound(0); x++)
                    {
                        cachehistogram[x, y] = 0;
                        cachehistogram[x, y] = 0;
                        cachehistogram[x, y] = 0;
                    }
                }

                for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
                {
                    for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                    {
                        byte r, g, b;

                        get_value(out r, out g, out b, x, y);

                        // Each channel byte indexes a row directly. A pixel 10, 20, 30 adds one to
                        // [10, 0], [20, 1] and [30, 2], so each column sums to the pixel count.
                        cachehistogram[r, 0]++;
                        cachehistogram[g, 1]++;
                        cachehistogram[b, 2]++;
                    }
                }

                this.histogramcached = true;
            }
            // The field itself is returned, so a caller that edits the array also edits the cached
            // counts.
            return cachehistogram;
        }

        public byte[] max()
        {
            // Starts at 0, so any pixel can only raise it, and an image with no pixels yields 0,
            // 0, 0. Each channel's maximum is found on its own, so the three values may come from
            // different pixels.
            byte[] maxval = { 0, 0, 0 };

            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    get_value(out r, out g, out b, x, y);
                    if (r > maxval[0]) maxval[0] = r;
                    if (g > maxval[1]) maxval[1] = g;
                    if (b > maxval[2]) maxval[2] = b;
                }
            }
            return maxval;
        }

        public byte[] min()
        {
            // Mirror of max. Starting at 255 means an image with no pixels yields 255, 255, 255,
            // and each channel's minimum is found on its own.
            byte[] minval = { 255, 255, 255 };

            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    get_value(out r, out g, out b, x, y);

                    if (r < minval[0]) minval[0] = r;
                    if (g < minval[1]) minval[1] = g;
                    if (b < minval[2]) minval[2] = b;
                }
            }
            return minval;
        }

        public byte[] mean()
        {
            byte[] mean = { 0, 0, 0 };
            int pc = 0;
            byte r, g, b;
            // Running mean: after each pixel the mean moves by (value - mean) / count, which gives
            // sum / count without keeping a large sum. Values 10, 20, 40 give 10, then 15, then 15
            // + 25/3 = 23.33.
            double meanr = 0, meang = 0, meanb = 0;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    pc++;

                    get_value(out r, out g, out b, x, y);

                    meanr = meanr + ((double)r - meanr) / (double)pc;
                    meang = meang + ((double)g - meang) / (double)pc;
                    meanb = meanb + ((double)b - meanb) / (double)pc;
                }
            }
            // The byte casts truncate, so 23.33 is returned as 23. With no pixels the loops never
            // run and 0, 0, 0 is returned.
            mean[0] = (byte)meanr;
            mean[1] = (byte)meang;
            mean[2] = (byte)meanb;
            return mean;
        }


        public void ContrastStrech()
        {
            // min and max are two full passes over the image before the remap pass. Each channel
            // is stretched separately, so the balance between channels may change.
            byte[] minval = min();
            byte[] maxval = max();
            byte[] diff = { 0, 0, 0 };

            // A channel's max is never below its min, so these byte subtractions cannot wrap.
            diff[0] = (byte)(maxval[0] - minval[0]);
            diff[1] = (byte)(maxval[1] - minval[1]);
            diff[2] = (byte)(maxval[2] - minval[2]);

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    byte r, g, b;

                    get_value(out r, out g, out b, x, y);

                    // Maps min to 0 and max to 255 linearly. With min 50 and max 200, diff is 150,
                    // and a channel of 125 becomes 75 * 255 / 150 = 127.5, stored as 127. When
                    // diff is 0 every pixel holds min in that channel, so assigning min leaves it
                    // unchanged.
                    if (diff[0] > 0) r = (byte)(((double)(r - minval[0]) * 255.0) / diff[0]);
                    else r = minval[0];
                    if (diff[1] > 0) g = (byte)(((double)(g - minval[1]) * 255.0) / diff[1]);
                    else g = minval[1];
                    if (diff[2] > 0) b = (byte)(((double)(b - minval[2]) * 255.0) / diff[2]);
                    else b = minval[2];

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void LevelBrightGaussian(int from, int to, int value)
        {
            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    get_value(out r, out g, out b, x, y);

                    int rt, gt, bt;
                    double c;

                    // Lightness is the plain channel mean, so the boost depends on lightness
                    // rather than colour, and all three channels of a pixel receive the same
                    // amount c.
                    double l = ((double)r + (double)g + (double)b) / 3.0;

                    // from and to define a bell curve centred on their integer midpoint, with a
                    // width of to - mean. With from 100, to 200 and value 40, mean is 150 and stdw
                    // is 50. Lightness 150 gets 40 added, lightness 200 gets exp(-0.5) * 40 =
                    // 24.26, truncated to 24, and lightness 50 gets exp(-2) * 40 = 5.4, truncated
                    // to 5.
                    int mean = (to + from) / 2;
                    int stdw = to - mean;

                    double a = ((l - mean) * (l - mean) * -1) / (2.0 * stdw * stdw);

                    c = Math.Exp(a) * value;

                    // A negative value darkens instead. The cast truncates toward zero, and the
                    // sums are clamped to 0..255 below before they are stored.
                    rt = r + (int)c;
                    gt = g + (int)c;
                    bt = b + (int)c;

                    if (rt > 255) rt = 255;
                    if (gt > 255) gt = 255;
                    if (bt > 255) bt = 255;

                    if (rt < 0) rt = 0;
                    if (gt < 0) gt = 0;
                    if (bt < 0) bt = 0;

                    r = (byte)rt;
                    g = (byte)gt;
                    b = (byte)bt;

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void ContrastStrechColorMean()
        {
            byte[] minval = min();
            byte[] maxval = max();
            byte[] diff = { 0, 0, 0 };

            diff[0] = (byte)(maxval[0] - minval[0]);
            diff[1] = (byte)(maxval[1] - minval[1]);
            diff[2] = (byte)(maxval[2] - minval[2]);

            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    get_value(out r, out g, out b, x, y);

                    byte rt, gt, bt;
                    int ir, ig, ib;
                    double dr, dg, db;

                    // Each channel is first stretched exactly as in ContrastStrech, giving the
                    // target values rt, gt and bt.
                    if (diff[0] > 0) dr = (double)(((double)(r - minval[0]) * 255.0) / diff[0]);
                    else dr = minval[0];
                    if (diff[1] > 0) dg = (double)(((double)(g - minval[1]) * 255.0) / diff[1]);
                    else dg = minval[1];
                    if (diff[2] > 0) db = (double)(((double)(b - minval[2]) * 255.0) / diff[2]);
                    else db = minval[2];

                    if (dr > 255) dr = 255;
                    if (dg > 255) dg = 255;
                    if (db > 255) db = 255;

                    if (dr < 0) dr = 0;
                    if (dg < 0) dg = 0;
                    if (db < 0) db = 0;

                    rt = (byte)dr;
                    gt = (byte)dg;
                    bt = (byte)db;

                    double dif;

                    // The targets are not stored directly. Instead, the mean of the three changes
                    // is added equally to the original channels, which keeps the differences
                    // between channels. Pixel 100, 110, 120 with min 50 and max 200 in every
                    // channel gives targets 85, 102 and 119, changes -15, -8 and -1, a mean of -8,
                    // and a result of 92, 102, 112.
                    dif = (double)((double)rt - (double)r +
                        (double)gt - (double)g +
                        (double)bt - (double)b);

                    dif = dif / 3;

                    // The int cast truncates toward zero, so a mean change of -8.67 would be
                    // applied as -8.
                    ir = r + (int)dif;
                    ig = g + (int)dif;
                    ib = b + (int)dif;

                    if (ir > 255) ir = 255;
                    if (ig > 255) ig = 255;
                    if (ib > 255) ib = 255;

                    if (ir < 0) ir = 0;
                    if (ig < 0) ig = 0;
                    if (ib < 0) ib = 0;

                    r = (byte)ir;
                    g = (byte)ig;
                    b = (byte)ib;

                    set_value(r, g, b, x, y);
                }
            }

        }

        public void ContrastStrechColorMax()
        {
            byte[] minval = min();
            byte[] maxval = max();
            byte[] diff = { 0, 0, 0 };

            diff[0] = (byte)(maxval[0] - minval[0]);
            diff[1] = (byte)(maxval[1] - minval[1]);
            diff[2] = (byte)(maxval[2] - minval[2]);

            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    get_value(out r, out g, out b, x, y);

                    byte rt, gt, bt;
                    int ir, ig, ib;
                    double dr, dg, db;

                    if (diff[0] > 0) dr = (double)(((double)(r - minval[0]) * 255.0) / diff[0]);
                    else dr = minval[0];
                    if (diff[1] > 0) dg = (double)(((double)(g - minval[1]) * 255.0) / diff[1]);
                    else dg = minval[1];
                    if (diff[2] > 0) db = (double)(((double)(b - minval[2]) * 255.0) / diff[2]);
                    else db = minval[2];

                    if (dr > 255) dr = 255;
                    if (dg > 255) dg = 255;
                    if (db > 255) db = 255;

                    if (dr < 0) dr = 0;
                    if (dg < 0) dg = 0;
                    if (db < 0) db = 0;

                    rt = (byte)dr;
                    gt = (byte)dg;
                    bt = (byte)db;

                    double bigger;
                    double rd = (double)rt - (double)r;
                    double gd = (double)gt - (double)g;
                    double bd = (double)bt - (double)b;

                    // bigger starts at 0, so only positive changes count and a pixel is never
                    // darkened; in the ColorMean example every change is negative and the pixel
                    // stays 100, 110, 120. Otherwise the largest rise among the three channels is
                    // added to all of them.
                    bigger = 0;

                    if (rd > bigger) bigger = rd;
                    if (gd > bigger) bigger = gd;
                    if (bd > bigger) bigger = bd;

                    ir = r + (int)bigger;
                    ig = g + (int)bigger;
                    ib = b + (int)bigger;

                    if (ir > 255) ir = 255;
                    if (ig > 255) ig = 255;
                    if (ib > 255) ib = 255;

                    if (ir < 0) ir = 0;
                    if (ig < 0) ig = 0;
                    if (ib < 0) ib = 0;

                    r = (byte)ir;
                    g = (byte)ig;
                    b = (byte)ib;

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void Eqalize()
        {
            byte[] minval = min();
            byte[] maxval = max();
            byte[] diff = { 0, 0, 0 };

            diff[0] = (byte)(maxval[0] - minval[0]);
            diff[1] = (byte)(maxval[1] - minval[1]);
            diff[2] = (byte)(maxval[2] - minval[2]);

            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    get_value(out r, out g, out b, x, y);
                    // Same linear stretch as ContrastStrech but in integer arithmetic, so the
                    // division truncates directly: 75 * 255 / 150 = 127. With diff 0 the channel
                    // is left as read.
                    if (diff[0] > 0) r = (byte)(((r - minval[0])) * 255 / diff[0]);
                    if (diff[1] > 0) g = (byte)(((g - minval[1])) * 255 / diff[1]);
                    if (diff[2] > 0) b = (byte)(((b - minval[2])) * 255 / diff[2]);

                    set_value(r, g, b, x, y);
                }
            }

        }

        public void MeanRemove()
        {
            // These are the per-channel means from mean(), truncated to bytes.
            byte[] maxval = mean();
            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    int ir, ig, ib;

                    get_value(out r, out g, out b, x, y);
                    // Subtracting the mean shifts each channel down, and everything at or below
                    // the mean is clipped to 0. No upper clamp is needed, because a byte minus a
                    // non-negative byte cannot exceed 255.
                    ir = r - maxval[0];
                    ig = g - maxval[1];
                    ib = b - maxval[2];

                    if (ir < 0) ir = 0;
                    if (ig < 0) ig = 0;
                    if (ib < 0) ib = 0;

                    r = (byte)ir;
                    g = (byte)ig;
                    b = (byte)ib;

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void MeanAdjust()
        {
            byte[] maxval = mean();
            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    get_value(out r, out g, out b, x, y);
                    int ir, ig, ib;
                    // Shifts each channel so its mean moves to 127: a red mean of 100 adds 27 to
                    // every red value. Each channel moves by its own amount, so the balance
                    // between channels changes as well as the brightness.
                    ir = r + 127 - maxval[0];
                    ig = g + 127 - maxval[1];
                    ib = b + 127 - maxval[2];

                    if (ir > 255) ir = 255;
                    if (ig > 255) ig = 255;
                    if (ib > 255) ib = 255;
                    if (ir < 0) ir = 0;
                    if (ig < 0) ig = 0;
                    if (ib < 0) ib = 0;

                    r = (byte)ir;
                    g = (byte)ig;
                    b = (byte)ib;

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void MeanAdjustBalanced()
        {
            byte[] maxval = mean();
            byte r, g, b;

            // Unlike MeanAdjust, one shared shift is used, based on the integer mean of the three
            // channel means, so the balance between channels stays. Means 90, 120 and 150 give
            // mlum 120, and 7 is added to every channel.
            int mlum = (maxval[0] + maxval[1] + maxval[2]) / 3;

            int meanr, meang, meanb;
            meanr = meang = meanb = mlum;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {

                    get_value(out r, out g, out b, x, y);
                    int ir, ig, ib;
                    ir = r + 127 - meanr;
                    ig = g + 127 - meang;
                    ib = b + 127 - meanb;

                    if (ir > 255) ir = 255;
                    if (ig > 255) ig = 255;
                    if (ib > 255) ib = 255;
                    if (ir < 0) ir = 0;
                    if (ig < 0) ig = 0;
                    if (ib < 0) ib = 0;

                    r = (byte)ir;
                    g = (byte)ig;
                    b = (byte)ib;

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void MoreOmogeneity()
        {
            // Results go into a separate matrix, so each pixel is smoothed from its original
            // neighbours rather than from ones already changed earlier in the same pass.
            BmpMatrix filtered = new BmpMatrix(this.dim_x, this.dim_y);
            byte r, g, b;

            // Starting at 1 and stopping one before the upper bound keeps all eight neighbours in
            // range. The outer one-pixel border is never written and keeps its values.
            for (int y = 1; y <= this.Pixel.r.GetUpperBound(1) - 1; y++)
            {
                for (int x = 1; x <= this.Pixel.r.GetUpperBound(0) - 1; x++)
                {
                    get_value(out r, out g, out b, x, y);
                    double rd;
                    double gd;
                    double bd;

                    // Edge neighbours weigh 1 and corner neighbours 0.55, and the centre pixel is
                    // left out. The weights sum to 6.2 but the divisor is 6, so a flat area of 200
                    // becomes 1240 / 6 = 206.67, stored as 206.
                    rd = (double)this.Pixel.r[x - 1, y] +
                        (double)this.Pixel.r[x, y - 1] +
                        (double)this.Pixel.r[x + 1, y] +
                        (double)this.Pixel.r[x, y + 1] +
                        (double)0.55 * this.Pixel.r[x - 1, y - 1] +
                        (double)0.55 * this.Pixel.r[x + 1, y - 1] +
                        (double)0.55 * this.Pixel.r[x + 1, y + 1] +
                        (double)0.55 * this.Pixel.r[x - 1, y + 1];

                    rd = rd / 6.0;

                    gd = (double)this.Pixel.g[x - 1, y] +
                        (double)this.Pixel.g[x, y - 1] +
                        (double)this.Pixel.g[x + 1, y] +
                        (double)this.Pixel.g[x, y + 1] +
                        (double)0.55 * this.Pixel.g[x - 1, y - 1] +
                        (double)0.55 * this.Pixel.g[x + 1, y - 1] +
                        (double)0.55 * this.Pixel.g[x + 1, y + 1] +
                        (double)0.55 * this.Pixel.g[x - 1, y + 1];

                    gd = gd / 6.0;

                    bd = (double)this.Pixel.b[x - 1, y] +
                        (double)this.Pixel.b[x, y - 1] +
                        (double)this.Pixel.b[x + 1, y] +
                        (double)this.Pixel.b[x, y + 1] +
                        (double)0.55 * this.Pixel.b[x - 1, y - 1] +
                        (double)0.55 * this.Pixel.b[x + 1, y - 1] +
                        (double)0.55 * this.Pixel.b[x + 1, y + 1] +
                        (double)0.55 * this.Pixel.b[x - 1, y + 1];

                    bd = bd / 6.0;

                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;

                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    filtered.set_value(r, g, b, x, y);
                }
            }
            // Copies only the interior back, so the scratch matrix's zero border is never read.
            for (int y = 1; y <= this.Pixel.r.GetUpperBound(1) - 1; y++)
            {
                for (int x = 1; x <= this.Pixel.r.GetUpperBound(0) - 1; x++)
                {
                    filtered.get_value(out r, out g, out b, x, y);
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void PseudoDerivate()
        {
            // Defaults to threshold 0 and scale 10.
            PseudoDerivate(0, 10);
        }

        public void PseudoDerivate(int thresh)
        {
            PseudoDerivate(thresh, 10);
        }

        public void PseudoDerivate(int thresh, int coeff)
        {
            // Scratch matrix so edge values are computed from original neighbours; as in
            // MoreOmogeneity, only the interior is filled and copied back.
            BmpMatrix filtered = new BmpMatrix(this.dim_x, this.dim_y);
            byte r, g, b;

            for (int y = 1; y <= this.Pixel.r.GetUpperBound(1) - 1; y++)
            {
                for (int x = 1; x <= this.Pixel.r.GetUpperBound(0) - 1; x++)
                {
                    get_value(out r, out g, out b, x, y);
                    double rd;
                    double gd;
                    double bd;

                    // Corner weights here are 0.5, so the weights sum to exactly 6 and the
                    // division gives a true weighted neighbour mean. In a flat region that mean
                    // equals the centre value.
                    rd = (double)this.Pixel.r[x - 1, y] +
                        (double)this.Pixel.r[x, y - 1] +
                        (double)this.Pixel.r[x + 1, y] +
                        (double)this.Pixel.r[x, y + 1] +
                        (double)0.5 * this.Pixel.r[x - 1, y - 1] +
                        (double)0.5 * this.Pixel.r[x + 1, y - 1] +
                        (double)0.5 * this.Pixel.r[x + 1, y + 1] +
                        (double)0.5 * this.Pixel.r[x - 1, y + 1];

                    rd = rd / 6.0;

                    gd = (double)this.Pixel.g[x - 1, y] +
                        (double)this.Pixel.g[x, y - 1] +
                        (double)this.Pixel.g[x + 1, y] +
                        (double)this.Pixel.g[x, y + 1] +
                        (double)0.5 * this.Pixel.g[x - 1, y - 1] +
                        (double)0.5 * this.Pixel.g[x + 1, y - 1] +
                        (double)0.5 * this.Pixel.g[x + 1, y + 1] +
                        (double)0.5 * this.Pixel.g[x - 1, y + 1];

                    gd = gd / 6.0;

                    bd = (double)this.Pixel.b[x - 1, y] +
                        (double)this.Pixel.b[x, y - 1] +
                        (double)this.Pixel.b[x + 1, y] +
                        (double)this.Pixel.b[x, y + 1] +
                        (double)0.5 * this.Pixel.b[x - 1, y - 1] +
                        (double)0.5 * this.Pixel.b[x + 1, y - 1] +
                        (double)0.5 * this.Pixel.b[x + 1, y + 1] +
                        (double)0.5 * this.Pixel.b[x - 1, y + 1];

                    bd = bd / 6.0;

                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;

                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;

                    // Edge strength is the distance from the centre pixel to that mean, multiplied
                    // by coeff. A centre of 120 among neighbours of 100 gives |120 - 100| * 10 =
                    // 200. A flat region gives 0, so uniform areas turn black and edges light up.
                    rd = Math.Abs((int)r - rd) * coeff;
                    gd = Math.Abs((int)g - gd) * coeff;
                    bd = Math.Abs((int)b - bd) * coeff;

                    // The threshold applies to each channel after scaling. With thresh 50 and
                    // coeff 10, a raw difference of 4 (scaled to 40) is dropped, while 5 (scaled
                    // to 50) is kept.
                    if (rd < thresh) rd = 0;
                    if (gd < thresh) gd = 0;
                    if (bd < thresh) bd = 0;

                    // Clamped again, because scaling by coeff easily pushes values past 255.
                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;

                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    filtered.set_value(r, g, b, x, y);
                }
            }
            for (int y = 1; y <= this.Pixel.r.GetUpperBound(1) - 1; y++)
            {
                for (int x = 1; x <= this.Pixel.r.GetUpperBound(0) - 1; x++)
                {
                    filtered.get_value(out r, out g, out b, x, y);
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void PseudoDerivateColorAvg()
        {
            // Same defaults as PseudoDerivate: threshold 0 and scale 10.
            PseudoDerivateColorAvg(0, 10);
        }

        public void PseudoDerivateColorAvg(int thresh)
        {
            PseudoDerivateColorAvg(thresh, 10);
        }

        public void PseudoDerivateColorAvg(int thresh, int coeff)
        {
            BmpMatrix filtered = new BmpMatrix(this.dim_x, this.dim_y);
            byte r, g, b;

            for (int y = 1; y <= this.Pixel.r.GetUpperBound(1) - 1; y++)
            {
                for (int x = 1; x <= this.Pixel.r.GetUpperBound(0) - 1; x++)
                {
                    get_value(out r, out g, out b, x, y);
                    double rd;
                    double gd;
                    double bd;

                    rd = (double)this.Pixel.r[x - 1, y] +
                        (double)this.Pixel.r[x, y - 1] +
                        (double)this.Pixel.r[x + 1, y] +
                        (double)this.Pixel.r[x, y + 1] +
                        (double)0.5 * this.Pixel.r[x - 1, y - 1] +
                        (double)0.5 * this.Pixel.r[x + 1, y - 1] +
                        (double)0.5 * this.Pixel.r[x + 1, y + 1] +
                        (double)0.5 * this.Pixel.r[x - 1, y + 1];

                    rd = rd / 6.0;

                    gd = (double)this.Pixel.g[x - 1, y] +
                        (double)this.Pixel.g[x, y - 1] +
                        (double)this.Pixel.g[x + 1, y] +
                        (double)this.Pixel.g[x, y + 1] +
                        (double)0.5 * this.Pixel.g[x - 1, y - 1] +
                        (double)0.5 * this.Pixel.g[x + 1, y - 1] +
                        (double)0.5 * this.Pixel.g[x + 1, y + 1] +
                        (double)0.5 * this.Pixel.g[x - 1, y + 1];

                    gd = gd / 6.0;

                    bd = (double)this.Pixel.b[x - 1, y] +
                        (double)this.Pixel.b[x, y - 1] +
                        (double)this.Pixel.b[x + 1, y] +
                        (double)this.Pixel.b[x, y + 1] +
                        (double)0.5 * this.Pixel.b[x - 1, y - 1] +
                        (double)0.5 * this.Pixel.b[x + 1, y - 1] +
                        (double)0.5 * this.Pixel.b[x + 1, y + 1] +
                        (double)0.5 * this.Pixel.b[x - 1, y + 1];

                    bd = bd / 6.0;

                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;

                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;

                    rd = Math.Abs((int)r - rd) * coeff;
                    gd = Math.Abs((int)g - gd) * coeff;
                    bd = Math.Abs((int)b - bd) * coeff;

                    // Unlike PseudoDerivate, the threshold tests the mean of the three scaled
                    // differences and zeroes all channels together, so a pixel is kept or dropped
                    // as a whole. Scaled differences of 90, 30 and 0 average 40, so with thresh 50
                    // the whole pixel turns black even though red alone passed.
                    double avg = (rd + gd + bd) / 3.0;

                    if (avg < thresh)
                    {
                        rd = gd = bd = 0;
                    }

                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;

                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    filtered.set_value(r, g, b, x, y);
                }
            }
            for (int y = 1; y <= this.Pixel.r.GetUpperBound(1) - 1; y++)
            {
                for (int x = 1; x <= this.Pixel.r.GetUpperBound(0) - 1; x++)
                {
                    filtered.get_value(out r, out g, out b, x, y);
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void Convolution(FilterMatrix3_3 conv)
        {
            BmpMatrix filtered = new BmpMatrix(this.dim_x, this.dim_y);
            byte r, g, b;

            // As in the other neighbourhood filters, only the interior is computed and the
            // one-pixel border keeps its values.
            for (int y = 1; y <= this.Pixel.r.GetUpperBound(1) - 1; y++)
            {
                for (int x = 1; x <= this.Pixel.r.GetUpperBound(0) - 1; x++)
                {
                    get_value(out r, out g, out b, x, y);
                    double rd;
                    double gd;
                    double bd;

                    // conv is indexed [column, row] relative to the pixel. conv[0, 1] weighs the
                    // left neighbour, conv[1, 0] the one above, conv[1, 1] the centre and conv[2,
                    // 2] the lower right, so the first index runs along x.
                    rd = (double)conv.conv[0, 1] * (double)this.Pixel.r[x - 1, y] +
                        (double)conv.conv[1, 0] * (double)this.Pixel.r[x, y - 1] +
                        (double)conv.conv[2, 1] * (double)this.Pixel.r[x + 1, y] +
                        (double)conv.conv[1, 2] * (double)this.Pixel.r[x, y + 1] +
                        (double)conv.conv[0, 0] * (double)this.Pixel.r[x - 1, y - 1] +
                        (double)conv.conv[2, 0] * (double)this.Pixel.r[x + 1, y - 1] +
                        (double)conv.conv[2, 2] * (double)this.Pixel.r[x + 1, y + 1] +
                        (double)conv.conv[0, 2] * (double)this.Pixel.r[x - 1, y + 1] +
                        (double)conv.conv[1, 1] * (double)this.Pixel.r[x, y];

                    // The weighted sum is divided by getsum() plus getoffset() and multiplied by
                    // getmult() before clamping. If these give 9, 0 and 1 for a kernel of all
                    // ones, nine pixels of 90 sum to 810 and the result is 90, the plain 3 by 3
                    // mean.
                    rd = rd / (conv.getsum() + conv.getoffset()) * conv.getmult();

                    gd = (double)conv.conv[0, 1] * (double)this.Pixel.g[x - 1, y] +
                        (double)conv.conv[1, 0] * (double)this.Pixel.g[x, y - 1] +
                        (double)conv.conv[2, 1] * (double)this.Pixel.g[x + 1, y] +
                        (double)conv.conv[1, 2] * (double)this.Pixel.g[x, y + 1] +
                        (double)conv.conv[0, 0] * (double)this.Pixel.g[x - 1, y - 1] +
                        (double)conv.conv[2, 0] * (double)this.Pixel.g[x + 1, y - 1] +
                        (double)conv.conv[2, 2] * (double)this.Pixel.g[x + 1, y + 1] +
                        (double)conv.conv[0, 2] * (double)this.Pixel.g[x - 1, y + 1] +
                        (double)conv.conv[1, 1] * (double)this.Pixel.g[x, y];

                    gd = gd / (conv.getsum() + conv.getoffset()) * conv.getmult();

                    bd = (double)conv.conv[0, 1] * (double)this.Pixel.b[x - 1, y] +
                        (double)conv.conv[1, 0] * (double)this.Pixel.b[x, y - 1] +
                        (double)conv.conv[2, 1] * (double)this.Pixel.b[x + 1, y] +
                        (double)conv.conv[1, 2] * (double)this.Pixel.b[x, y + 1] +
                        (double)conv.conv[0, 0] * (double)this.Pixel.b[x - 1, y - 1] +
                        (double)conv.conv[2, 0] * (double)this.Pixel.b[x + 1, y - 1] +
                        (double)conv.conv[2, 2] * (double)this.Pixel.b[x + 1, y + 1] +
                        (double)conv.conv[0, 2] * (double)this.Pixel.b[x - 1, y + 1] +
                        (double)conv.conv[1, 1] * (double)this.Pixel.b[x, y];

                    bd = bd / (conv.getsum() + conv.getoffset()) * conv.getmult();

                    if (rd > 255.0) rd = 255.0;
                    if (gd > 255.0) gd = 255.0;
                    if (bd > 255.0) bd = 255.0;

                    if (rd < 0.0) rd = 0.0;
                    if (gd < 0.0) gd = 0.0;
                    if (bd < 0.0) bd = 0.0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    filtered.set_value(r, g, b, x, y);
                }
            }
            // Copies the filtered interior back only after every value was computed from the
            // unfiltered image.
            for (int y = 1; y <= this.Pixel.r.GetUpperBound(1) - 1; y++)
            {
                for (int x = 1; x <= this.Pixel.r.GetUpperBound(0) - 1; x++)
                {
                    filtered.get_value(out r, out g, out b, x, y);
                    set_value(r, g, b, x, y);
                }
            }
        }

        public void setgamma(double gamma)
        {
            // Applies the same gamma to all three channels.
            this.setgamma(gamma, gamma, gamma);
        }

        public void setgamma(double gammar, double gammag, double gammab)
        {
            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    int intr, intg, intb;

                    get_value(out r, out g, out b, x, y);

                    // Each channel is normalised to 0..1, raised to 1 / gamma and scaled back.
                    // Gamma 2 lifts mid tones: 64 gives (64/255)^0.5 = 0.501, times 255 is 127.75,
                    // stored as 127. Gamma below 1 darkens, and 0 stays 0 for any positive gamma.
                    intr = (int)((Math.Pow((double)r / 255, 1 / gammar)) * 255);
                    intg = (int)((Math.Pow((double)g / 255, 1 / gammag)) * 255);
                    intb = (int)((Math.Pow((double)b / 255, 1 / gammab)) * 255);

                    if (intr > 255) intr = 255;
                    if (intg > 255) intg = 255;
                    if (intb > 255) intb = 255;

                    if (intr < 0) intr = 0;
                    if (intg < 0) intg = 0;
                    if (intb < 0) intb = 0;

                    r = (byte)intr;
                    g = (byte)intg;
                    b = (byte)intb;

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void seths(double h, double s, double bb)
        {
            byte r, g, b;

            for (int y = 0; y <= this.Pixel.r.GetUpperBound(1); y++)
            {
                for (int x = 0; x <= this.Pixel.r.GetUpperBound(0); x++)
                {
                    double rd, gd, bd;

                    get_value(out r, out g, out b, x, y);

                    // Converts through CColor, adjusts the three components and converts back. h,
                    // s and bb are offsets added to the converted values, not absolute settings.
                    double[] HSB = CColor.ToHSB(r, g, b);

                    // Hue wraps by one unit in either direction, once: hue 0.8 shifted by 0.3
                    // gives 1.1, which becomes 0.1. A single add or subtract only brings the hue
                    // back into 0..1 when the result is within one unit of that range.
                    HSB[0] += h;
                    if (HSB[0] < 0) HSB[0] += 1;
                    if (HSB[0] > 1) HSB[0] -= 1;

                    // Saturation and brightness are clamped to 0..1 rather than wrapped, so a
                    // saturation offset of -1 always gives 0.
                    HSB[1] += s;
                    if (HSB[1] < 0) HSB[1] = 0;
                    if (HSB[1] > 1) HSB[1] = 1;

                    HSB[2] += bb;
                    if (HSB[2] < 0) HSB[2] = 0;
                    if (HSB[2] > 1) HSB[2] = 1;

                    double[] RGB = CColor.ToRGB(HSB[0], HSB[1], HSB[2]);

                    rd = RGB[0];
                    gd = RGB[1];
                    bd = RGB[2];

                    // The converted channels are clamped before the casts, so results outside
                    // 0..255 cannot wrap.
                    if (rd > 255) rd = 255;
                    if (gd > 255) gd = 255;
                    if (bd > 255) bd = 255;

                    if (rd < 0) rd = 0;
                    if (gd < 0) gd = 0;
                    if (bd < 0) bd = 0;

                    r = (byte)rd;
                    g = (byte)gd;
                    b = (byte)bd;

                    set_value(r, g, b, x, y);
                }
            }
        }

        public void pixellate(int p)
        {
            // A block size of 0 returns at once, before p is used as a divisor below.
            if (p == 0) return;

            // Block counts come from the upper bounds, divided by p, plus one. A width of 10 with
            // p 4 gives 9 / 4 = 2, plus 1, so three blocks start at x 0, 4 and 8.
            int blocksX = this.Pixel.r.GetUpperBound(0) / p;
            int blocksY = this.Pixel.r.GetUpperBound(1) / p;

            blocksX++;
            blocksY++;

            for (int y = 0; y < blocksY * p; y = y + p)
            {
                for (int x = 0; x < blocksX * p; x = x + p)
                {
                    double r, g, b;

                    byte rr, gg, bb;

                    double div;


                    r = g = b = div = 0;

                    // The first pass sums every pixel of the block that passes the bounds test and
                    // counts it in div. Partial blocks at the edges therefore average only the
                    // pixels actually read.
                    for (int y2 = y; y2 < y + p; y2++)
                    {
                        for (int x2 = x; x2 < x + p; x2++)
                        {
                            if (y2 < Pixel.r.GetUpperBound(1) &&
                                x2 < Pixel.r.GetUpperBound(0))
                            {
                                div++;

                                get_value(out rr, out gg, out bb, x2, y2);
                                r += rr;
                                g += gg;
                                b += bb;
                            }
                        }
                    }
                    r = r / div;
                    g = g / div;
                    b = b / div;

                    if (r > 255.0) r = 255.0;
                    if (g > 255.0) g = 255.0;
                    if (b > 255.0) b = 255.0;
                    rr = (byte)r;
                    gg = (byte)g;
                    bb = (byte)b;

                    // The second pass writes the block average back to the same pixels that were
                    // summed, so each block becomes one flat colour.
                    for (int y2 = y; y2 < y + p; y2++)
                    {
                        for (int x2 = x; x2 < x + p; x2++)
                        {
                            if (y2 < Pixel.r.GetUpperBound(1) &&
                                x2 < Pixel.r.GetUpperBound(0))
                            {
                                set_value(rr, gg, bb, x2, y2);

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns a per-channel coefficient array sized dim_x by dim_y by 3. The sum is four
        /// nested loops over the image, so the cost grows with the square of the pixel count.
        /// </summary>
        public double[,,] DCT()
        {
            double[,,] outmatrix = new double[this.dim_x, this.dim_y, 3];

            // The outer loops pick a coefficient position (u, v); the inner loops revisit every
            // pixel to build the three channel sums for that position.
            for (int v = 0; v < this.Pixel.r.GetLength(1); v++)
            {
                for (int u = 0; u < this.Pixel.r.GetLength(0); u++)
                {
                    double rd = 0, gd = 0, bd = 0;
                    double cu, cv;
                    for (int x = 0; x < this.Pixel.r.GetLength(0); x++)
                    {
                        for (int y = 0; y < this.Pixel.r.GetLength(1); y++)
                        {
                            byte r, g, b;
                            get_value(out r, out g, out b, x, y);
                            double rr = r, rg = g, rb = b;
                            // Each pixel is weighted by two cosines, one along x with frequency u
                            // and one along y with frequency v. At u = v = 0 both cosines are 1,
                            // so the sum is just the channel total.
                            rd += rr * Math.Cos((2 * x + 1) * u * System.Math.PI / (2 * Pixel.r.GetLength(0))) * Math.Cos((2 * y + 1) * v * System.Math.PI / (2 * Pixel.r.GetLength(1)));
                            gd += rg * Math.Cos((2 * x + 1) * u * System.Math.PI / (2 * Pixel.r.GetLength(0))) * Math.Cos((2 * y + 1) * v * System.Math.PI / (2 * Pixel.r.GetLength(1)));
                            bd += rb * Math.Cos((2 * x + 1) * u * System.Math.PI / (2 * Pixel.r.GetLength(0))) * Math.Cos((2 * y + 1) * v * System.Math.PI / (2 * Pixel.r.GetLength(1)));
                        }
                    }
                    cu = cv = 1;
                    // The u = 0 and v = 0 terms are scaled by 1 / sqrt(2) each. A uniform 9 by 9
                    // image of 90 sums to 7290, and 7290 * 2/9 * 1/2 puts 810 in coefficient (0,
                    // 0), while every other coefficient comes out near 0.
                    if (u == 0) cu = 1 / Math.Sqrt(2.0);
                    if (v == 0) cv = 1 / Math.Sqrt(2.0);

                    // The scale 2 / sqrt(Nx * Ny) uses the sizes. For a 9 by
                    // 9 image Nx = Ny = 9, so the factor is 2 / 9.
                    rd = 2 / Math.Sqrt((double)this.Pixel.r.GetLength(0) * (double)Pixel.r.GetLength(1)) * rd * cu * cv;
                    gd = 2 / Math.Sqrt((double)this.Pixel.r.GetLength(0) * (double)Pixel.r.GetLength(1)) * gd * cu * cv;
                    bd = 2 / Math.Sqrt((double)this.Pixel.r.GetLength(0) * (double)Pixel.r.GetLength(1)) * bd * cu * cv;

                    // Results are neither clamped nor rounded and can be negative; the third index
                    // selects red 0, green 1 and blue 2.
                    outmatrix[u, v, 0] = rd;
                    outmatrix[u, v, 1] = gd;
                    outmatrix[u, v, 2] = bd;

                }
            }
            return outmatrix;
        }
        public int get_dim_x()
        {
            // Returns the highest valid x index, dim_x - 1, not the width, so a loop written as x
            // <= get_dim_x() covers every column.
            return this.Pixel.r.GetUpperBound(0);
        }

        public int get_dim_y()
        {
            // Returns the highest valid y index, dim_y - 1, matching the upper bound the filters
            // loop to.
            return this.Pixel.r.GetUpperBound(1);
        }

        /// <summary>
        /// Holds references to the four planes, so copying the struct copies the references, and
        /// both copies address the same pixel data.
        /// </summary>
        public struct Pixel_struct
        {
            public byte[,] r;
            public byte[,] g;
            public byte[,] b;
            public byte[,] alpha;
        }
    }


}
