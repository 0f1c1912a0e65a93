using System.Collections.Generic;
using System.Drawing;

namespace Norrarel.Print.GUISettings
{
    /// <summary>
    /// Page source for printing. Page count and page images depend on the page rectangle passed in.
    /// PageCountRefresh stores a count internally.
    /// </summary>
    public interface CommonPrintInterface
    {
        /// <summary>
        /// Gets the page count for the current document
        /// </summary>
        /// <returns>the page count</returns>
        int GetPageCount(Rectangle PageSize);

        /// <summary>
        /// Get new page count and store internally
        /// </summary>
        void PageCountRefresh();

        /// <summary>
        /// Gets the page offsett where the page is set in the document
        /// </summary>
        /// <returns>The pageoffset for the current page</returns>
        int GetPageOffsett();

        /// <summary>
        /// Get the pages 
        /// </summary>
        List<Bitmap> GetPages(Rectangle PageSize);
    }
}
