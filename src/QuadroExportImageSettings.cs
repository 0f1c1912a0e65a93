/*
 * Groups image export options with their defaults: clip rectangle, zoom factor, file format, JPEG
 * quality and output path.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Norrarel
{
    public class QuadroExportImageSettings
    {
        public Rectangle ClipBound = new Rectangle(0, 0, 100, 100);
        public float Zoom = 1.0f;
        public ImageFormat ImageFormat = ImageFormat.Bmp;
        public int JpgQuality = 95;
        public string Path = "";
    }
}
