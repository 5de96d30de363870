/*
 * Checks Regex_Search over four file types and its profile dialog. MakeTree writes the same two
 * document IDs and an e-mail address into a PDF, a Word file, a workbook and a text file. Search
 * runs the tool on such a folder, fails if the tool raised any message, and returns the CSV rows
 * after the header. The profile test opens the dialog from the Profiles button, ticks entries,
 * closes it and checks which patterns end up in the RegexProfiles text box, then runs a search
 * with one of them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace Toolkit.Tests
{
    public class RegexSearchTests
    {
        /// <summary>
        /// The two IDs differ only in their last group, so a pattern must match both separately,
        /// and the address is there to show it is not matched by default.
        /// </summary>
        private const string Ids = "ABC.0001.0002.0003 and ABC.0001.0002.0004 from jane@example.com";
        /// <summary>
        /// Kept in name order so it can be compared directly with sorted file names from the
        /// report.
        /// </summary>
        private static readonly string[] Files = { "a.pdf", "b.docx", "c.xlsx", "d.txt" };

        /// <summary>
        /// A PDF, a Word file, a workbook and a text file, each holding two document IDs and an e-mail address.
        /// </summary>
        private static string MakeTree()
        {
            string input = FormDriver.NewFolder();
            FormDriver.WritePdf(Path.Combine(input, Files[0]), Ids);
            using (WordprocessingDocument word = WordprocessingDocument.Create(Path.Combine(input, Files[1]), DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                word.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text(Ids)))));
            }
            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add("Sheet1");
                // The workbook spreads the values over three cells in different rows and columns,
                // so the search must read every used cell.
                sheet.Cell("A1").Value = "ABC.0001.0002.0003";
                sheet.Cell("B2").Value = "ABC.0001.0002.0004";
                sheet.Cell("C3").Value = "jane@example.com";
                workbook.SaveAs(Path.Combine(input, Files[2]));
            }
            // A header line puts the IDs on the second line of the text file.
            FormDriver.WriteFile(input, Files[3], "Header\r\n" + Ids + "\r\n");
            return input;
        }

        /// <summary>
        /// Runs Regex_Search on the folder with the patterns (the form's own when null) and gives the report's rows after its header.
        /// </summary>
        private static List<string[]> Search(string input, string patterns)
        {
            Form form = FormDriver.OpenTool("Regex_Search");
            FormDriver.SetText(form, "InputPath", input);
            if (patterns != null)
            {
                FormDriver.SetText(form, "RegexProfiles", patterns);
            }
            FormDriver.Click(form);
            form.Close();
            Assert.Empty(FormDriver.Messages);
            return FormDriver.ReadCsv(Path.Combine(input, "Regex Search.csv")).Skip(1).ToList();
        }

        [Fact]
        public void RegexSearchFindsTheDefaultDocumentIdsInEachFileType()
        {
            List<string[]> rows = Search(MakeTree(), null);

            // Eight rows are four files times two IDs; the address gives no row under the form's
            // own pattern. Column 0 holds the file path and column 3 the matched text.
            Assert.Equal(8, rows.Count);
            foreach (string file in Files)
            {
                Assert.Equal(new[] { "ABC.0001.0002.0003", "ABC.0001.0002.0004" }, rows.Where(r => Path.GetFileName(r[0]) == file).Select(r => r[3]).OrderBy(t => t));
            }
        }

        [Fact]
        public void RegexSearchGivesAnErrorRowForEachFileOnAnInvalidPattern()
        {
            // "[" opens a character class that is never closed, so the pattern cannot be parsed.
            List<string[]> rows = Search(MakeTree(), "[");

            Assert.Equal(Files, rows.Select(r => Path.GetFileName(r[0])).OrderBy(n => n));
            // Each file still gets a row, with the same non-empty error text in columns 2 and 3.
            Assert.All(rows, r => Assert.True(r[2] == r[3] && r[2].Length > 0));
        }

        [Fact]
        public void ProfilesAddsTheTickedPatternsToTheSearch()
        {
            Form form = FormDriver.OpenTool("Regex_Search");
            FormDriver.Find<Button>(form, "Profiles").PerformClick();
            // The dialog is taken as the last form opened after clicking Profiles.
            Form dialog = Application.OpenForms.Cast<Form>().Last();
            Assert.Equal("Regex_Search_Profiles", dialog.GetType().Name);
            CheckedListBox list = FormDriver.Find<CheckedListBox>(dialog, "RegexList");
            list.SetItemChecked(1, true);
            list.SetItemChecked(2, true);

            dialog.Close();
            // The pump runs before the text box is read so that closing the dialog can take effect
            // on the form.
            FormDriver.Pump(100);

            // Blank lines are dropped before comparing, and the form's own pattern appears twice,
            // so adding ticked patterns does not remove duplicates of what the box already holds.
            Assert.Equal(new[]
            {
                "[A-Z]{3}.[0-9]{3,4}.[0-9]{3,4}.[0-9]{3,4}",
                "[A-Z]{3}.[0-9]{3,4}.[0-9]{3,4}.[0-9]{3,4}",
                "[A-Z]{3}.[0-9]{3,4}.[0-9]{3,4}.[0-9]{3,4}_N",
                @"\b[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}\b",
            }, FormDriver.Find<TextBox>(form, "RegexProfiles").Lines.Where(line => line.Length > 0));
            form.Close();

            // The Dates profile finds a date written with hyphens.
            form = FormDriver.OpenTool("Regex_Search");
            FormDriver.Find<Button>(form, "Profiles").PerformClick();
            dialog = Application.OpenForms.Cast<Form>().Last();
            FormDriver.Find<CheckedListBox>(dialog, "RegexList").SetItemChecked(0, true);
            dialog.Close();
            FormDriver.Pump(100);
            string input = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "dates.txt", "Signed 05-Mar-2021 by both parties.");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.Click(form);
            form.Close();
            // Only the hyphenated date is matched, and nothing else in the sentence.
            Assert.Equal(new[] { "05-Mar-2021" }, FormDriver.ReadCsv(Path.Combine(input, "Regex Search.csv")).Skip(1).Select(r => r[3]));
        }
    }
}
