/*
 * Public-field holder for print options, defaulting to zoom 1.0 and a 100 by 100 clip.
 */
using System.Drawing;

namespace Norrarel {
    public class MaterialPrintSettings {
        public float Zoom = 1.0f;
        public Rectangle ClipBound = new Rectangle(0, 0, 100, 100);
        public bool StretchToFit;
        public int PageOffsett;
    }
}
