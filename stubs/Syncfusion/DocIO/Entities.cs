// Stand-in for Syncfusion.DocIO.DLS's document parts (sections, tables, rows, cells, paragraphs, links, body parts): DocumentFormat.OpenXml elements do the work.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
    public enum HyperlinkType
    {
        FileLink
    }

    public class WSection
    {
        private readonly List<OpenXmlElement> items;

        internal WSection(List<OpenXmlElement> items)
        {
            this.items = items;
        }

        /// <summary>
        /// The tables that stand in the section's body itself, not those nested in other tables.
        /// </summary>
        public List<WTable> Tables
        {
            // Each read builds a new list, so adding or removing items on it changes nothing in
            // the document, where DocIO's collections are live.
            get { return items.OfType<Table>().Select(table => new WTable(table)).ToList(); }
        }
    }

    public class WTable
    {
        private readonly Table table;

        internal WTable(Table table)
        {
            this.table = table;
        }

        public List<WTableRow> Rows
        {
            get { return table.Elements<TableRow>().Select(row => new WTableRow(row)).ToList(); }
        }
    }

    public class WTableRow
    {
        private readonly TableRow row;

        internal WTableRow(TableRow row)
        {
            this.row = row;
        }

        public List<WTableCell> Cells
        {
            get { return row.Elements<TableCell>().Select(cell => new WTableCell(cell)).ToList(); }
        }
    }

    public class WTableCell
    {
        private readonly TableCell cell;

        internal WTableCell(TableCell cell)
        {
            this.cell = cell;
        }

        public List<WParagraph> Paragraphs
        {
            // These paragraphs get no document, so AppendHyperlink on them throws, where DocIO's
            // paragraphs belong to their document.
            get { return cell.Elements<Paragraph>().Select(paragraph => new WParagraph(null, paragraph)).ToList(); }
        }
    }

    public class WParagraph
    {
        private readonly WordDocument document;
        internal readonly Paragraph Element;

        public WParagraph(WordDocument document) : this(document, new Paragraph())
        {
        }

        internal WParagraph(WordDocument document, Paragraph element)
        {
            this.document = document;
            Element = element;
        }

        public string Text
        {
            get { return string.Concat(WordDocument.Pieces(Element).Select(p => WordDocument.ValueOf(p.Piece))); }
        }

        /// <summary>
        /// Appends a link to the file, relative to the document's folder, shown as the text in
        /// the usual link colour, underlined.
        /// </summary>
        public void AppendHyperlink(string link, string text, HyperlinkType type)
        {
            string id = document.Package.MainDocumentPart.AddHyperlinkRelationship(new Uri(link, UriKind.RelativeOrAbsolute), true).Id;
            RunProperties look = new RunProperties(new Color { Val = "0563C1" }, new Underline { Val = UnderlineValues.Single });
            Element.Append(new Hyperlink(new Run(look, new Text(text) { Space = SpaceProcessingModeValues.Preserve })) { Id = id, History = true });
        }
    }

    public class TextBodyPart
    {
        public TextBodyPart(WordDocument document)
        {
        }

        public List<WParagraph> BodyItems { get; } = new List<WParagraph>();
    }
}
