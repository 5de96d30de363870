using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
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
        /// Runs the function on the thread of the control's window and returns its result. (A control
        /// still hidden has no handle of its own, and Mono would create one on the calling thread.)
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
        /// Shows a modal error message over the program's open window.
        /// </summary>
        public static void CustomErrorMessage(string caption, string message)
        {
            Form owner = Application.OpenForms.Cast<Form>().LastOrDefault();
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke(new Action(() => MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error)));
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
    }
}
