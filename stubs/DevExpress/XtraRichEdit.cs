// Stand-in for DevExpress.XtraRichEdit (RichEditDocumentServer, its Document API) and DevExpress.XtraPrinting.PdfExportOptions: iTextSharp.LGPLv2.Core writes the PDF.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraPrinting
{
    public class PdfExportOptions
    {
    }
}

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// A document held in memory that is exported as a PDF.
    /// </summary>
    public class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; } = new Document();

        /// <summary>
        /// Writes the paragraphs on pages of the section's paper size and orientation with one-inch margins,
        /// each aligned as set and in its font size; fonts that are not among the PDF's standard fonts become Helvetica.
        /// The stream is left open.
        /// </summary>
        public void ExportToPdf(Stream stream, PdfExportOptions options)
        {
            SectionPage page = Document.Sections[0].Page;
            iTextSharp.text.Rectangle pageSize = iTextSharp.text.PageSize.GetRectangle(page.PaperKind.ToString());
            iTextSharp.text.Document pdf = new iTextSharp.text.Document(page.Landscape ? pageSize.Rotate() : pageSize, 72, 72, 72, 72);
            iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, stream).CloseStream = false;
            pdf.Open();
            foreach (Paragraph paragraph in Document.Paragraphs)
            {
                int family = iTextSharp.text.Font.GetFamilyIndex(paragraph.FontName);
                iTextSharp.text.Font font = new iTextSharp.text.Font(family == iTextSharp.text.Font.UNDEFINED ? iTextSharp.text.Font.HELVETICA : family, paragraph.FontSize);
                pdf.Add(new iTextSharp.text.Paragraph(paragraph.Text.Length > 0 ? paragraph.Text : " ", font)
                {
                    Alignment = (int)Document.DefaultParagraphProperties.Alignment
                });
            }
            pdf.Close();
        }

        public void Dispose()
        {
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// Values are iTextSharp's Element.ALIGN_* numbers.
    /// </summary>
    public enum ParagraphAlignment
    {
        Center = 1
    }

    public class ParagraphProperties
    {
        public ParagraphAlignment Alignment { get; set; }
    }

    public class SectionPage
    {
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
    }

    public class Section
    {
        public SectionPage Page { get; } = new SectionPage();
    }

    /// <summary>
    /// A whole paragraph.
    /// </summary>
    public class DocumentRange
    {
        internal DocumentRange(Paragraph paragraph)
        {
            Paragraph = paragraph;
        }

        internal Paragraph Paragraph { get; }
    }

    public class Paragraph
    {
        internal string Text = "";
        internal string FontName = "Calibri";
        internal float FontSize = 11;

        public DocumentRange Range
        {
            get { return new DocumentRange(this); }
        }
    }

    public class ParagraphCollection : List<Paragraph>
    {
        /// <summary>
        /// Adds an empty paragraph at the end.
        /// </summary>
        public Paragraph Append()
        {
            Paragraph paragraph = new Paragraph();
            Add(paragraph);
            return paragraph;
        }
    }

    /// <summary>
    /// The character settings of a range; each one set applies to the range at once.
    /// </summary>
    public class CharacterProperties
    {
        private readonly Paragraph paragraph;

        internal CharacterProperties(DocumentRange range)
        {
            paragraph = range.Paragraph;
        }

        public float FontSize
        {
            set { paragraph.FontSize = value; }
        }

        public string FontName
        {
            set { paragraph.FontName = value; }
        }
    }

    /// <summary>
    /// The document's paragraphs, starting with one empty paragraph, and its sections.
    /// </summary>
    public class Document
    {
        public ParagraphProperties DefaultParagraphProperties { get; } = new ParagraphProperties();
        public List<Section> Sections { get; } = new List<Section> { new Section() };
        public ParagraphCollection Paragraphs { get; } = new ParagraphCollection { new Paragraph() };

        /// <summary>
        /// Adds the text at the end of the document: each line break ends the last paragraph and starts a new one.
        /// </summary>
        public void AppendText(string text)
        {
            string[] lines = text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            Paragraphs[Paragraphs.Count - 1].Text += lines[0];
            foreach (string line in lines.Skip(1))
            {
                Paragraphs.Append().Text = line;
            }
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range)
        {
            return new CharacterProperties(range);
        }

        /// <summary>
        /// Nothing is left to do: each setting has applied to its range already.
        /// </summary>
        public void EndUpdateCharacters(CharacterProperties properties)
        {
        }
    }
}
