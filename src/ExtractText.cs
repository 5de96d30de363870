/*
 * Lets the user pick a folder and writes a plain-text copy beside each PDF, Word, Excel, CSV and
 * email file found anywhere under it, then reports the outcome for each of those files in a CSV.
 * The Run button checks the path and starts SetUp on a background thread. SetUp lists the files
 * and passes the trimmed root and the list to TextExtraction, which does the per-file work and
 * builds one report row per chosen file. UIChange gets false for the three input controls at the
 * start, and true again either in SetUp's catch or at the end of TextExtraction.
 */
namespace Swift_Toolkit
{
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using SwiftToolkit;

    public partial class ExtractText : DevExpress.XtraEditors.XtraForm
    {
        public ExtractText()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills InputPath from a folder browser shown by SwiftBank; Run later reads whatever text
        /// the box holds.
        /// </summary>
        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(this.InputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            // Run only goes ahead when SwiftBank accepts the text in InputPath as a path;
            // otherwise two messages are shown, a generic one and then the rejected text itself.
            var canRun = SwiftBank.CheckIfPathIsValid(this.InputPath);
            if (!canRun)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", this.InputPath.Text);
            }
            else if (canRun == true)
            {
                // The else branch is reached exactly when the check passed. The work runs on a new
                // thread so the form is not blocked while files are read; IsBackground means the
                // thread does not keep the process alive once the application's foreground threads
                // end.
                var WorkerThread = new Thread(this.SetUp) { IsBackground = true };
                WorkerThread.Start();
            }
        }

        private void SetUp()
        {
            // From here on the code runs off the UI thread and reaches the controls only through
            // SwiftBank helpers. The three inputs get false here and true again in the catch below
            // or at the end of TextExtraction.
            SwiftBank.UIChange(this.InputPath, false);
            SwiftBank.UIChange(this.Run, false);
            SwiftBank.UIChange(this.InputDirectory, false);
            SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Setting Up", "", true);
            var iPath = SwiftBank.GetStringFromTextBox(this.InputPath);
            string[] fileArray = null;
            try
            {
                // GetFiles walks every subfolder before any file is processed, so an exception
                // here, such as a subfolder that cannot be read, ends the run with no report; the
                // extension filter in TextExtraction then picks which of the listed files to
                // handle.
                fileArray = Directory.GetFiles(iPath, "*.*", SearchOption.AllDirectories);
                // The root goes on without a trailing separator, as the load paths count the
                // file's folder from its end.
                this.TextExtraction(iPath.TrimEnd('\\', '/'), fileArray);
            }
            catch (Exception ex)
            {
                // Reached for listing failures and for any exception TextExtraction lets escape;
                // it shows the message and restores the controls, since TextExtraction's own
                // restore at its end does not run in that case.
                SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftBank.UIChange(this.InputPath, true);
                SwiftBank.UIChange(this.Run, true);
                SwiftBank.UIChange(this.InputDirectory, true);
                SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Setting Up", "", false);
            }
        }

