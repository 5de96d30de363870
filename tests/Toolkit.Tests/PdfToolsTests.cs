/*
 * Tests Resize_PDFs, Stamp_PDFs, WatermarkPDFs and Flatten_PDFs by building iTextSharp PDFs with a
 * known word at a known place and reading each tool's output back with PdfPig. MakeInput gives
 * every test the same tree: a two-page PDF two folders deep and a text file named x.pdf, so each
 * run also has one file that must fail. FindWord checks that the page is still A4 wide before
 * returning the single matching word, and the tests then assert on its position, font, size and
 * colour, on the mirrored output path and on the CSV log rows for the good and the bad file.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using iTextSharp.text.pdf;
using UglyToad.PdfPig.Content;
using Xunit;

namespace Toolkit.Tests
{
    public class PdfToolsTests
    {
        /// <summary>
        /// An A4 PDF with "Hello" at (100, 700) on each page, and with a filled text field if asked.
        /// </summary>
        private static void MakePdf(string path, int pages, bool field = false)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                document.Open();
                for (int page = 1; page <= pages; page++)
                {
                    document.NewPage();
                    PdfContentByte content = writer.DirectContent;
                    content.BeginText();
                    content.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false), 12);
                    // "Hello" at x = 100, y = 700 in 12 point Helvetica is the fixed reference
                    // that the resize and stamp tests measure against.
                    content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "Hello", 100, 700, 0);
                    content.EndText();
                }
                if (field)
                {
                    // The field is added once, after the page loop, so it lands on the last page,
                    // and its value "Filled" later shows whether flattening drew it into the page
                    // content.
                    TextField text = new TextField(writer, new iTextSharp.text.Rectangle(100, 500, 300, 530), "name") { Text = "Filled" };
                    writer.AddAnnotation(text.GetTextField());
                }
                document.Close();
            }
        }

        /// <summary>
        /// Returns the input root, a new empty output folder and the path of the good PDF.
        /// </summary>
        private static (string input, string output, string pdf) MakeInput(string name)
        {
            string input = FormDriver.NewFolder();
            string pdf = Path.Combine(input, "sub", "deeper", name + ".pdf");
            MakePdf(pdf, 2);
            FormDriver.WriteFile(input, "x.pdf", "not a PDF");
            return (input, FormDriver.NewFolder(), pdf);
        }

        private static Word FindWord(string pdf, int page, string text)
        {
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(pdf))
            {
                // 595 is the A4 width in points, compared with no decimal places, so a tool that
                // resizes content must leave the page size as it was.
                Assert.Equal(595, document.GetPage(page).Width, 0);
                // Single fails the test if the word is missing or appears more than once on the
                // page.
                return document.GetPage(page).GetWords().Single(word => word.Text == text);
            }
        }

        private static Form OpenTool(string name, string input, string output)
        {
            Form form = FormDriver.OpenTool(name);
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "OutputPath", output);
            return form;
        }

        [Fact]
        public void ResizePdfsShrinksTheContentOnAnUnchangedPage()
        {
            var (input, output, _) = MakeInput("a");
            Form form = OpenTool("Resize_PDFs", input, output);
            // The spin edit sets the scale to 50 percent.
            FormDriver.Find<SpinEdit>(form, "spinEdit1").Value = 50;

            FormDriver.Click(form);
            // A second run on the same form reaches its hidden progress panel from a new thread.
            FormDriver.Click(form, timeoutSeconds: 20);

            // Centred at 50%: x = 100 * 0.5 + 297.5 * 0.5.
            Assert.Equal(198.75, FindWord(Path.Combine(output, "sub", "deeper", "a.pdf"), 2, "Hello").BoundingBox.Left, 1);
            // In this log column 0 is the file name without its extension and column 2 the result
            // with the page count.
            var rows = FormDriver.ReadCsv(Path.Combine(output, "Swift Resize PDFs.csv"));
            Assert.Equal("Success - 2 Pages Resized", rows.Single(r => r[0] == "a")[2]);
            Assert.DoesNotContain("Success", rows.Single(r => r[0] == "x")[2]);
            form.Close();
        }

        /// <summary>
        /// File ABC.0009 has two pages. "4-Digit Underscore" suffixes every page (_0001, _0002),
        /// the "from 2nd Page" profile leaves page 1 with the bare ID, and "Standard Document ID"
        /// counts the ID up per page, so page 2 reads ABC.0010.
        /// </summary>
        [Theory]
        [InlineData("4-Digit Underscore", "ABC.0009_0001", "ABC.0009_0002")]
        [InlineData("4-Digit Underscore (from 2nd Page)", "ABC.0009", "ABC.0009_0002")]
        [InlineData("Standard Document ID", "ABC.0009", "ABC.0010")]
        public void StampPdfsStampsEachPageByItsProfile(string profile, string first, string second)
        {
            var (input, output, _) = MakeInput("ABC.0009");
            Form form = OpenTool("Stamp_PDFs", input, output);
            FormDriver.SetText(form, "StampProfile", profile);
            FormDriver.SetText(form, "PositionProfile", "Bottom-Left");
            FormDriver.SetText(form, "FontProfile", "Courier-Bold");
            FormDriver.Find<ColorEdit>(form, "ColourProfile").Color = Color.Red;

            FormDriver.Click(form);

            string pdf = Path.Combine(output, "sub", "deeper", "ABC.0009.pdf");
            Assert.Equal(first, FindWord(pdf, 1, first).Text);
            Word stamp = FindWord(pdf, 2, second);
            // Bottom-Left puts the stamp within 20 points of the page's lower left corner.
            Assert.True(stamp.BoundingBox.Left < 20 && stamp.BoundingBox.Bottom < 20);
            Assert.Contains("Courier-Bold", stamp.Letters[0].FontName);
            // The test sets no size, so the 10 point size comes from the form as it opens.
            Assert.Equal(10, stamp.Letters[0].PointSize, 1);
            // Red is read back as (1, 0, 0) because PDF colour values range from 0 to 1.
            Assert.Equal((1.0, 0.0, 0.0), stamp.Letters[0].Color.ToRGBValues());
            // Scale PDF leaves a margin for the stamp: the content moves towards the centre.
            Assert.True(FindWord(pdf, 2, "Hello").BoundingBox.Left > 100);
            // The one error counted is the x.pdf text file.
            Assert.Contains("1 error(s)", FormDriver.Messages.Single());
            form.Close();
        }

        [Fact]
        public void WatermarkPdfsWritesTheTextInTheCentreAndLogsUnderItsHeadings()
        {
            var (input, output, _) = MakeInput("a");
            Form form = OpenTool("WatermarkPDFs", input, output);
            // The form opens with a font size of 36, which the test keeps and checks on the drawn
            // letters.
            Assert.Equal(36, FormDriver.Find<SpinEdit>(form, "FontSize").Value);
            FormDriver.SetText(form, "PositionProfile", "Centre-Centre");

            FormDriver.Click(form);

            Word mark = FindWord(Path.Combine(output, "sub", "deeper", "a.pdf"), 2, "DRAFT");
            // 297.5 is half of the 595 point width, so the word's horizontal midpoint lies on the
            // page's centre line.
            Assert.Equal(297.5, (mark.BoundingBox.Left + mark.BoundingBox.Right) / 2, 0);
            Assert.Equal(36, mark.Letters[0].PointSize, 1);
            var rows = FormDriver.ReadCsv(Path.Combine(output, "Swift Watermark PDFs.csv"));
            // The watermark log has four headings, putting the output path in column 2 and the
            // result in column 3.
            Assert.Equal(new[] { "File Name", "Input Path", "Output Path", "Result" }, rows[0]);
            Assert.Equal("Success - 2 Pages Stamped", rows.Single(r => r[0] == "a")[3]);
            Assert.EndsWith("a.pdf", rows.Single(r => r[0] == "a")[2]);
            Assert.DoesNotContain("Success", rows.Single(r => r[0] == "x")[3]);
            form.Close();
        }

        [Fact]
        public void FlattenPdfsFlattensFormFieldsInPlaceAndLogsUnderItsOwnName()
        {
            // No output folder is set: flattening rewrites each PDF where it lies and writes its
            // log into the input folder.
            var (input, _, _) = MakeInput("plain");
            string pdf = Path.Combine(input, "sub", "deeper", "form.pdf");
            MakePdf(pdf, 1, true);
            Form form = FormDriver.OpenTool("Flatten_PDFs");
            FormDriver.SetText(form, "InputPath", input);

            FormDriver.Click(form);

            PdfReader reader = new PdfReader(pdf);
            // No form fields remain, yet "Filled" is still found as page text, so the field's
            // value was drawn into the page.
            Assert.Empty(reader.AcroFields.Fields);
            reader.Close();
            Assert.Equal("Filled", FindWord(pdf, 1, "Filled").Text);
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Flatten PDFs.csv"));
            // This log keys rows by the file name with its extension, unlike the resize log.
            Assert.Equal("Success", rows.Single(r => r[0] == "form.pdf")[2]);
            Assert.Contains("1 error(s)", FormDriver.Messages.Single());
            form.Close();
        }
    }
}
