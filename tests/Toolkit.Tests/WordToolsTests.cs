/*
 * Tests the Word tools HyperlinkWord, Word_Find_and_Format, Word_Find_and_Replace and
 * Word_Extract_Table on .docx files built with the Open XML SDK. MakeDocx writes a body from given
 * elements, and MakeRun and MakeParagraph build runs whose spaces are kept. ReadBody reopens a
 * saved file read-only and returns a deep copy of its body with link targets by relationship id,
 * so asserts run after the package is closed. Several tests split a phrase across runs with
 * different formatting to check matching over run boundaries, and some add a .doc text file that
 * must be logged with an error.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace Toolkit.Tests
{
    public class WordToolsTests
    {
        private static string MakeDocx(string folder, string name, params OpenXmlElement[] items)
        {
            string path = Path.Combine(folder, name);
            using (WordprocessingDocument document = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                document.AddMainDocumentPart().Document = new Document(new Body(items));
            }
            return path;
        }

        private static Run MakeRun(string text, params OpenXmlElement[] format)
        {
            // Preserve keeps a run's leading and trailing spaces, so " met a lazy dog." keeps the
            // space before "met".
            return new Run(new RunProperties(format), new Text(text) { Space = SpaceProcessingModeValues.Preserve });
        }

        private static Paragraph MakeParagraph(params string[] texts)
        {
            return new Paragraph(texts.Select(text => MakeRun(text)));
        }

        /// <summary>
        /// The saved document's body, and the targets of its links by relationship id.
        /// </summary>
        private static Body ReadBody(string path, out System.Collections.Generic.Dictionary<string, string> links)
        {
            using (WordprocessingDocument document = WordprocessingDocument.Open(path, false))
            {
                links = document.MainDocumentPart.HyperlinkRelationships.ToDictionary(link => link.Id, link => link.Uri.OriginalString);
                // The body is cloned because the document is disposed when the using block ends.
                return (Body)document.MainDocumentPart.Document.Body.CloneNode(true);
            }
        }

        [Fact]
        public void HyperlinkWordLinksFileNamesCopiesTheFilesAndLogsThem()
        {
            string input = FormDriver.NewFolder();
            string documents = FormDriver.NewFolder();
            FormDriver.WriteFile(documents, "sub/Spec.pdf", "pdf");
            FormDriver.WriteFile(documents, "Plan.txt", "txt");
            string locked = FormDriver.WriteFile(documents, "Locked.txt", "txt");
            // "Spec" is linked but "Specification" is not, and "Pl" plus "an." in separate runs
            // must still be found as "Plan".
            string first = MakeDocx(input, "first.docx", MakeParagraph("See Spec and the Specification, then ", "Pl", "an."));
            string second = MakeDocx(input, "second.docx", MakeParagraph("Plan attached. Locked too."));
            Form form = FormDriver.OpenTool("HyperlinkWord");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "DocumentsPath", documents);

            // A file that another program holds open cannot be copied.
            using (File.Open(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // Clicking inside the using block keeps the file locked for the whole run.
                FormDriver.Click(form);
            }

            Body body = ReadBody(first, out var links);
            Assert.Equal(new[] { "Spec", "Plan" }, body.Descendants<Hyperlink>().Select(link => link.InnerText));
            Assert.Equal(new[] { "Documents/Spec.pdf", "Documents/Plan.txt" }, body.Descendants<Hyperlink>().Select(link => links[link.Id]));
            // The text reads as before, so turning words into links moves runs without losing or
            // adding characters.
            Assert.Equal("See Spec and the Specification, then Plan.", body.InnerText);
            Assert.Equal("Plan", ReadBody(second, out links).Descendants<Hyperlink>().Single().InnerText);
            Assert.Equal("pdf", File.ReadAllText(Path.Combine(input, "Documents", "Spec.pdf")));
            Assert.True(File.Exists(Path.Combine(input, "Documents", "Plan.txt")));
            // Locked.txt is not copied, but the word "Locked" in second.docx still gets a log row.
            Assert.False(File.Exists(Path.Combine(input, "Documents", "Locked.txt")));
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Swift Hyperlink.csv"));
            // Five rows are a header plus Spec and Plan from first.docx and Plan and Locked from
            // second.docx.
            Assert.Equal(5, rows.Count);
            // The failed copy's row shows the source path in column 1 rather than a Documents/
            // target, with the Word file in column 0.
            Assert.Equal(second, rows.Single(row => row[1].Contains("Locked.txt") && !row[1].Contains("Documents/"))[0]);
            form.Close();
        }

        [Fact]
        public void HyperlinkWordComesBackWhenThereIsNoWordFile()
        {
            string input = FormDriver.NewFolder();
            Form form = FormDriver.OpenTool("HyperlinkWord");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "DocumentsPath", FormDriver.NewFolder());

            FormDriver.Click(form, timeoutSeconds: 20);

            // With no Word file, the log holds only its header row.
            Assert.Single(FormDriver.ReadCsv(Path.Combine(input, "Swift Hyperlink.csv")));
            form.Close();
        }

        [Fact]
        public void WordFindAndFormatFormatsEachFoundPhraseAsTicked()
        {
            string input = FormDriver.NewFolder();
            // "quick fox" spans the plain run "The qui" and the italic run "ck fox".
            string split = MakeDocx(input, "split.docx", new Paragraph(MakeRun("The qui"), MakeRun("ck fox", new Italic()), MakeRun(" met a lazy dog.")));
            string plain = MakeDocx(input, "plain.docx", MakeParagraph("Only lazy here."));
            string old = FormDriver.WriteFile(input, "old.doc", "Word 97 lazy text");
            Form form = FormDriver.OpenTool("Word_Find_and_Format");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "FindList", "quick fox\nlazy");
            // Italicise is unticked, so the found phrase loses its italic, as asserted below.
            FormDriver.Find<System.Windows.Forms.CheckBox>(form, "Italicise").Checked = false;
            FormDriver.Find<DevExpress.XtraEditors.ColorEdit>(form, "ColourProfile").Color = System.Drawing.Color.Yellow;

            FormDriver.Click(form);

            Assert.Equal("Process completed with 1 error(s). Please refer to CSV file.", FormDriver.Messages.Single());
            Assert.Equal("Word 97 lazy text", File.ReadAllText(old));
            Run fox = ReadBody(split, out _).Descendants<Run>().Single(run => run.InnerText == "quick fox");
            Assert.True(fox.RunProperties.Bold.Val);
            Assert.Null(fox.RunProperties.Italic);
            Assert.Equal(UnderlineValues.Single, fox.RunProperties.Underline.Val.Value);
            Assert.True(fox.RunProperties.Strike.Val);
            // FFFF00 is yellow as hex RGB, taken from the colour picker.
            Assert.Equal("FFFF00", fox.RunProperties.Shading.Fill.Value);
            Assert.Equal("The quick fox met a lazy dog.", ReadBody(split, out _).InnerText);
            Assert.True(ReadBody(plain, out _).Descendants<Run>().Single(run => run.InnerText == "lazy").RunProperties.Bold.Val);
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Word Find and Format.csv"));
            // Five rows are a header, quick fox and lazy in split.docx, lazy in plain.docx, and
            // the error row for old.doc.
            Assert.Equal(5, rows.Count);
            // Each successful row lists the formats applied in column 3, spelled as the tool
            // writes them.
            Assert.All(rows.Skip(1).Where(row => row[1] != old), row => Assert.Equal("Bold; Underlined; Strikethrough; Highligted; ", row[3]));
            Assert.NotEqual("", rows.Single(row => row[1] == old)[3]);
            form.Close();
        }

        [Fact]
        public void WordFindAndReplaceReplacesWholeWordsAndLogsThem()
        {
            string input = FormDriver.NewFolder();
            // Three cells test matching: ACME and Acme Ltd should change, while ACMEX should not
            // because it is a longer word.
            Table table = new Table(new[] { "ACME", "Acme Ltd", "ACMEX" }.Select(text => new TableRow(new TableCell(MakeParagraph(text)))));
            // "Smith" is split over a plain run and a bold run.
            string path = MakeDocx(input, "letter.docx", new Paragraph(MakeRun("Dear Mr Smi"), MakeRun("th", new Bold())), table);
            string old = FormDriver.WriteFile(input, "old.doc", "Word 97 Acme text");
            Form form = FormDriver.OpenTool("Word_Find_and_Replace");
            FormDriver.SetText(form, "InputPath", input);
            // Each line is "find|replace". The line "Dear" has no replacement, and the greeting is
            // left unchanged.
            FormDriver.SetText(form, "FindList", "Smith|Jones\nDear\nacme|Globex");

            FormDriver.Click(form);

            Body body = ReadBody(path, out _);
            // "Smi" and "th" are found as one word across runs and replaced by "Jones".
            Assert.Equal("Dear Mr Jones", body.Elements<Paragraph>().First().InnerText);
            // "acme" matches ACME and Acme regardless of case, but only as a whole word.
            Assert.Equal(new[] { "Globex", "Globex Ltd", "ACMEX" }, body.Descendants<TableCell>().Select(cell => cell.InnerText));
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Word Find and Replace.csv"));
            Assert.Equal(5, rows.Count);
            string[] failed = rows.Single(row => row[1] == old);
            // The failed row holds the file name in column 0, the full path in column 1 and a
            // non-empty error in column 3.
            Assert.Equal("old.doc", failed[0]);
            Assert.NotEqual("", failed[3]);
            form.Close();
        }

        [Fact]
        public void WordExtractTableWritesEachTableToASheet()
        {
            string input = FormDriver.NewFolder();
            // The first table is three rows by two columns, and the second is one cell, with
            // paragraphs around and between them.
            Table first = new Table(new[] { "A1", "A2", "A3" }.Select(text => new TableRow(new TableCell(MakeParagraph(text)), new TableCell(MakeParagraph(text + "b")))));
            Table second = new Table(new TableRow(new TableCell(MakeParagraph("B1"))));
            MakeDocx(input, "tables.docx", MakeParagraph("Intro"), first, MakeParagraph("Between"), second);
            Form form = FormDriver.OpenTool("Word_Extract_Table");
            FormDriver.SetText(form, "InputPath", input);

            FormDriver.Click(form);

            // The workbook is named after the Word file with "_TABLES", and each table goes to its
            // own sheet in document order.
            using (ClosedXML.Excel.XLWorkbook workbook = new ClosedXML.Excel.XLWorkbook(Path.Combine(input, "tables_TABLES.xlsx")))
            {
                // Row 3, column 2 is the second cell of the third row, "A3b".
                Assert.Equal("A3b", workbook.Worksheet(1).Cell(3, 2).GetString());
                Assert.Equal("B1", workbook.Worksheet(2).Cell(1, 1).GetString());
            }
            // The first data row's column 2 reports both tables.
            Assert.Equal("2 Table(s) Extracted", FormDriver.ReadCsv(Path.Combine(input, "Word Extract Tables.csv"))[1][2]);
            form.Close();
        }
    }
}
