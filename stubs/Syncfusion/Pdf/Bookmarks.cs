// Stand-in for Syncfusion.Pdf.Interactive's loaded bookmarks (PdfBookmarkBase, PdfLoadedBookmark, PdfDestination): PdfPig reads the outline, PdfLoadedDocument fills them.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Pdf.Interactive
{
    public class PdfBookmarkBase : IEnumerable<PdfLoadedBookmark>
    {
        private readonly List<PdfLoadedBookmark> bookmarks;

        internal PdfBookmarkBase(List<PdfLoadedBookmark> bookmarks)
        {
            this.bookmarks = bookmarks;
        }

        public IEnumerator<PdfLoadedBookmark> GetEnumerator()
        {
            return bookmarks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PdfLoadedBookmark
    {
        internal PdfLoadedBookmark(string title, PdfDestination destination)
        {
            Title = title;
            Destination = destination;
        }

        public string Title { get; }

        /// <summary>
        /// The page that the bookmark opens; null when it opens no page of this document.
        /// </summary>
        public PdfDestination Destination { get; }
    }

    public class PdfDestination
    {
        internal PdfDestination(int pageIndex)
        {
            PageIndex = pageIndex;
        }

        /// <summary>
        /// The page's index, 0-based.
        /// </summary>
        public int PageIndex { get; }
    }
}
