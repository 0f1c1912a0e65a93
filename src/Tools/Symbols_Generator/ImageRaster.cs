using System.Drawing;
using System.Drawing.Imaging;


namespace Norrarel.Tools.Symbols_Generator
{
    /// <summary>
    /// Converts between bitmaps and true/false grids through raw pointers. LockBitmap sets pBase
    /// and imgwidth and PixelAt reads them, so only one bitmap can be locked at a time.
    /// </summary>
    public class ImageRaster
    {

        private int imgwidth;

        private unsafe byte* pBase = null;


        /// <summary>
        /// Three bytes in blue, green, red order, so sizeof(PixelData) is 3 and x * 3 gives a
        /// pixel's byte offset within a row.
        /// </summary>
        private struct PixelData
        {
            public byte blue;

            public byte green;

            public byte red;


            public void Reset()
            {

                this.blue = 0;

                this.green = 0;

                this.red = 0;

            }
        }


        unsafe public ImageRaster()
        {



        }

        private void InitializeGraphics()
        {



        }

        /// <summary>
        /// The address is the base plus y full rows plus x pixels. For example, with a row width of
        /// 32 bytes, pixel (2, 1) is at 32 + 2 * 3 = 38.
        /// </summary>
        private unsafe PixelData* PixelAt(int x, int y, int width)
        {

            return (PixelData*)(this.pBase + y * width + x * sizeof(PixelData));

        }

        private unsafe BitmapData LockBitmap(Bitmap bmp)
        {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF bmpBounds =  bmp.GetBounds(ref unit);

            // Figure out the number of bytes in a row

            // This is rounded up to be a multiple of 4

            // bytes, since a scan line in an image must always be a multiple of 4 bytes

            // in length.

            Rectangle rect = new Rectangle((int)bmpBounds.X, (int)bmpBounds.Y, (int)bmpBounds.Width, (int)bmpBounds.Height);

            // The row width in bytes is the pixel width times 3. For example, 10 pixels give 30
            // bytes.
            imgwidth =  (int)bmpBounds.Width * sizeof(PixelData);

            if (imgwidth % 4 != 0)
            {

                imgwidth = 4 * (imgwidth / 4 + 1);

            }

            // pBase points into memory that stays valid only until UnlockBits, so every pixel
            // access must happen before UnlockBitmap.
            System.Drawing.Imaging.BitmapData bitmapData = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            this.pBase = (byte*)bitmapData.Scan0.ToPointer();

            return bitmapData;

        }

        private void UnlockBitmap(Bitmap bmp, BitmapData bitmapData)
        {
            bmp.UnlockBits(bitmapData);

        }

        private Point GetPixelSize(Bitmap btm)
        {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF bmpBounds = btm.GetBounds(ref unit);
            return new Point((int)bmpBounds.Width, (int)bmpBounds.Height);
        }

        /****
         * Contratto: Questo metodo prende come input un bitmap (bmp) e lo trasferisce su di una matrice
         * cosi formattata:
         * dove la posizione indica le coordinate dell pixel(x,y) e false o true indica se il pixel è nero.
         */
        unsafe public bool[,] TransferBitmapToMatrix(Bitmap bmp)
        {
            bool[,] matrix;

            Point pixSize = GetPixelSize(bmp);

            BitmapData bitmapData = LockBitmap(bmp);

            // The grid is indexed [x, y], with width as the first dimension and height as the
            // second.
            matrix = new bool[bmp.Width, bmp.Height];


            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    //genera la matrice bool dall'immagine
                    PixelData* pPixel = PixelAt(x, y, this.imgwidth);
                    Color c = System.Drawing.Color.FromArgb(pPixel->red, pPixel->green, pPixel->blue);
                    // Only pure white counts as false. Any other colour, including near-white,
                    // becomes true. Alpha plays no part because the colour is rebuilt from red,
                    // green and blue only.
                    if (c != System.Drawing.Color.FromArgb(255, 255, 255))
                    {
                        matrix[x, y] = true;

                    }
                    else
                    {
                        matrix[x, y] = false;
                    }


                }
            }

            UnlockBitmap(bmp, bitmapData);
            return matrix;
        }



        /****
        * Contratto: Questo metodo prende come input degli booleani e li trasferisce su immagine
        * dove true = nero, false = bianco
       */
        unsafe public Bitmap TransferMatrixToBitmap(bool[,] matrix)
        {
            // The first dimension of the grid gives the bitmap width and the second gives its
            // height.
            Bitmap btmm = new Bitmap(matrix.GetLength(0), matrix.GetLength(1));
            Point pixSize = GetPixelSize(btmm);

            BitmapData bitmapData = LockBitmap(btmm);


            for (int x = 0; x < pixSize.X; x++)
            {

                for (int y = 0; y < pixSize.Y; y++)
                {
                    // True is written as black (0, 0, 0) and false as white (255, 255, 255).
                    if (matrix[x, y] == true)
                    {
                        PixelData* pPixel = PixelAt(x, y, this.imgwidth);
                        pPixel->red = 0;
                        pPixel->green = 0;
                        pPixel->blue = 0;
                    }
                    else
                    {
                        PixelData* pPixel = PixelAt(x, y, this.imgwidth);
                        pPixel->red = 255;
                        pPixel->green = 255;
                        pPixel->blue = 255;
                    }
                }
            }
            UnlockBitmap(btmm, bitmapData);
            return btmm;
        }

    }
}
