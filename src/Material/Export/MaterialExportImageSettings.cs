/*
 * Public fields hold image export options, defaulting to a 100-by-100 clip at the origin, zoom 1,
 * BMP format, quality 95 and an empty path.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Norrarel.Material.Export
{
    public class MaterialExportImageSettings
    {
        public Rectangle ClipBound = new Rectangle(0, 0, 100, 100);
        public float Zoom = 1.00F;
        public ImageFormat ImageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
        public int JpgQuality = 95;
        public string Path = "";
    }
}
