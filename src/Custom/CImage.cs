using System.Drawing;
using System.Drawing.Imaging;

namespace Norrarel
{
    /// <summary>
    /// Bitmap helpers: stretch to a size, and make a colour transparent or the whole image
    /// partly transparent.
    /// </summary>
    public class CImage
    {
        /// <summary>
        /// Replaces bmp with a width x height stretched copy and disposes the old bitmap.
        /// </summary>
        public void Resize(ref Bitmap bmp, int width, int height, int mode)
        {
            Bitmap resized = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(resized))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, new Rectangle(0, 0, width, height));
            }
            bmp.Dispose();
            bmp = resized;
        }

        /// <summary>
        /// Pixels of colour key become fully transparent (Color.Transparent keys nothing), then
        /// every pixel's alpha is scaled to percent.
        /// </summary>
        public void MakeTrasp(ref Bitmap bmp, Color key, int percent)
        {
            Bitmap result = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            int keyRgb = key.ToArgb() & 0xFFFFFF;
            for (int y = 0; y < result.Height; y++)
            {
                for (int x = 0; x < result.Width; x++)
                {
                    Color c = result.GetPixel(x, y);
                    int alpha = (key.A != 0 && (c.ToArgb() & 0xFFFFFF) == keyRgb) ? 0 : c.A * percent / 100;
                    if (alpha != c.A) result.SetPixel(x, y, Color.FromArgb(alpha, c));
                }
            }
            bmp.Dispose();
            bmp = result;
        }
    }
}
