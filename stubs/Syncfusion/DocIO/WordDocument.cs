// Stand-in for Syncfusion.DocIO.DLS.WordDocument (open, search, replace, save .docx files): DocumentFormat.OpenXml does the work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
    /// <summary>
    /// A .docx document held in memory, so that it can be saved over the file it was read from.
    /// </summary>
    public class WordDocument
    {
        internal readonly WordprocessingDocument Package;

        public WordDocument(string path)
        {
            MemoryStream stream = new MemoryStream();
            using (FileStream file = File.OpenRead(path))
            {
                file.CopyTo(stream);
            }
            Package = WordprocessingDocument.Open(stream, true);
            // A file that is no .docx (an old .doc, a damaged file) opens as an empty package.
            if (Package.MainDocumentPart?.Document?.Body == null)
            {
                Package.Dispose();
                throw new InvalidDataException("The file is not a Word document (.docx): " + path);
            }
        }

        private Body Body
        {
            get { return Package.MainDocumentPart.Document.Body; }
        }

        /// <summary>
        /// The body's parts that section breaks divide: each section ends with a paragraph that
        /// holds section properties, and the last one with the body's end.
        /// </summary>
        public List<WSection> Sections
        {
            get
            {
                List<WSection> sections = new List<WSection>();
                List<OpenXmlElement> items = new List<OpenXmlElement>();
                foreach (OpenXmlElement item in Body.ChildElements)
                {
                    items.Add(item);
                    if (item is Paragraph paragraph && paragraph.ParagraphProperties?.SectionProperties != null)
                    {
                        sections.Add(new WSection(items));
                        items = new List<OpenXmlElement>();
                    }
                }
                sections.Add(new WSection(items));
                return sections;
            }
        }

        /// <summary>
        /// The text of the document's paragraphs, those in tables too, in order, each ending a line.
        /// </summary>
        public string GetText()
        {
            return string.Concat(Body.Descendants<Paragraph>().Select(paragraph => new WParagraph(this, paragraph).Text + Environment.NewLine));
        }

        public TextSelection[] FindAll(string given, bool caseSensitive, bool wholeWord)
        {
            string pattern = Regex.Escape(given);
            if (wholeWord)
            {
                pattern = @"(?<!\w)" + pattern + @"(?!\w)";
            }
            return FindAll(new Regex(pattern, caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase | RegexOptions.CultureInvariant));
        }

        /// <summary>
        /// One selection per match within a paragraph's text, or null when nothing matches. The
        /// runs are first split at the matches' edges, so that each match covers whole runs even
        /// where it spans several.
        /// </summary>
        public TextSelection[] FindAll(Regex pattern)
        {
            List<TextSelection> selections = new List<TextSelection>();
            foreach (Paragraph paragraph in Body.Descendants<Paragraph>().ToList())
            {
                List<(OpenXmlElement Piece, int Start)> pieces = Pieces(paragraph);
                List<Match> matches = pattern.Matches(string.Concat(pieces.Select(p => ValueOf(p.Piece)))).Cast<Match>().Where(m => m.Length > 0).ToList();
                // From the last edge back, so the pieces before an edge keep their starts.
                foreach (int edge in matches.SelectMany(m => new[] { m.Index, m.Index + m.Length }).Distinct().OrderByDescending(e => e))
                {
                    SplitRunAt(pieces, edge);
                }
                pieces = Pieces(paragraph);
                foreach (Match match in matches)
                {
                    selections.Add(new TextSelection(pieces
                        .Where(p => ValueOf(p.Piece).Length > 0 && p.Start >= match.Index && p.Start + ValueOf(p.Piece).Length <= match.Index + match.Length)
                        .Select(p => (Run)p.Piece.Parent).Distinct().ToList()));
                }
            }
            return selections.Count == 0 ? null : selections.ToArray();
        }

        /// <summary>
        /// Puts the body part's paragraph items where each match stood, and gives the number of
        /// matches. Links do not nest: in a match inside a link, only the new link's runs go in.
        /// </summary>
        public int Replace(string given, TextBodyPart textBodyPart, bool caseSensitive, bool wholeWord)
        {
            TextSelection[] selections = FindAll(given, caseSensitive, wholeWord) ?? new TextSelection[0];
            foreach (TextSelection selection in selections)
            {
                Run run = selection.GetAsOneRange().Run;
                foreach (OpenXmlElement item in textBodyPart.BodyItems.SelectMany(p => p.Element.ChildElements).Where(e => !(e is ParagraphProperties)))
                {
                    IEnumerable<OpenXmlElement> inserted = run.Parent is Hyperlink && item is Hyperlink ? item.ChildElements : (IEnumerable<OpenXmlElement>)new[] { item };
                    foreach (OpenXmlElement element in inserted)
                    {
                        run.InsertBeforeSelf(element.CloneNode(true));
                    }
                }
                run.Remove();
            }
            return selections.Length;
        }

        public void Save(string path)
        {
            Package.Clone(path).Dispose();
        }

        public void Close()
        {
            Package.Dispose();
        }

        /// <summary>
        /// What a run's text, tab, break or line end stands for in the paragraph's text.
        /// </summary>
        internal static string ValueOf(OpenXmlElement piece)
        {
            return piece is Text text ? text.Text : piece is TabChar ? "\t" : piece is Break || piece is CarriageReturn ? "\n" : null;
        }

        /// <summary>
        /// The paragraph's own texts, tabs and breaks (not those of text boxes inside it), each
        /// with where it starts in the paragraph's text.
        /// </summary>
        internal static List<(OpenXmlElement Piece, int Start)> Pieces(Paragraph paragraph)
        {
            List<(OpenXmlElement Piece, int Start)> pieces = new List<(OpenXmlElement Piece, int Start)>();
            int start = 0;
            foreach (OpenXmlElement piece in paragraph.Descendants().Where(e => ValueOf(e) != null && e.Parent is Run && e.Ancestors<Paragraph>().First() == paragraph))
            {
                pieces.Add((piece, start));
                start += ValueOf(piece).Length;
            }
            return pieces;
        }

        /// <summary>
        /// Splits the run that holds the character at the edge, so that a new run with the same
        /// formatting begins there.
        /// </summary>
        private static void SplitRunAt(List<(OpenXmlElement Piece, int Start)> pieces, int edge)
        {
            (OpenXmlElement piece, int start) = pieces.FirstOrDefault(p => p.Start <= edge && edge < p.Start + ValueOf(p.Piece).Length);
            if (piece == null || (edge == start && !piece.ElementsBefore().Any(e => !(e is RunProperties))))
            {
                return;
            }
            int offset = edge - start;
            Run run = (Run)piece.Parent;
            Run tail = new Run();
            if (run.RunProperties != null)
            {
                tail.Append(run.RunProperties.CloneNode(true));
            }
            List<OpenXmlElement> moved = piece.ElementsAfter().ToList();
            if (piece is Text text && offset > 0)
            {
                moved.Insert(0, new Text(text.Text.Substring(offset)) { Space = SpaceProcessingModeValues.Preserve });
                text.Text = text.Text.Substring(0, offset);
                text.Space = SpaceProcessingModeValues.Preserve;
            }
            else
            {
                moved.Insert(0, piece);
            }
            foreach (OpenXmlElement element in moved)
            {
                if (element.Parent != null)
                {
                    element.Remove();
                }
                tail.Append(element);
            }
            run.InsertAfterSelf(tail);
        }
    }
}
