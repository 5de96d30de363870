/*
 * Checks the text-extraction and attachment-extraction tools end to end. MakeEml writes a
 * hand-built multipart MIME message, and MakeMsg saves a message through MsgKit. Both add
 * zero-filled attachments of a chosen size, so a test controls the format of each input and the
 * size of every attachment. Results reads the result column from a tool's CSV log. The text test
 * also puts a stub opener first on PATH to catch the file the tool opens after its run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace Toolkit.Tests
{
    public class ExtractTests
    {
        /// <summary>
        /// An .eml with a text body and one attachment of the given size in KB for each name.
        /// </summary>
        private static void MakeEml(string path, params (string Name, int KB)[] attachments)
        {
            // The headers use CRLF and the boundary 'b', so each part below starts with '--b' and
            // the message ends with '--b--'.
            string text = "From: Ann <ann@example.com>\r\nTo: Bob <bob@example.com>\r\nDate: Mon, 6 May 2024 10:00:00 +0000\r\nSubject: Plain mail\r\n"
                + "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b\"\r\n\r\n--b\r\nContent-Type: text/plain\r\n\r\nHello from eml\r\n";
            foreach (var attachment in attachments)
            {
                // Only the size of an attachment matters, since its bytes are all zero: KB * 1024
                // bytes, so 12 gives 12288. The base64 text is wrapped onto short lines.
                text += "--b\r\nContent-Type: application/octet-stream\r\nContent-Disposition: attachment; filename=\"" + attachment.Name + "\"\r\n"
                    + "Content-Transfer-Encoding: base64\r\n\r\n" + Convert.ToBase64String(new byte[attachment.KB * 1024], Base64FormattingOptions.InsertLineBreaks) + "\r\n";
            }
            File.WriteAllText(path, text + "--b--\r\n");
        }

        private static void MakeMsg(string path, params (string Name, int KB)[] attachments)
        {
            // The parent folder is created first, because callers pass paths inside subfolders
            // that do not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (MsgKit.Email email = new MsgKit.Email(new MsgKit.Sender("ann@example.com", "Ann"), "Outlook mail"))
            {
                email.Recipients.AddTo("bob@example.com", "Bob");
                email.BodyText = "Hello from msg";
                email.SentOn = new DateTime(2024, 5, 6, 10, 0, 0, DateTimeKind.Utc);
                foreach (var attachment in attachments)
                {
                    email.Attachments.Add(new MemoryStream(new byte[attachment.KB * 1024]), attachment.Name);
                }
                email.Save(path);
            }
        }

        private static string[] Results(string folder, string log)
        {
            // Skip(1) drops the header, and the fourth column of each row holds the result text,
            // such as 'Success.' or an error.
            return FormDriver.ReadCsv(Path.Combine(folder, log)).Skip(1).Select(row => row[3]).ToArray();
        }

        [Fact]
        public void ExtractTextWritesATextFileBesideEachDocumentOnce()
        {
            string input = FormDriver.NewFolder();
            string sub = Path.Combine(input, "sub");
            // The files placed in sub check that subfolders are searched and that each text file
            // is written beside its own source.
            MakeMsg(Path.Combine(sub, "outlook.msg"));
            FormDriver.WritePdf(Path.Combine(sub, "report.pdf"), "Page one", "Page two");
            using (WordprocessingDocument word = WordprocessingDocument.Create(Path.Combine(sub, "letter.docx"), DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                word.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text("Dear Bob"))), new Paragraph(new Run(new Text("Regards")))));
            }
            using (XLWorkbook workbook = new XLWorkbook())
            {
                // This uses two sheets. The expected text 'Name Age\n42\n' shows the cells of a
                // row joined by a space and one line per used row, carried across sheets.
                workbook.AddWorksheet().Cell("A1").Value = "Name";
                workbook.Worksheet(1).Cell("B1").Value = "Age";
                workbook.AddWorksheet().Cell("B2").Value = 42;
                workbook.SaveAs(Path.Combine(input, "book.xlsx"));
            }
            FormDriver.WriteFile(input, "list.csv", "a,b\r\n1,2\r\n");
            MakeEml(Path.Combine(input, "plain.eml"));
            Form form = FormDriver.OpenTool("ExtractText");
            FormDriver.SetText(form, "InputPath", input);
            // An xdg-open that notes the file it is given.
            string opener = FormDriver.WriteFile(FormDriver.NewFolder(), "xdg-open", "#!/bin/sh\nprintf '%s' \"$1\" > \"$0.txt\"\n");
            // PATH lookup only runs an executable file, and WaitForExit makes sure the mode has
            // changed before the run starts.
            Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The stub's folder goes first so it is found before any other opener, with ':' as the
            // Unix PATH separator.
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(opener) + ":" + path);

            FormDriver.Click(form);

            // PATH is put back straight after the run so later code sees the usual search path.
            Environment.SetEnvironmentVariable("PATH", path);
            // There are six sources: msg, pdf, docx, xlsx, csv and eml.
            Assert.Equal(Enumerable.Repeat("Success.", 6), Results(input, "Extract Text.csv"));
            // This gives the stub, started by the tool, time to write its note before the note is
            // read.
            FormDriver.Pump(500);
            // The stub saved its first argument to opener + '.txt', so this checks that the tool
            // opened its own CSV log.
            Assert.Equal(Path.Combine(input, "Extract Text.csv"), File.ReadAllText(opener + ".txt"));
            // Maps each source name in the first column to the sixth column, which holds the text
            // file's path relative to the input folder.
            var loadPaths = FormDriver.ReadCsv(Path.Combine(input, "Extract Text.csv")).ToDictionary(row => row[0], row => row[5]);
            Assert.Equal(".\\book.txt", loadPaths["book.xlsx"]);
            Assert.Equal("." + Path.DirectorySeparatorChar + "sub\\report.txt", loadPaths["report.pdf"]);
            // CRLF is folded to LF, so the comparisons hold whichever line end the tool writes.
            Func<string, string> text = name => File.ReadAllText(Path.Combine(input, name + ".txt")).Replace("\r\n", "\n");
            // PDF pages are joined by one line break with none at the end, unlike the docx
            // paragraphs below, which each end with one.
            Assert.Equal("Page one\nPage two", text("sub/report"));
            Assert.Equal("Dear Bob\nRegards\n", text("sub/letter"));
            Assert.Equal("Name Age\n42\n", text("book"));
            Assert.Equal("a,b\n1,2\n", text("list"));
            // In this pattern the Cc line is empty, Sent only has to be non-empty, and a blank
            // line separates the headers from the body.
            Assert.Matches("From: .*ann@example.com.*\nTo: .*bob@example.com.*\nCc: \nSent: .+\nSubject: Plain mail\n\nHello from eml", text("plain"));
            Assert.Matches("From: .*ann@example.com.*\nTo: .*bob@example.com.*\nCc: \nSent: .+\nSubject: Outlook mail\n\nHello from msg", text("sub/outlook"));

            // A second run over the same folder must leave all six existing text files alone and
            // report each one.
            FormDriver.Click(form);

            Assert.Equal(6, Results(input, "Extract Text.csv").Count(result => result == "Error - Text File Already Exists"));
            // Messages holds the text of every message box that was closed during the click.
            Assert.Contains("Process completed with 6 error(s). Please refer to CSV file.", FormDriver.Messages);
            form.Close();
        }

        [Fact]
        public void ExtractAttachmentsSavesTheLargeAttachmentsUnderEachProfile()
        {
            string input = FormDriver.NewFolder();
            // Each message pairs a larger attachment with a small .png one, and only the larger
            // attachments are expected on disk.
            MakeEml(Path.Combine(input, "mail.eml"), ("big.bin", 12), ("logo.png", 1));
            MakeMsg(Path.Combine(input, "sub", "note.msg"), ("large.pdf", 11), ("icon.png", 2));
            // Text that is not a real message file, to get an error row in the log.
            FormDriver.WriteFile(input, "broken.msg", "not an e-mail");
            Form form = FormDriver.OpenTool("Extract_Attachments");
            FormDriver.SetText(form, "InputPath", input);

            // Each profile names the saved file differently, so three runs over the same input
            // leave three copies side by side. For example, big.bin from mail.eml becomes
            // mail_big.bin, then mail_0001.bin, then big.bin.
            foreach (string profile in new[] { "Email Name_Attachment Name", "Email Name_0001", "Attachment Name" })
            {
                FormDriver.SetText(form, "NamingProfile", profile);
                FormDriver.Click(form);
            }

            // Saved attachments sit beside their message, so the second message's attachments land
            // in sub.
            Assert.Equal(new[] { "big.bin", "mail_0001.bin", "mail_big.bin" }, Directory.GetFiles(input, "*.bin").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(new[] { "large.pdf", "note_0001.pdf", "note_large.pdf" }, Directory.GetFiles(Path.Combine(input, "sub"), "*.pdf").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Empty(Directory.GetFiles(input, "*.png", SearchOption.AllDirectories));
            // The saved file has exactly the 12 * 1024 bytes the attachment was built with.
            Assert.Equal(12 * 1024, new FileInfo(Path.Combine(input, "big.bin")).Length);
            // The log is read after the last run. Sorting on the message name in the third column
            // puts the broken.msg row first, then mail.eml's row, then the row for the message in
            // sub.
            var rows = FormDriver.ReadCsv(Path.Combine(input, "Extract Attachments.csv")).Skip(1).OrderBy(row => row[2], StringComparer.Ordinal).ToList();
            Assert.StartsWith("Error - ", rows[0][1]);
            // A good row gives the attachment name, its full saved path and the message it came
            // from, here named by the last profile.
            Assert.Equal(new[] { "big.bin", Path.Combine(input, "big.bin"), "mail.eml" }, rows[1].Take(3));
            Assert.Equal("large.pdf", rows[2][0]);
            form.Close();
        }
    }
}
