using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace SwiftToolkit
{
    /// <summary>
    /// Shared helpers of the tool windows. The forms call the control helpers from their worker
    /// threads, so each of those runs its work on the control's own thread.
    /// </summary>
    public static class SwiftBank
    {
        #region Controls
        /// <summary>
        /// Runs the function on the thread of the control's window and returns its result. (A hidden
        /// control may have no handle yet, and so no thread of its own: its window's thread is used.)
        /// </summary>
        private static T OnControlThread<T>(Control control, Func<T> function)
        {
            Control window = control.TopLevelControl ?? control;
            if (window.InvokeRequired)
            {
                return (T)window.Invoke(function);
            }
            return function();
        }

        /// <summary>
        /// Enables or disables a control.
        /// </summary>
        public static void UIChange(Control control, bool enabled)
        {
            OnControlThread(control, () => control.Enabled = enabled);
        }

        /// <summary>
        /// Sets the progress panel's caption and description, and shows or hides it.
        /// </summary>
        public static void ProgressSpinnerManager(ProgressPanel progressPanel, string caption, string description, bool visible)
        {
            OnControlThread(progressPanel, () =>
            {
                progressPanel.Caption = caption;
                progressPanel.Description = description;
                progressPanel.Visible = visible;
                return visible;
            });
        }

        /// <summary>
        /// Shows a modal error message on the thread of the program's open window. (Shown with that
        /// window as its owner, Mono may crash as the program exits.)
        /// </summary>
        public static void CustomErrorMessage(string caption, string message)
        {
            Form owner = Application.OpenForms.Cast<Form>().LastOrDefault();
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke(new Action(() => MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error)));
                return;
            }
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static string GetStringFromTextBox(TextEdit textEdit)
        {
            return OnControlThread(textEdit, () => textEdit.Text);
        }

        public static int GetIntFromSpinEdit(SpinEdit spinEdit)
        {
            return OnControlThread(spinEdit, () => (int)spinEdit.Value);
        }

        public static bool GetBoolFromCheckBox(CheckEdit checkEdit)
        {
            return OnControlThread(checkEdit, () => checkEdit.Checked);
        }

        /// <summary>
        /// The selected item's text, as it stands in the list.
        /// </summary>
        public static string GetStringFromComboBox(ComboBoxEdit comboBoxEdit)
        {
            return OnControlThread(comboBoxEdit, () => comboBoxEdit.Text);
        }

        /// <summary>
        /// The memo's lines, leaving out blank ones.
        /// </summary>
        public static string[] GetStringArrayFromRichText(MemoEdit memoEdit)
        {
            return OnControlThread(memoEdit, () => memoEdit.Text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None)
                .Where(line => line.Trim().Length > 0).ToArray());
        }

        public static string GetStringFromRichText(MemoEdit memoEdit)
        {
            return OnControlThread(memoEdit, () => memoEdit.Text);
        }
        #endregion

        #region Paths
        /// <summary>
        /// Lets the user choose a folder and puts it into the box.
        /// </summary>
        public static void OpenFolderBrowser(TextEdit textEdit)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = textEdit.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textEdit.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// True when the box names an existing folder.
        /// </summary>
        public static bool CheckIfPathIsValid(TextEdit textEdit)
        {
            string path = GetStringFromTextBox(textEdit);
            return path.Trim().Length > 0 && Directory.Exists(path);
        }

        /// <summary>
        /// The output root plus the file's path below the input root, with its folder created.
        /// With an empty output root, the relative part alone (starting with a separator), and nothing is created.
        /// </summary>
        public static string CalculateOutputFilePath(string outputRoot, string inputRoot, string file)
        {
            string relative = file.Substring(inputRoot.TrimEnd('\\', '/').Length);
            if (!relative.StartsWith("\\") && !relative.StartsWith("/"))
            {
                relative = "\\" + relative;
            }
            if (outputRoot == "")
            {
                return relative;
            }
            string outputFile = outputRoot.TrimEnd('\\', '/') + relative;
            Directory.CreateDirectory(Path.GetDirectoryName(outputFile));
            return outputFile;
        }

        /// <summary>
        /// As CalculateOutputFilePath, for the file's folder, without a trailing separator.
        /// </summary>
        public static string CalculateOutputDirectoryPath(string outputRoot, string inputRoot, string file)
        {
            string outputFile = CalculateOutputFilePath(outputRoot, inputRoot, file);
            int separator = Math.Max(outputFile.LastIndexOf('\\'), outputFile.LastIndexOf('/'));
            return separator < 0 ? "" : outputFile.Substring(0, separator);
        }
        #endregion

        #region Files
        /// <summary>
        /// Writes the table as CSV: a header row, then the rows, quoting fields that need it.
        /// </summary>
        public static void SaveAsCSV(DataTable dataTable, string path)
        {
            StringBuilder csv = new StringBuilder();
            csv.AppendLine(string.Join(",", dataTable.Columns.Cast<DataColumn>().Select(column => CSVField(column.ColumnName))));
            foreach (DataRow row in dataTable.Rows)
            {
                csv.AppendLine(string.Join(",", row.ItemArray.Select(field => CSVField(Convert.ToString(field)))));
            }
            File.WriteAllText(path, csv.ToString());
        }

        private static string CSVField(string field)
        {
            if (field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + field.Replace("\"", "\"\"") + "\"";
            }
            return field;
        }

        /// <summary>
        /// Opens the file with the desktop's program for it.
        /// </summary>
        public static void OpenCSV(string path)
        {
            // Mono's shell execute opens no documents: on Linux the desktop's opener is xdg-open,
            // which reads no backslashes as separators.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + path.Replace('\\', '/') + "\"");
                return;
            }
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// The file's MD5 hash as 32 lower-case hex digits.
        /// </summary>
        public static string CalculateMD5(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// The PDF's page count; throws on a file that cannot be read as a PDF.
        /// </summary>
        public static int GetPDFPageCount(string path)
        {
            PdfReader reader = new PdfReader(path);
            try
            {
                return reader.NumberOfPages;
            }
            finally
            {
                reader.Close();
            }
        }
        #endregion

        #region PDF Tools
        /// <summary>
        /// Lets go of an object once it is closed: a COM object is released, a disposable one
        /// disposed. Never throws.
        /// </summary>
        public static void ReleaseObject(object obj)
        {
            try
            {
                if (obj != null && Marshal.IsComObject(obj))
                {
                    Marshal.ReleaseComObject(obj);
                }
                else if (obj is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The combo box's text, for the forms that read a combo box as a text box.
        /// </summary>
        public static string GetStringFromTextBox(ComboBoxEdit comboBoxEdit)
        {
            return GetStringFromComboBox(comboBoxEdit);
        }

        /// <summary>
        /// Shrinks the page's content to scale per cent, centred on the unchanged page.
        /// </summary>
        public static void ResizePage(int page, PdfReader reader, PdfStamper stamper, int scale)
        {
            ShrinkContent(reader, page, scale / 100f);
        }

        /// <summary>
        /// Writes the text on the page at the position ("Top-Right", ..., "Bottom-Left") in the
        /// standard PDF font. With scale, the content is first shrunk so that the stamp sits in the
        /// freed margin. An empty text leaves the page as it is.
        /// </summary>
        public static void StampPage(string position, string text, int page, string fontName, int fontSize, System.Drawing.Color colour, PdfReader reader, PdfStamper stamper, bool scale)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            Rectangle box = reader.GetPageSizeWithRotation(page);
            if (scale)
            {
                ShrinkContent(reader, page, 1 - 4f * fontSize / box.Height);
            }
            string[] parts = position.Split('-');
            int align = parts[1] == "Left" ? Element.ALIGN_LEFT : parts[1] == "Right" ? Element.ALIGN_RIGHT : Element.ALIGN_CENTER;
            float x = align == Element.ALIGN_LEFT ? box.Left + fontSize : align == Element.ALIGN_RIGHT ? box.Right - fontSize : (box.Left + box.Right) / 2;
            float y = parts[0] == "Top" ? box.Top - 1.4f * fontSize : parts[0] == "Bottom" ? box.Bottom + 0.7f * fontSize : (box.Bottom + box.Top) / 2 - fontSize / 3f;
            PdfContentByte content = stamper.GetOverContent(page);
            content.BeginText();
            content.SetFontAndSize(BaseFont.CreateFont(fontName, BaseFont.CP1252, BaseFont.NOT_EMBEDDED), fontSize);
            content.SetColorFill(new BaseColor(colour));
            content.ShowTextAligned(align, text, x, y, 0);
            content.EndText();
        }

        /// <summary>
        /// The stamp of the page under the profile; an unknown profile stamps nothing.
        /// "Standard Document ID" raises the number that ends the name by page - 1, keeping its width.
        /// </summary>
        public static string CalculateStamp(string profile, string fileName, int page)
        {
            switch (profile)
            {
                case "4-Digit Underscore":
                    return fileName + "_" + page.ToString("D4");
                case "4-Digit Underscore (from 2nd Page)":
                    return page == 1 ? fileName : fileName + "_" + page.ToString("D4");
                case "Standard Document ID":
                    Match number = Regex.Match(fileName, @"\d+$");
                    if (!number.Success)
                    {
                        throw new FormatException(fileName + " does not end in a number.");
                    }
                    return fileName.Substring(0, number.Index) + (long.Parse(number.Value) + page - 1).ToString("D" + number.Length);
                default:
                    return "";
            }
        }

        /// <summary>
        /// As StampPage without scaling; the position may also be "Centre-Centre".
        /// </summary>
        public static void WatermarkPDF(string position, string text, int page, string fontName, int fontSize, System.Drawing.Color colour, PdfReader reader, PdfStamper stamper)
        {
            StampPage(position, text, page, fontName, fontSize, colour, reader, stamper, false);
        }

        /// <summary>
        /// Flattens the PDF's form fields into its pages and writes it back in place; throws on failure.
        /// </summary>
        public static void FlattenPDF(string path)
        {
            PdfReader reader = new PdfReader(File.ReadAllBytes(path));
            try
            {
                MemoryStream output = new MemoryStream();
                PdfStamper stamper = new PdfStamper(reader, output);
                stamper.FormFlattening = true;
                stamper.Close();
                File.WriteAllBytes(path, output.ToArray());
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Scales the page's content by the factor about the centre of its crop box.
        /// </summary>
        private static void ShrinkContent(PdfReader reader, int page, float scale)
        {
            Rectangle box = reader.GetCropBox(page);
            string start = string.Format(CultureInfo.InvariantCulture, "q {0} 0 0 {0} {1} {2} cm\n", scale, (box.Left + box.Right) / 2 * (1 - scale), (box.Bottom + box.Top) / 2 * (1 - scale));
            reader.SetPageContent(page, Encoding.ASCII.GetBytes(start).Concat(reader.GetPageContent(page)).Concat(Encoding.ASCII.GetBytes("\nQ")).ToArray());
        }
        #endregion

        #region Excel
        /// <summary>
        /// Writes the CSV's rows and fields as a workbook of one sheet; throws on failure.
        /// </summary>
        public static void ConvertCSVToExcel(string csvPath, string xlsxPath)
        {
            using (Syncfusion.XlsIO.ExcelEngine excelEngine = new Syncfusion.XlsIO.ExcelEngine())
            {
                Syncfusion.XlsIO.IWorkbook workbook = excelEngine.Excel.Workbooks.Open(csvPath);
                workbook.SaveAs(xlsxPath, Syncfusion.XlsIO.ExcelSaveType.SaveAsXLS);
            }
        }
        #endregion

        #region OCR
        /// <summary>
        /// Writes a searchable copy of the PDF at CalculateOutputFilePath(outputRoot, inputRoot, file):
        /// pdftoppm renders its pages, and tesseract lays the recognised English text over each page image.
        /// Throws when either program fails.
        /// </summary>
        public static void OCRPDF(string inputRoot, string outputRoot, string file)
        {
            string outputFile = CalculateOutputFilePath(outputRoot, inputRoot, file);
            string workFolder = Path.Combine(Path.GetTempPath(), "ocr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workFolder);
            try
            {
                RunProgram("pdftoppm", "-r", "300", "-png", file, Path.Combine(workFolder, "page"));
                string pageList = Path.Combine(workFolder, "pages.txt");
                File.WriteAllLines(pageList, Directory.GetFiles(workFolder, "page*.png").OrderBy(page => page));
                RunProgram("tesseract", pageList, Path.Combine(workFolder, "searchable"), "-l", "eng", "--dpi", "300", "pdf");
                File.Copy(Path.Combine(workFolder, "searchable.pdf"), outputFile, true);
            }
            finally
            {
                Directory.Delete(workFolder, true);
            }
        }

        /// <summary>
        /// Runs the program with the arguments and waits for it; throws with its error output when it fails.
        /// </summary>
        private static void RunProgram(string program, params string[] arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(program, string.Join(" ", arguments.Select(argument => "\"" + argument.Replace("\"", "\\\"") + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(startInfo))
            {
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new Exception(program + " failed (exit code " + process.ExitCode + "): " + errors.Trim().Replace("\n", "; "));
                }
            }
        }
        #endregion

        #region Text Extraction
        /// <summary>
        /// The text of every page, in order, the pages that have text on lines of their own; empty
        /// when no page has text.
        /// </summary>
        public static string GetTextFromPDF(string path)
        {
            Syncfusion.Pdf.Parsing.PdfLoadedDocument document = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(path);
            try
            {
                return string.Join(Environment.NewLine, document.Pages.Select(page => page.ExtractText(out Syncfusion.Pdf.TextLines textLines)).Where(text => text.Length > 0));
            }
            finally
            {
                document.Close(true);
            }
        }

        /// <summary>
        /// The document's text, each paragraph on its own line.
        /// </summary>
        public static string GetTextFromWord(string path)
        {
            Syncfusion.DocIO.DLS.WordDocument document = new Syncfusion.DocIO.DLS.WordDocument(path);
            try
            {
                return document.GetText();
            }
            finally
            {
                document.Close();
            }
        }

        /// <summary>
        /// One table for each worksheet, named after it, holding the text of its used range's cells.
        /// </summary>
        public static DataTable[] ExcelToDataTable(string path)
        {
            using (Syncfusion.XlsIO.ExcelEngine excelEngine = new Syncfusion.XlsIO.ExcelEngine())
            {
                return excelEngine.Excel.Workbooks.Open(path).Worksheets.Select(worksheet =>
                {
                    DataTable table = new DataTable(worksheet.Name);
                    Syncfusion.XlsIO.IRange used = worksheet.UsedRange;
                    foreach (Syncfusion.XlsIO.IRange cell in worksheet.UsedCells)
                    {
                        while (table.Columns.Count <= cell.Column - used.Column)
                        {
                            table.Columns.Add();
                        }
                        while (table.Rows.Count <= cell.Row - used.Row)
                        {
                            table.Rows.Add(table.NewRow());
                        }
                        table.Rows[cell.Row - used.Row][cell.Column - used.Column] = cell.Text;
                    }
                    return table;
                }).ToArray();
            }
        }

        /// <summary>
        /// The e-mail's (.msg or .eml) sender, recipients, date and subject lines, a blank line,
        /// then its body as text (an HTML-only body without its tags).
        /// </summary>
        public static StringBuilder GetTextFromEmail(string path)
        {
            StringBuilder text = new StringBuilder();
            if (Path.GetExtension(path).ToLower() == ".msg")
            {
                using (MsgReader.Outlook.Storage.Message message = new MsgReader.Outlook.Storage.Message(path))
                {
                    text.AppendLine("From: " + message.GetEmailSender(false, false));
                    text.AppendLine("To: " + message.GetEmailRecipients(MsgReader.Outlook.RecipientType.To, false, false));
                    text.AppendLine("Cc: " + message.GetEmailRecipients(MsgReader.Outlook.RecipientType.Cc, false, false));
                    text.AppendLine("Sent: " + message.SentOn);
                    text.AppendLine("Subject: " + message.Subject);
                    text.AppendLine();
                    text.Append(message.BodyText ?? HtmlToText(message.BodyHtml));
                }
                return text;
            }
            MsgReader.Mime.Message email = MsgReader.Mime.Message.Load(new FileInfo(path));
            text.AppendLine("From: " + email.Headers.From);
            text.AppendLine("To: " + string.Join("; ", email.Headers.To));
            text.AppendLine("Cc: " + string.Join("; ", email.Headers.Cc));
            text.AppendLine("Sent: " + email.Headers.DateSent.ToLocalTime());
            text.AppendLine("Subject: " + email.Headers.Subject);
            text.AppendLine();
            text.Append(email.TextBody?.GetBodyAsText() ?? HtmlToText(email.HtmlBody?.GetBodyAsText()));
            return text;
        }

        /// <summary>
        /// Saves each attachment of at least kbMinimum KB beside the e-mail, named by the profile
        /// ("Email Name_Attachment Name", "Email Name_0001" or "Attachment Name"), and fills the
        /// row: the attachments' names and output paths, joined, and the e-mail's name and path.
        /// An e-mail that cannot be read gets the error as its output path.
        /// </summary>
        public static void ExtractAttachmentFromEmail(string emailPath, string namingProfile, int kbMinimum, DataRow row)
        {
            row[2] = Path.GetFileName(emailPath);
            row[3] = emailPath;
            try
            {
                string emailName = Path.GetFileNameWithoutExtension(emailPath);
                int number = 0;
                var names = new System.Collections.Generic.List<string>();
                var outputs = new System.Collections.Generic.List<string>();
                foreach (var attachment in EmailAttachments(emailPath).Where(a => a.Data.Length >= kbMinimum * 1024L))
                {
                    number++;
                    string outputName = namingProfile == "Email Name_0001" ? emailName + "_" + number.ToString("D4") + Path.GetExtension(attachment.Name)
                        : namingProfile == "Attachment Name" ? attachment.Name : emailName + "_" + attachment.Name;
                    string output = Path.Combine(Path.GetDirectoryName(emailPath), outputName);
                    File.WriteAllBytes(output, attachment.Data);
                    names.Add(attachment.Name);
                    outputs.Add(output);
                }
                row[0] = string.Join("; ", names);
                row[1] = string.Join("; ", outputs);
            }
            catch (Exception ex)
            {
                row[1] = "Error - " + ex.Message;
            }
        }

        /// <summary>
        /// The names and contents of the e-mail's attachments (an attached e-mail as a .msg file).
        /// </summary>
        private static (string Name, byte[] Data)[] EmailAttachments(string path)
        {
            if (Path.GetExtension(path).ToLower() != ".msg")
            {
                return MsgReader.Mime.Message.Load(new FileInfo(path)).Attachments.Select(part => (part.FileName, part.Body)).ToArray();
            }
            using (MsgReader.Outlook.Storage.Message message = new MsgReader.Outlook.Storage.Message(path))
            {
                return message.Attachments.Select(item =>
                {
                    if (item is MsgReader.Outlook.Storage.Attachment attachment)
                    {
                        return (attachment.FileName, attachment.Data);
                    }
                    MsgReader.Outlook.Storage.Message attached = (MsgReader.Outlook.Storage.Message)item;
                    MemoryStream data = new MemoryStream();
                    attached.Save(data);
                    return (attached.FileName, data.ToArray());
                }).ToArray();
            }
        }

        /// <summary>
        /// The HTML's text: tags dropped, entities decoded; empty for null.
        /// </summary>
        private static string HtmlToText(string html)
        {
            return System.Net.WebUtility.HtmlDecode(Regex.Replace(html ?? "", "<(style|script)[^>]*>.*?</\\1>|<[^>]+>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase));
        }
        #endregion
    }
}
