/*
 * Drives two tools end to end through FormDriver: OCR_PDFs on scanned PDFs and Create_Placeholders
 * on native files. Each test builds input folders on disk, sets the form's text boxes and check
 * boxes, clicks, and then checks the files and the CSV log the tool leaves. WriteScannedPdf makes
 * PDFs that hold only a picture of their words, so PdfWords, which reads text through the external
 * pdftotext program, can find words only once OCR has added a text layer. pdftotext must be
 * reachable on the path for these tests to run.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Toolkit.Tests
{
    public class OcrAndPlaceholderTests
    {
        /// <summary>
        /// Two good PDFs in separate subfolders and a text file named broken.pdf: the output must
        /// keep the subfolder layout, and the tool must finish the good files although one fails.
        /// </summary>
        [Fact]
        public void OcrPdfsWritesSearchableCopiesAndLogsABrokenPdfAsFailed()
        {
            string input = FormDriver.NewFolder();
            string output = FormDriver.NewFolder();
            WriteScannedPdf(Path.Combine(input, "first", "one.pdf"), "HARBOUR LANTERN");
            WriteScannedPdf(Path.Combine(input, "second", "two.pdf"), "MEADOW PUZZLE");
            FormDriver.WriteFile(input, "second/broken.pdf", "not a pdf");
            Form form = FormDriver.OpenTool("OCR_PDFs");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "OutputPath", output);

            FormDriver.Click(form);

            // These words come from pdftotext, so they exist only if OCR put a text layer over the
            // picture.
            Assert.Equal(new[] { "HARBOUR", "LANTERN" }, PdfWords(Path.Combine(output, "first", "one.pdf")));
            Assert.Equal(new[] { "MEADOW", "PUZZLE" }, PdfWords(Path.Combine(output, "second", "two.pdf")));
            var rows = FormDriver.ReadCsv(Path.Combine(output, "OCR Results.csv"));
            // Four rows with three input files leaves one header row and one row per file.
            Assert.Equal(4, rows.Count);
            // Column 2 of a row holds the output path and column 3 the result, which is "Success"
            // only for a file that worked.
            Assert.Equal(Path.Combine(output, "first", "one.pdf"), rows.Single(r => r[0] == "one.pdf")[2]);
            Assert.NotEqual("Success", rows.Single(r => r[0] == "broken.pdf")[3]);
            Assert.Contains("1 error(s)", FormDriver.Messages.Single());
            form.Close();
        }

        /// <summary>
        /// Runs the tool twice on one form: first with a filter and deletion off, then over every
        /// file with deletion on, so the second run also checks that settings changed between
        /// clicks take effect.
        /// </summary>
        [Fact]
        public void CreatePlaceholdersWritesAPdfBesideEachNativeAndDeletesNativesWhenTicked()
        {
            string filtered = FormDriver.NewFolder();
            FormDriver.WriteFile(filtered, "kept.docx", "d");
            FormDriver.WriteFile(filtered, "sub/book.xlsx", "x");
            string all = FormDriver.NewFolder();
            FormDriver.WriteFile(all, "letter.docx", "d");
            FormDriver.WriteFile(all, "sub/book.xlsx", "x");
            FormDriver.WriteFile(all, "sub/deeper/mail.msg", "m");
            FormDriver.WriteFile(all, "scan.pdf", "p");
            // A folder where its placeholder would go makes this one fail.
            FormDriver.WriteFile(all, "clash.docx", "c");
            Directory.CreateDirectory(Path.Combine(all, "clash.pdf"));
            Form form = FormDriver.OpenTool("Create_Placeholders");
            FormDriver.SetText(form, "InputPath", filtered);
            // With "*.docx" the workbook in sub is skipped, so no book.pdf appears and the log
            // holds only a header and the kept.docx row.
            FormDriver.SetText(form, "ExtensionFilter", "*.docx");
            FormDriver.Find<CheckBox>(form, "DeleteNatives").Checked = false;

            FormDriver.Click(form);

            Assert.True(File.Exists(Path.Combine(filtered, "kept.docx")));
            Assert.False(File.Exists(Path.Combine(filtered, "sub", "book.pdf")));
            Assert.Equal(2, FormDriver.ReadCsv(Path.Combine(filtered, "Create Placeholders.csv")).Count);
            // A placeholder's text starts with the native's full file name followed by "Document
            // could"; Take(3) ignores the rest of the sentence.
            Assert.Equal(new[] { "kept.docx", "Document", "could" }, PdfWords(Path.Combine(filtered, "kept.pdf")).Take(3));
            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(Path.Combine(filtered, "kept.pdf"));
            Assert.Equal(1, reader.NumberOfPages);
            // The placeholder is one page, checked as A4 by its height in points.
            Assert.Equal(iTextSharp.text.PageSize.A4.Height, reader.GetPageSize(1).Height);
            reader.Close();

            FormDriver.SetText(form, "InputPath", all);
            FormDriver.SetText(form, "ExtensionFilter", "*.*");
            FormDriver.Find<CheckBox>(form, "DeleteNatives").Checked = true;

            FormDriver.Click(form);

            // Each deleted native leaves a PDF named after it, and a native that is already a PDF
            // gets ".pdf" appended, so scan.pdf becomes scan.pdf.pdf. clash.docx stays because its
            // placeholder could not be written, and the clash.pdf folder is not listed because
            // GetFiles returns files only.
            Assert.Equal(new[] { "book.pdf", "clash.docx", "letter.pdf", "mail.pdf", "scan.pdf.pdf" }, Directory.GetFiles(all, "*", SearchOption.AllDirectories)
                .Select(Path.GetFileName).Where(name => name != "Create Placeholders.csv").OrderBy(name => name));
            Assert.Equal(new[] { "scan.pdf", "Document", "could" }, PdfWords(Path.Combine(all, "scan.pdf.pdf")).Take(3));
            var rows = FormDriver.ReadCsv(Path.Combine(all, "Create Placeholders.csv"));
            // Six rows are a header plus one for each of the five natives, the failed one
            // included.
            Assert.Equal(6, rows.Count);
            string[] failed = rows.Single(row => row[0] == "clash.docx");
            // In the failed row, column 2 names the clashing path and column 3 is empty.
            Assert.Contains("clash.pdf", failed[2]);
            Assert.Equal("", failed[3]);
            form.Close();
        }

        /// <summary>
        /// A PDF whose only page is a picture of the words, as a scanner makes it.
        /// </summary>
        private static void WriteScannedPdf(string path, string words)
        {
            // The picture is 1200 by 300 pixels drawn onto a 288 by 72 point page with no margins,
            // so it fills the page at 1200 / (288 / 72) = 300 pixels per inch, keeping the 4:1
            // shape.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap bitmap = new Bitmap(1200, 300))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (MemoryStream png = new MemoryStream())
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(words, new Font(FontFamily.GenericSansSerif, 48), Brushes.Black, 40, 100);
                // The picture is encoded as PNG in memory, and iTextSharp builds its image from
                // those bytes.
                bitmap.Save(png, ImageFormat.Png);
                iTextSharp.text.Document document = new iTextSharp.text.Document(new iTextSharp.text.Rectangle(288, 72), 0, 0, 0, 0);
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
                document.Open();
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(png.ToArray());
                image.ScaleAbsolute(288, 72);
                document.Add(image);
                document.Close();
            }
        }

        private static string[] PdfWords(string path)
        {
            // The "-" argument makes pdftotext write the text to standard output, and the path is
            // quoted so folders with spaces pass as one argument.
            using (Process process = Process.Start(new ProcessStartInfo("pdftotext", "\"" + path + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Output is read to the end before WaitForExit so the child never blocks on a full
                // pipe.
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A null separator splits on any white space, and dropping empty entries makes
                // line breaks and layout irrelevant to the word list.
                return text.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }
}
