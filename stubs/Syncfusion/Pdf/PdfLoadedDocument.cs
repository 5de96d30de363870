// Stand-in for Syncfusion.Pdf.Parsing (PdfLoadedDocument, its pages and their text): PdfPig reads the text, words and outline.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syncfusion.Pdf.Interactive;
using UglyToad.PdfPig.DocumentLayoutAnalysis.PageSegmenter;
using UglyToad.PdfPig.Outline;
using PigDocument = UglyToad.PdfPig.PdfDocument;
using PigPage = UglyToad.PdfPig.Content.Page;

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>
    /// A PDF read from a file. The file's bytes are read at once, so the file is not held open.
    /// </summary>
    public class PdfLoadedDocument
    {
        private readonly PigDocument document;

        public PdfLoadedDocument(string path)
        {
            Bytes = File.ReadAllBytes(path);
            document = PigDocument.Open(Bytes);
            Pages = new PdfLoadedPageCollection(document);
        }

        /// <summary>
        /// The file's bytes, from which PdfDocument copies pages.
        /// </summary>
        internal byte[] Bytes { get; }

        public PdfLoadedPageCollection Pages { get; }

        /// <summary>
        /// The top-level outline entries, in their order; empty when the PDF has no outline.
        /// </summary>
        public PdfBookmarkBase Bookmarks
        {
            get
            {
                IEnumerable<BookmarkNode> roots = document.TryGetBookmarks(out Bookmarks bookmarks) ? bookmarks.Roots : Enumerable.Empty<BookmarkNode>();
                return new PdfBookmarkBase(roots.Select(node => new PdfLoadedBookmark(node.Title, node is DocumentBookmarkNode target ? new PdfDestination(target.PageNumber - 1) : null)).ToList());
            }
        }

        public void Close(bool completely)
        {
            document.Dispose();
        }
    }

    public class PdfLoadedPageCollection : IEnumerable<PdfLoadedPage>
    {
        private readonly PigDocument document;

        internal PdfLoadedPageCollection(PigDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return document.NumberOfPages; }
        }

        public IEnumerator<PdfLoadedPage> GetEnumerator()
        {
            for (int number = 1; number <= Count; number++)
            {
                yield return new PdfLoadedPage(document.GetPage(number));
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PdfLoadedPage
    {
        private readonly PigPage page;

        internal PdfLoadedPage(PigPage page)
        {
            this.page = page;
        }

        /// <summary>
        /// The page's text, one line a line, and its lines with their words. Bounds are in points
        /// from the top left corner of the page's media box.
        /// </summary>
        public string ExtractText(out TextLines textLines)
        {
            textLines = new TextLines();
            double top = page.MediaBox.Bounds.Top;
            foreach (var block in DefaultPageSegmenter.Instance.GetBlocks(page.GetWords()))
            {
                foreach (var line in block.TextLines)
                {
                    textLines.Add(new TextLine(line.Words.Select(word => new TextWord(word.Text, TextWord.ToBounds(word.BoundingBox, top))).ToList()));
                }
            }
            return string.Join("\n", textLines.Select(line => line.Text));
        }
    }
}
