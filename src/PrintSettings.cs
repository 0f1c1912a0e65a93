/*
 * Plain holders for print and image-export options with their defaults: a 100×100 clip area at the
 * origin, zoom 1, grid off and black wires. ExportImageSettings adds an output format (BMP by
 * default), a JPEG quality of 95 and a target path.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
namespace Norrarel
{
	public class PrintSettings
	{
		public Rectangle ClipBound = new Rectangle(0, 0, 100, 100);
		public float Zoom = 1f;
		public bool GridEnable = false;
		public bool RecalcImageEnabled = false;
		public bool MarkConnections = true;
		public bool MarkInterconnections = true;
		public Color WireColor = Color.Black;
		public bool StretchToFit = false;
		public int PageOffsett = 0;
	}
	public class ExportImageSettings
	{
		public Rectangle ClipBound = new Rectangle(0, 0, 100, 100);
		public float Zoom = 1f;
		public bool GridEnable = false;
		public bool RecalcImageEnabled = false;
		public ImageFormat ImageFormat = ImageFormat.Bmp;
		public int JpgQuality = 95;
		public string Path = "";
		public bool MarkConnections = true;
		public bool MarkInterconnections = true;
		public Color WireColor = Color.Black;
	}
}