        private void TextExtraction(string inputPath, string[] fileArray)
        {
            // The report table; its six columns are filled by index 0 to 5 in the order they are
            // added here, so adding or reordering a column means updating every row[n] below.
            var buildTable = new DataTable();
            buildTable.Columns.Add("File Name");
            buildTable.Columns.Add("File Name Without Extension");
            buildTable.Columns.Add("File Path");
            buildTable.Columns.Add("Result");
            buildTable.Columns.Add("Output Path");

            buildTable.Columns.Add("Relativity Load Path");

            // Counts rows whose .txt already existed plus files whose handling threw; it drives
            // only the summary message, not the CSV contents.
            var errorCount = 0;

            foreach (var file in fileArray)
            {
                var extension = Path.GetExtension(file);
                extension = extension.ToLower();

                // Only these extensions are handled and every other file gets no row. Contains
                // matches any extension holding these letters, so ".docx", ".xls", ".xlsx" and
                // ".xlsm" all qualify, while ".pdf" must match exactly.
                if (extension == ".pdf" || extension.Contains(".doc") || extension.Contains(".xl") || extension.Contains(".csv") || extension.Contains(".msg") || extension.Contains(".eml"))
                {
                    extension = extension.ToLower();

                    // The row is added after the try/catch whatever happens, so a file that throws
                    // still appears with its names and path, and the exception message as its
                    // result.
                    var row = buildTable.NewRow();
                    try
                    {
                        row[0] = Path.GetFileName(file);
                        row[1] = Path.GetFileNameWithoutExtension(file);
                        row[2] = file;
                        SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Extracting Text", Path.GetFileName(file), true);

                        // For every type the output is the file's folder, its name without
                        // extension and ".txt", so "C:\In\Sub\a.pdf" becomes "C:\In\Sub\a.txt".
                        // Inputs such as "a.pdf" and "a.docx" in one folder map to the same .txt,
                        // and whichever is processed second is reported as already existing.
                        if (extension == ".pdf")
                        {
                            // The text is read before the existence check, so a file whose .txt is
                            // already present is still fully read. An empty result still writes an
                            // empty .txt and is marked as a warning, not counted as an error.
                            var text = SwiftBank.GetTextFromPDF(file);
                            if (File.Exists(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt") == false)
                            {
                                File.WriteAllText(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt", text);

                                if (text.Length == 0)
                                {
                                    row[3] = "Warning - No Text Found";
                                    row[4] = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                    // The load path is the file's folder relative to the input
                                    // root, followed by the .txt name, prefixed with a dot. For
                                    // example, with input "C:\In" and file
                                    // "C:\In\Sub\a.pdf", the folder "C:\In\Sub" has length 9 and
                                    // the root has length 5, so Substring(5, 4) gives "\Sub" and
                                    // the value ends in "\Sub\a.txt". A file directly in the root
                                    // gives an empty substring and "\a.txt".
                                    row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                }
                                else
                                {
                                    row[3] = "Success.";
                                    row[4] = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                    row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                }
                            }
                            else
                            {
                                row[3] = "Error - Text File Already Exists";
                                errorCount++;
                            }
                        }
                        // A path containing "$" anywhere skips this branch, and the same test
                        // guards the Excel and CSV branches; such a file still gets a row, but
                        // with no result, output or load path.
                        if (extension.Contains(".doc") && !file.Contains("$"))
                        {
                            var text = SwiftBank.GetTextFromWord(file);
                            if (File.Exists(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt") == false)
                            {
                                File.WriteAllText(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt", text);

                                if (text.Length == 0)
                                {
                                    row[3] = "Warning - No Text Found";
                                    row[4] = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                    row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                }
                                else
                                {
                                    row[3] = "Success.";
                                    row[4] = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                    row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                }
                            }
                            else
                            {
                                row[3] = "Error - Text File Already Exists";
                                errorCount++;
                            }
                        }
                        // Every table ExcelToDataTable returns is flattened into lines, one per
                        // data row, with cell values joined by single spaces; a row holding "a", 1
                        // and "b" becomes the line "a 1 b". If no table has rows, the builder
                        // stays empty and the result is a warning.
                        if (extension.Contains(".xl") && !file.Contains("$"))
                        {
                            var tables = SwiftBank.ExcelToDataTable(file);

                            var sb = new StringBuilder();

                            foreach (System.Data.DataTable table in tables)
                            {
                                for (var rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
                                {
                                    sb.AppendLine(String.Join(" ", table.Rows[rowIndex].ItemArray));
                                }
                            }

                            if (File.Exists(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt") == false)
                            {
                                File.WriteAllText(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt", sb.ToString());

                                if (sb.Length == 0)
                                {
                                    row[3] = "Warning - No Text Found";
                                    row[4] = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                    row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                }
                                else
                                {
                                    row[3] = "Success.";
                                    row[4] = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                    row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                }
                            }
                            else
                            {
                                row[3] = "Error - Text File Already Exists";
                                // Here and in the CSV and email branches the load path is filled
                                // even though nothing was written; the PDF and Word branches leave
                                // it empty in this case.
                                row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                errorCount++;
                            }

                        }
                        if (extension.Contains(".csv") && !file.Contains("$"))
                        {
                            // The CSV is copied unchanged to the .txt name, so the result is
                            // "Success." whenever the copy happens, with no check for empty
                            // content.
                            if (File.Exists(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt") == false)
                            {
                                File.Copy(file, Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt");

                                row[3] = "Success.";
                                row[4] = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                            }
                            else
                            {
                                row[3] = "Error - Text File Already Exists";
                                row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                errorCount++;
                            }
                        }

                        //Email Text Extraction
                        if (extension.Contains(".msg") || extension.Contains(".eml"))
                        {
                            // Here the existence check comes before reading, so an email whose
                            // .txt exists is not read at all; any written email text is reported
                            // as a success, even if it is empty.
                            if (File.Exists(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt") == false)
                            {
                                var sb = SwiftBank.GetTextFromEmail(file);

                                File.WriteAllText(Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt", sb.ToString());

                                row[3] = "Success.";
                                row[4] = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                            }
                            else
                            {
                                row[3] = "Error - Text File Already Exists";
                                row[5] = "." + file.Substring(inputPath.Length, Path.GetDirectoryName(file).Length - inputPath.Length) + "\\" + Path.GetFileNameWithoutExtension(file) + ".txt";
                                errorCount++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from reading, writing or copying lands here; the result
                        // column gets the exception message, and the output and load path columns
                        // hold only what was set before the throw.
                        errorCount++;
                        row[3] = ex.Message;
                    }

                    buildTable.Rows.Add(row);
                }
            }
            // Reached even when no file matched; the table with no rows is still passed to
            // SaveAsCSV.
            SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Finishing", "", true);
            if (errorCount > 0)
            {
                // With two existing .txt files and one failed read, errorCount is 3 and the
                // message reads "Process completed with 3 error(s)...". It is shown before the CSV
                // is saved and opened.
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + errorCount.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // The report goes into the input root under a fixed name, built from the trimmed
                // root plus a backslash. Any exception from saving or from opening it shows the
                // permissions message, whatever its actual cause.
                SwiftBank.SaveAsCSV(buildTable, inputPath + "\\Extract Text.csv");
                SwiftBank.OpenCSV(inputPath + "\\Extract Text.csv");
            }
            catch
            {
                SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }
            // The spinner gets false and the three inputs get true, ending the run; besides
            // SetUp's catch, this is the only place that hands the controls back.
            SwiftBank.ProgressSpinnerManager(this.progressPanel1, "", "", false);
            SwiftBank.UIChange(this.InputPath, true);
            SwiftBank.UIChange(this.Run, true);
            SwiftBank.UIChange(this.InputDirectory, true);
        }
    }
}
