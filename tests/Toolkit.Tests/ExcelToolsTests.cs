/*
 * Checks four spreadsheet tools end to end through FormDriver. Each test builds inputs in a fresh
 * temporary folder, opens the tool window by name, fills its path boxes and clicks Run. It then
 * reads the results back with ClosedXML and with the CSV log the tool leaves in the input folder.
 * WriteWorkbook builds input workbooks from compact text, and Link turns a cell into its link
 * target so that whole columns can be compared in one assertion. Each test closes its tool form at
 * the end.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace Toolkit.Tests
{
    public class ExcelToolsTests
    {
        /// <summary>
        /// Writes a workbook with one sheet per text: rows split on '|', cells on ','.
        /// </summary>
        private static void WriteWorkbook(string path, params string[] sheets)
        {
            using (XLWorkbook workbook = new XLWorkbook())
            {
                foreach (string sheet in sheets)
                {
                    // No sheet name is passed, so sheets can only be told apart by their position
                    // in the workbook.
                    IXLWorksheet worksheet = workbook.AddWorksheet();
                    string[] rows = sheet.Split('|');
                    for (int row = 0; row < rows.Length; row++)
                    {
                        string[] cells = rows[row].Split(',');
                        for (int column = 0; column < cells.Length; column++)
                        {
                            // ClosedXML addresses cells from 1, hence the +1 on both zero-based
                            // loop indexes.
                            worksheet.Cell(row + 1, column + 1).Value = cells[column];
                        }
                    }
                }
                workbook.SaveAs(path);
            }
        }

        /// <summary>
        /// Returns null for a cell without a link, so Select(Link) over a column gives one entry
        /// per used cell, with null marking the rows that have no link, the header among them.
        /// </summary>
        private static string Link(IXLCell cell)
        {
            return cell.HasHyperlink ? cell.GetHyperlink().ExternalAddress.OriginalString : null;
        }

        [Fact]
        public void ConvertCSVToExcelWritesEachCsvAsAWorkbook()
        {
            string input = FormDriver.NewFolder();
            // This file uses CRLF line ends and a quoted field that holds a comma. A plain split
            // on commas would break 'Smith, J' into two cells.
            FormDriver.WriteFile(input, "people.csv", "Name,Note\r\nAnn,\"Smith, J\"\r\n");
            // This file uses LF-only line ends, and a bare field holds a lone inch mark that must
            // come through as text.
            FormDriver.WriteFile(input, "sub/items.csv", "Item,Size,Qty\nPipe,12\" long,3\n");
            // A second items.csv in another subfolder checks that each workbook is written beside
            // its own CSV instead of clashing by name.
            FormDriver.WriteFile(input, "other/items.csv", "Item\nCap\n");
            Form form = FormDriver.OpenTool("ConvertCSVToExcel");
            FormDriver.SetText(form, "InputPath", input);

            FormDriver.Click(form);

            using (XLWorkbook people = new XLWorkbook(Path.Combine(input, "people.xlsx")))
            using (XLWorkbook items = new XLWorkbook(Path.Combine(input, "sub", "items.xlsx")))
            using (XLWorkbook otherItems = new XLWorkbook(Path.Combine(input, "other", "items.xlsx")))
            {
                // CellsUsed walks the sheet row by row, so the flat list holds the header cells
                // first and then the data cells.
                Assert.Equal(new[] { "Name", "Note", "Ann", "Smith, J" }, people.Worksheet(1).CellsUsed().Select(c => c.GetString()));
                Assert.Equal(new[] { "Item", "Size", "Qty", "Pipe", "12\" long", "3" }, items.Worksheet(1).CellsUsed().Select(c => c.GetString()));
                Assert.Equal(new[] { "Item", "Cap" }, otherItems.Worksheet(1).CellsUsed().Select(c => c.GetString()));
            }
            // Skip(1) drops the header, and the third column of each remaining row is the result,
            // one row per converted file.
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Convert CSV To Excel.csv"));
            Assert.Equal(new[] { "Success", "Success", "Success" }, rows.Skip(1).Select(r => r[2]));
            form.Close();
        }

        [Fact]
        public void FormatExcelsFormatsEveryWorkbookInPlace()
        {
            string input = FormDriver.NewFolder();
            // The first workbook has two sheets, so the formatting must reach every sheet and not
            // only the first one.
            WriteWorkbook(Path.Combine(input, "a.xlsx"), "Name,Note|Ann,long text", "Id|7");
            WriteWorkbook(Path.Combine(input, "b.xlsx"), "Item|Pen");
            string clash = Path.Combine(input, "clash.xlsx");
            // The repeated header 'Name' cannot become a table header, so this workbook is
            // expected to fail.
            WriteWorkbook(clash, "Name,Name|a,b");
            // Without the properties part that a save writes first, as other programs make workbooks.
            using (var document = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(clash, true))
            {
                document.DeletePart(document.ExtendedFilePropertiesPart);
            }
            // The bytes are read after the edit, so the comparison after the run shows that the
            // failing workbook was never saved back, not even unchanged.
            byte[] clashBytes = File.ReadAllBytes(clash);
            Form form = FormDriver.OpenTool("Format_Excels");
            FormDriver.SetText(form, "InputPath", input);

            FormDriver.Click(form);

            Assert.Equal(clashBytes, File.ReadAllBytes(clash));
            // Ordinal order puts the log's capital F before the lower-case names. The exact list
            // also shows that no extra or temporary files remain beside the workbooks.
            Assert.Equal(new[] { "Format Excels.csv", "a.xlsx", "b.xlsx", "clash.xlsx" }, Directory.GetFiles(input).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));
            foreach (string file in new[] { "a.xlsx", "b.xlsx" })
            {
                using (XLWorkbook workbook = new XLWorkbook(Path.Combine(input, file)))
                {
                    foreach (IXLWorksheet sheet in workbook.Worksheets)
                    {
                        // Every sheet must end up as exactly one table that covers its whole used
                        // range.
                        Assert.Equal(sheet.RangeUsed().RangeAddress.ToString(), sheet.Tables.Single().RangeAddress.ToString());
                        IXLStyle style = sheet.Cell("A2").Style;
                        // A2 is a data cell; the tuple checks the font name, the size and the
                        // wrapping in one assertion.
                        Assert.Equal(("Arial", 10.0, true), (style.Font.FontName, style.Font.FontSize, style.Alignment.WrapText));
                    }
                }
            }
            // The log rows are sorted by their first column, so a.xlsx, b.xlsx and clash.xlsx line
            // up with the expected results whatever order the tool handled them in.
            Assert.Equal(new[] { "Success", "Success", "The header row contains more than one field name 'Name'." }, FormDriver.ReadCsv(Path.Combine(input, "Format Excels.csv")).Skip(1).OrderBy(r => r[0]).Select(r => r[2]));
            form.Close();
        }

        [Fact]
        public void HyperlinkExcelLinksCellsNamingDocumentsAndCopiesThem()
        {
            string input = FormDriver.NewFolder();
            string documents = FormDriver.NewFolder();
            // Report.pdf sits in a subfolder, yet its link below points straight under Documents/,
            // so the search for documents goes into subfolders.
            FormDriver.WriteFile(documents, "sub/Report.pdf", "pdf");
            FormDriver.WriteFile(documents, "Unused.txt", "txt");
            string locked = FormDriver.WriteFile(documents, "Locked.txt", "txt");
            string index = Path.Combine(input, "index.xlsx");
            // Column A holds names without extensions. Report matches Report.pdf, Other matches
            // nothing, Locked matches a file whose copy will fail, and Unused.txt is never named.
            WriteWorkbook(index, "File|Report|Other|Locked");
            Form form = FormDriver.OpenTool("HyperlinkExcel");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "DocumentsPath", documents);

            // A document that another program holds open cannot be copied.
            using (File.Open(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // The click sits inside the using block, so the FileShare.None handle is held for
                // the whole run.
                FormDriver.Click(form);
            }

            using (XLWorkbook workbook = new XLWorkbook(index))
            {
                // Only A2 gets a link; the header, the unmatched name and the document whose copy
                // failed have none.
                Assert.Equal(new[] { null, "Documents/Report.pdf", null, null }, workbook.Worksheet(1).Column(1).CellsUsed().Select(Link));
            }
            // Only the copied document lands in Documents under the input folder; neither the
            // locked nor the unused file is there.
            Assert.Equal(new[] { "Report.pdf" }, Directory.GetFiles(Path.Combine(input, "Documents")).Select(Path.GetFileName));
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Swift Hyperlink.csv"));
            // The Report row holds the workbook path and then the cell address joined to the link
            // target by ' - '.
            Assert.Equal(new[] { index, "A2 - Documents/Report.pdf" }, rows.Single(r => r[1].Contains("Report")));
            // The locked file's row names it without any Documents/ target, which marks the failed
            // copy.
            Assert.Equal(index, rows.Single(r => r[1].Contains("Locked.txt") && !r[1].Contains("Documents/"))[0]);
            // The header plus those two rows, so nothing is logged for 'Other' or for the unused
            // file.
            Assert.Equal(3, rows.Count);
            form.Close();
        }

        [Fact]
        public void RelativityExportMovesNativesAndLinksTheIndex()
        {
            string input = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "NATIVE/0001/DOC0001.pdf", "pdf");
            FormDriver.WriteFile(input, "index.csv", "Control Number,Title\r\nDOC0001,\"Letter, signed\"\r\nDOC0002,Memo\r\n");
            FormDriver.WriteFile(input, "other.csv", "Control Number\r\nDOC0002\r\n");
            Form form = FormDriver.OpenTool("Relativity_Export");
            FormDriver.SetText(form, "InputPath", input);

            FormDriver.Click(form);

            // The native file is moved, not copied: it appears under Documents and is gone from
            // its numbered NATIVE subfolder.
            Assert.True(File.Exists(Path.Combine(input, "Documents", "DOC0001.pdf")));
            Assert.False(File.Exists(Path.Combine(input, "NATIVE", "0001", "DOC0001.pdf")));
            // Each CSV gets its own workbook, and the CSV's name is the second
            // underscore-separated part of the file name. For example, 'x_index_Hyperlinked
            // Index.xlsx' splits to 'index'.
            Assert.Equal(new[] { "index", "other" }, Directory.GetFiles(input, "*_Hyperlinked Index.xlsx").Select(file => Path.GetFileName(file).Split('_')[1]).OrderBy(n => n));
            using (XLWorkbook workbook = new XLWorkbook(Directory.GetFiles(input, "*_index_Hyperlinked Index.xlsx").Single()))
            {
                IXLWorksheet sheet = workbook.Worksheet(1);
                // A header and two data rows give the table A1:B3, so DOC0002 is kept even though
                // it has no native.
                Assert.Equal("A1:B3", sheet.Tables.Single().RangeAddress.ToString());
                // Only the control number that has a native gets a link.
                Assert.Equal(new[] { null, "Documents/DOC0001.pdf", null }, sheet.Column(1).CellsUsed().Select(Link));
                // The quoted comma survives, which shows the CSV is parsed by its quotes and not
                // split on every comma.
                Assert.Equal("Letter, signed", sheet.Cell("B2").GetString());
            }
            form.Close();
        }
    }
}
