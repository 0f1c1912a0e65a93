/*
 * Converts between GDI+ bitmaps and BmpMatrix colour matrices by locking the bitmap's pixels as
 * 24-bit RGB and walking them with raw pointers. Each conversion follows the same order: the
 * bitmap is stored in the bitmap field, LockBitmap pins its pixels and computes the padded row
 * length, PixelAt turns coordinates into addresses from that base, and UnlockBitmap releases the
 * lock and clears the pointer. The bitmap field is shared state: Save, Dispose, Bitmap and
 * PixelSize all act on whichever bitmap the last conversion left there.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using Norrarel;

namespace Norrarel
{
    public class BitmapRaster
    {
        private Bitmap bitmap;
        /// <summary>
        /// Byte length of one locked row, padded to a multiple of 4; set by LockBitmap and read by
        /// PixelAt.
        /// </summary>
        private int width;
        private BitmapData bitmapData = null;
        /// <summary>
        /// Address of the first locked row; it is non-null only between LockBitmap and
        /// UnlockBitmap.
        /// </summary>
        private unsafe Byte* pBase = null;
        public BitmapRaster() { }
        public void Save(string filename) { bitmap.Save(filename, ImageFormat.Jpeg); }
        public void Dispose() { if (bitmap != null) bitmap.Dispose(); }
        public Bitmap Bitmap { get { return bitmap; } }
        public Point PixelSize { get { GraphicsUnit unit = GraphicsUnit.Pixel; RectangleF bounds = bitmap.GetBounds(ref unit);return new Point((int)bounds.Width, (int)bounds.Height); } }

        public unsafe BmpMatrix BitmapToMatrix(Bitmap bitmap)
        {
            BmpMatrix ret = new BmpMatrix(bitmap.Width, bitmap.Height);
            this.bitmap = bitmap;
            Point sz = PixelSize;
            LockBitmap();
            for (int y = 0; y < sz.Y; ++y)
            {
                PixelData* pPixel = PixelAt(0, y);
                for (int x = 0; x < sz.X; ++x)
                {
                    ret.set_value(pPixel->red, pPixel->green, pPixel->blue, x, y);
                    pPixel++;
                }
            }
            UnlockBitmap();
            // The caller's bitmap is disposed here, so it cannot be used after this call, and the
            // bitmap field keeps referring to the disposed object.
            bitmap.Dispose();
            return ret;
        }

        public unsafe Bitmap MatrixToBitmap(BmpMatrix matr)
        {
            bitmap = new Bitmap(matr.get_dim_x(), matr.get_dim_y());
            Point sz = PixelSize;
            LockBitmap();
            for (int y = 0; y < sz.Y; ++y)
            {

                PixelData* pPixel = PixelAt(0, y);

                for (int x = 0; x < sz.X; ++x)
                {
                    matr.get_value(out pPixel->red, out pPixel->green, out pPixel->blue, x, y);
                    pPixel++;
                }
            }
            UnlockBitmap();
            // The returned bitmap is still held by this instance, so a later Dispose() on it
            // disposes the returned object too.
            return bitmap;
        }

        public unsafe void LockBitmap()
        {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF bounds = bitmap.GetBounds(ref unit);
            Rectangle rect = new Rectangle((int)bounds.X, (int)bounds.Y, (int)bounds.Width, (int)bounds.Height);
            width = (int)bounds.Width * sizeof(PixelData);
            // GDI+ pads each 24-bit row to a 4-byte boundary; with 3-byte pixels, a 5-pixel row is
            // 15 bytes and is rounded up to 16.
            if (width % 4 != 0) width = 4 * (width / 4 + 1);
            bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            pBase = (Byte*)bitmapData.Scan0.ToPointer();
        }

        public unsafe PixelData* PixelAt(int x, int y)
        {
            // The byte offset is y times the padded row length plus x times the pixel size; the
            // conversions pass x = 0 and then step the pointer along the row.
            return (PixelData*)(pBase + y * width + x * sizeof(PixelData));
        }

        public unsafe void UnlockBitmap()
        {
            bitmap.UnlockBits(bitmapData);
            bitmapData = null;
            pBase = null;
        }
    }
}
