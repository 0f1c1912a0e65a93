using System;
using System.Drawing;

namespace Norrarel.Print
{
    /// <summary>
    /// One page ready to print: its bitmap and the page number it is printed with.
    /// </summary>
    public class PrintingPage : IDisposable
    {
        public Bitmap Bitmap;
        public int PageNumber;

        public PrintingPage(Bitmap bitmap, int pageNumber)
        {
            Bitmap = bitmap;
            PageNumber = pageNumber;
        }

        public void Dispose()
        {
            if (Bitmap != null) Bitmap.Dispose();
        }
    }
}
