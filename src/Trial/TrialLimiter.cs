/*
 * Stamps a semi-transparent text watermark on bitmaps when the TrialManager base reports a trial,
 * and shows a five-second tooltip explaining how to remove it. Outside a trial, or for null input,
 * bitmaps come back untouched. Drawing happens in place on the given bitmap. The list overload
 * shows the tooltip once per bitmap and once more at the end.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.Drawing;
using Norrarel.Trial;

namespace Norrarel.Trial {
    public class TrialLimiter : TrialManager {
        private readonly string TrialMessage = "Generato con Norrarel";
        /// <summary>
        /// Black at alpha 70 of 255, so the image shows through the mark.
        /// </summary>
        private readonly Brush MarkBrush = new System.Drawing.SolidBrush(Color.FromArgb(70, Color.Black));
        private readonly Font MarkFont = new Font("Arial", 12, FontStyle.Regular);

        public TrialLimiter()
            : base() { }

        /// <summary>
        /// Releases the brush and font when the object is finalized.
        /// </summary>
        ~TrialLimiter() {
            if(MarkBrush != null) MarkBrush.Dispose();
            if(MarkFont != null) MarkFont.Dispose();
        }

        public List<Bitmap> SignBitmap(List<Bitmap> bmps) {
            if(!IsTrial) return bmps;
            if(bmps == null) return bmps;

            foreach(Bitmap bmp in bmps) SignBitmap(bmp);
            Commons.ShowToolTip(5000, "Demo", "Per eliminare l'immagine di watermark impressa è necessario acquistare un codice di attivazione.", ToolTipIcon.Info);
            return bmps;
        }

        public Bitmap SignBitmap(Bitmap bmp) {
            if(!IsTrial) return bmp;
            if(bmp == null) return bmp;

            Graphics gr = Graphics.FromImage(bmp);

            int fontSize;
            Font f = null;
            SizeF markSize = Size.Empty;
            // Tries sizes 72, 70 and so on down to 6, keeping the first whose measured width fits
            // the bitmap. If none fits, size 6 is used anyway.
            for(fontSize = 72; fontSize > 4; fontSize -= 2) {
                f = new Font(MarkFont.FontFamily, fontSize);
                markSize = gr.MeasureString(TrialMessage, f);
                if(markSize.Width <= bmp.Width) break;
            }

            // For a bitmap 800 by 600 and a mark 400 by 50, x = (400 - 200) / 2 = 100 and y = 300
            // - 50 = 250, so the text's bottom sits at mid-height.
            Point pn = new Point((int)((bmp.Width / 2f - markSize.Width / 2f) / 2f), (int)(bmp.Height / 2f - markSize.Height));
            gr.DrawString(TrialMessage, f, MarkBrush, pn);
            f.Dispose();
            gr.Dispose();

            Commons.ShowToolTip(5000, "Demo", "Per eliminare l'immagine di watermark impressa è necessario acquistare un codice di attivazione.", ToolTipIcon.Info);
            return bmp;
        }
    }
}
