// Stand-in for Syncfusion.Pdf's extracted text lines and words (TextLines, TextLine, TextWord): PdfPig finds the words and lines.
using System.Collections.Generic;
using System.Drawing;
using UglyToad.PdfPig.Core;

namespace Syncfusion.Pdf
{
    public class TextLines : List<TextLine>
    {
    }

    public class TextLine
    {
        internal TextLine(List<TextWord> words)
        {
            WordCollection = words;
        }

        /// <summary>
        /// The line's words joined by single spaces.
        /// </summary>
        public string Text
        {
            get { return string.Join(" ", WordCollection.ConvertAll(word => word.Text)); }
        }

        public List<TextWord> WordCollection { get; }
    }

    public class TextWord
    {
        internal TextWord(string text, RectangleF bounds)
        {
            Text = text;
            Bounds = bounds;
        }

        public string Text { get; }

        public RectangleF Bounds { get; }

        /// <summary>
        /// A PdfPig box (origin bottom left) as a rectangle from the top of the page (origin top left).
        /// </summary>
        internal static RectangleF ToBounds(PdfRectangle box, double pageTop)
        {
            return new RectangleF((float)box.Left, (float)(pageTop - box.Top), (float)box.Width, (float)box.Height);
        }
    }
}
