/*
 * Tests SplitByBookmarks and HyperlinkPDF on PDFs built by MakePdf, which writes one paragraph per
 * page and top-level bookmarks to pages or web addresses. The split test runs one form once per
 * naming profile, each time into a new output folder, comparing file names and the pages each file
 * holds through PdfText. It then adds two more PDFs and checks the log rows for all three. The
 * hyperlink test checks, through Links, that names of files in a documents folder become link
 * annotations on the right line, and that only the linked files are copied next to the PDFs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace Toolkit.Tests
{
    public class SplitAndHyperlinkPdfTests
    {
        /// <summary>
        /// A PDF with one paragraph a page, and top-level bookmarks to each page whose titles are not null:
        /// titles split on '|' give several bookmarks to the page, and a title that starts with "http" opens that address instead.
        /// </summary>
        private static void MakePdf(string path, string[] pages, params string[] bookmarks)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                Document document = new Document(PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                document.Open();
                for (int i = 0; i < pages.Length; i++)
                {
                    document.NewPage();
                    document.Add(new Paragraph(pages[i]));
                    // Pages past the end of the bookmark list, or with a null entry, get no
                    // bookmark.
                    if (i < bookmarks.Length && bookmarks[i] != null)
                    {
                        foreach (string title in bookmarks[i].Split('|'))
                        {
                            // Page numbers are 1-based, so page index i is page i + 1.
                            PdfAction action = title.StartsWith("http") ? new PdfAction(title) : PdfAction.GotoLocalPage(i + 1, new PdfDestination(PdfDestination.FIT), writer);
                            new PdfOutline(writer.DirectContent.RootOutline, action, title);
                        }
                    }
                }
                document.Close();
            }
        }

        private static string PdfText(string path)
        {
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(path))
            {
                // Page texts are joined with '|', so a split file compares against one string such
                // as "Page two|Page three".
                return string.Join("|", document.GetPages().Select(page => page.Text));
            }
        }

        [Fact]
        public void SplitByBookmarksWritesOnePdfPerBookmarkUnderEachNamingProfile()
        {
            string input = FormDriver.NewFolder();
            // Bookmarks sit on pages 1, 2 and 4, and page 3 has none, so "Body" runs from page 2
            // up to "End" on page 4 and holds pages 2 and 3.
            MakePdf(Path.Combine(input, "book.pdf"), new[] { "Page one", "Page two", "Page three", "Page four" }, "Intro", "Body", null, "End");
            Form form = FormDriver.OpenTool("SplitByBookmarks");
            FormDriver.SetText(form, "InputPath", input);
            // Expected names are listed in sorted order, which is why the name-only profile gives
            // Body, End, Intro.
            var profiles = new Dictionary<string, string>
            {
                { "PDF Name_0001_Bookmark Name", "book_0001_Intro.pdf|book_0002_Body.pdf|book_0003_End.pdf" },
                { "PDF Name_0001", "book_0001.pdf|book_0002.pdf|book_0003.pdf" },
                { "0001_Bookmark Name", "0001_Intro.pdf|0002_Body.pdf|0003_End.pdf" },
                { "Bookmark Name", "Body.pdf|End.pdf|Intro.pdf" },
            };

            foreach (var profile in profiles)
            {
                string output = FormDriver.NewFolder();
                FormDriver.SetText(form, "OutputPath", output);
                FormDriver.Find<ComboBox>(form, "NamingProfile").SelectedItem = profile.Key;

                FormDriver.Click(form);

                Assert.Empty(FormDriver.Messages);
                var files = Directory.GetFiles(output).OrderBy(file => file).ToList();
                Assert.Equal(profile.Value, string.Join("|", files.Select(Path.GetFileName)));
                // The second bookmark's file is found by its 0002 number or, under the name-only
                // profile, by its name.
                Assert.Equal("Page two|Page three", PdfText(files.Single(file => file.Contains("0002") || file.EndsWith("Body.pdf"))));
            }
            // The form keeps the last profile, "Bookmark Name", and its output folder for the run
            // below, which now covers book, memo and mixed.
            MakePdf(Path.Combine(input, "memo.pdf"), new[] { "Memo" }, "Note");
            // Two bookmarks on one page, and one that opens a web address and no page.
            MakePdf(Path.Combine(input, "mixed.pdf"), new[] { "Cover", "Summary", "Annex" }, "Front|Overview", "https://example.com", "Annex");
            FormDriver.Click(form);
            Assert.Empty(FormDriver.Messages);
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Swift Split By Bookmarks.csv"));
            // Eight rows are a header plus three for book, one for memo and three for mixed.
            // Columns are file, number, title, first page and last page. In mixed, Front and
            // Overview both start on page 1: Front ends there, Overview runs to page 2 before
            // Annex on page 3, and the web address bookmark gets no row or number.
            Assert.Equal(8, rows.Count);
            Assert.Contains(rows, row => row.SequenceEqual(new[] { "book.pdf", "0003", "End", "4", "4" }));
            Assert.Contains(rows, row => row.SequenceEqual(new[] { "memo.pdf", "0001", "Note", "1", "1" }));
            Assert.Contains(rows, row => row.SequenceEqual(new[] { "mixed.pdf", "0001", "Front", "1", "1" }));
            Assert.Contains(rows, row => row.SequenceEqual(new[] { "mixed.pdf", "0002", "Overview", "1", "2" }));
            Assert.Contains(rows, row => row.SequenceEqual(new[] { "mixed.pdf", "0003", "Annex", "3", "3" }));
            // Under the name-only profile, Overview.pdf holds the cover and summary pages.
            Assert.Equal("Cover|Summary", PdfText(Path.Combine(FormDriver.Find<Control>(form, "OutputPath").Text, "Overview.pdf")));
            form.Close();
        }

        /// <summary>
        /// "alpha" matches Alpha.docx regardless of case, "Alphabet" matches nothing, and Gamma.txt
        /// is never named, so it is neither linked nor copied.
        /// </summary>
        [Fact]
        public void HyperlinkPdfLinksDocumentNamesAndCopiesTheDocuments()
        {
            string input = FormDriver.NewFolder();
            string documents = FormDriver.NewFolder();
            FormDriver.WriteFile(documents, "Alpha.docx", "a");
            FormDriver.WriteFile(documents, "sub/Beta Plan.pdf", "b");
            FormDriver.WriteFile(documents, "Gamma.txt", "g");
            MakePdf(Path.Combine(input, "one.pdf"), new[] { "See alpha and the Beta Plan." });
            MakePdf(Path.Combine(input, "two.pdf"), new[] { "Beta Plan again, not Alphabet." });
            Form form = FormDriver.OpenTool("HyperlinkPDF");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "DocumentsPath", documents);

            FormDriver.Click(form);

            Assert.Empty(FormDriver.Messages);
            // Links point at "Documents/" followed by the file name, including Beta Plan.pdf,
            // which came from a subfolder.
            Assert.Equal(new[] { "Documents/Alpha.docx", "Documents/Beta Plan.pdf" }, Links(Path.Combine(input, "one.pdf")));
            Assert.Equal(new[] { "Documents/Beta Plan.pdf" }, Links(Path.Combine(input, "two.pdf")));
            // The linked files are copied flat into a Documents folder beside the PDFs.
            Assert.Equal(new[] { "Alpha.docx", "Beta Plan.pdf" }, Directory.GetFiles(Path.Combine(input, "Documents")).Select(Path.GetFileName).OrderBy(name => name));
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Swift Hyperlink.csv"));
            Assert.Equal(new[] { "File", "Hyperlink" }, rows[0]);
            // Four rows are a header plus three links: two in one.pdf and one in two.pdf.
            Assert.Equal(4, rows.Count);
            form.Close();
        }

        /// <summary>
        /// The files that the first page's link annotations open, checking that each lies on the first line of text.
        /// </summary>
        private static string[] Links(string path)
        {
            PdfReader reader = new PdfReader(path);
            PdfArray annotations = (PdfArray)reader.GetPageN(1).GetDirectObject(PdfName.Annots);
            var links = new List<string>();
            for (int i = 0; i < annotations.ArrayList.Count; i++)
            {
                PdfDictionary annotation = annotations.GetAsDict(i);
                float[] rect = ((PdfArray)annotation.GetDirectObject(PdfName.Rect)).ArrayList.Select(n => ((PdfNumber)n).FloatValue).ToArray();
                // rect[3] is the top edge: it must fall 30 to 60 points below the top of the A4
                // page, where the first line sits, and the box must be 5 to 20 points tall.
                Assert.InRange(rect[3], PageSize.A4.Height - 60, PageSize.A4.Height - 30);
                Assert.InRange(rect[3] - rect[1], 5, 20);
                // The file is read from the F entry of the annotation's action dictionary.
                links.Add(((PdfString)annotation.GetAsDict(PdfName.A).GetDirectObject(PdfName.F)).ToUnicodeString());
            }
            reader.Close();
            return links.ToArray();
        }
    }
}
