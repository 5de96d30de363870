/*
 * Replaces phrases in every Word file under a chosen folder, using a "find|replace" list, and logs
 * each replacement to a CSV. Run_Click checks the path and starts SetUp on a background thread.
 * SetUp switches the four input controls off, reads the inputs, collects the files and passes them
 * to FindAndReplace. FindAndReplace edits and saves each document in place, fills a DataTable,
 * writes it as a CSV and switches the controls back on. If anything escapes FindAndReplace,
 * SetUp's catch switches them back on instead.
 */
using System;
using Syncfusion.DocIO.DLS;
using System.Data;
using System.IO;
using System.Threading;
using DevExpress.XtraEditors;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public partial class Word_Find_and_Replace : XtraForm
    {

        public Word_Find_and_Replace()
        {
            InitializeComponent();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            bool pathIsValid = SwiftBank.CheckIfPathIsValid(InputPath);
            if (!pathIsValid)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                // A second message shows the rejected text itself, so the user can see what was
                // checked.
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (pathIsValid)
            {
                // The work runs off the click handler's thread, and as a background thread it does
                // not keep the process alive after the form's application exits.
                Thread thread = new Thread(new ThreadStart(this.SetUp))
                {
                    IsBackground = true
                };
                thread.Start();
            }
        }

        private void SetUp()
        {
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.UIChange(FindList, false);
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "This can take time if the input directory is large.", true);
            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);
            string[] fileArray = null;
            // Each line of FindList is one entry, for example "colour|color", where the part
            // before the first "|" is searched for and the part after it replaces it.
            string[] findArray = SwiftBank.GetStringArrayFromRichText(FindList);

            try
            {
                // The pattern also matches .docx and .docm files, and files in every subfolder are
                // included; the "~$" owner files that Word keeps beside open documents are left out.
                fileArray = Array.FindAll(Directory.GetFiles(inputPath, "*.doc*", SearchOption.AllDirectories), file => !Path.GetFileName(file).StartsWith("~$"));
                FindAndReplace(inputPath, fileArray, findArray);
            }
            catch (Exception ex)
            {
                SwiftBank.CustomErrorMessage("Error", ex.Message);

                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.UIChange(FindList, true);
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }

        }

        /// <summary>
        /// Columns are written by index: 0 file name, 1 full path, 2 searched phrase, 3 result or
        /// error message.
        /// </summary>
        private void FindAndReplace(string inputPath, string[] fileArray, string[] findArray)
        {
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add("File Name");
            dt.Columns.Add("File Path");
            dt.Columns.Add("Responsive Phrase");
            dt.Columns.Add("Result");
            int errorCount = 0;

            foreach (string path in fileArray)
            {
                WordDocument document = null;
                //Load the Word document
                try
                {
                    SwiftBank.ProgressSpinnerManager(progressPanel1, "Searching Document", Path.GetFileName(path), true);
                    document = new WordDocument(path);

                    // Every entry is applied to the document in list order, so a later entry can
                    // match text written by an earlier replacement.
                    foreach (string find in findArray)
                    {
                        //Find and Replace the text in the Word document
                        string[] responsePairs = find.Split('|');
                        // An entry without a "|" names no replacement, so it is skipped.
                        if (responsePairs.Length < 2)
                        {
                            continue;
                        }
                        SwiftBank.ProgressSpinnerManager(progressPanel1, "Searching Document", Path.GetFileName(path) + " - " + responsePairs[0], true);

                        // Syncfusion's FindAll here is case-insensitive and matches whole words
                        // only; it returns null rather than an empty array when nothing is found.
                        TextSelection[] selections = document.FindAll(responsePairs[0], false, true);
                        if (selections == null)
                        {
                            continue;
                        }
                        // One row is logged per match, so a phrase found three times in a file
                        // adds three rows.
                        foreach (TextSelection selection in selections)
                        {
                            DataRow dataRow = dt.NewRow();
                            dataRow[1] = path;
                            dataRow[0] = Path.GetFileName(path);
                            dataRow[2] = responsePairs[0];
                            WTextRange textRange = selection.GetAsOneRange();
                            textRange.Text = responsePairs[1];
                            dataRow[3] = "Replaced with " + responsePairs[1];
                            dt.Rows.Add(dataRow);
                        }
                    }
                    // The document is overwritten under its own path, and only after all entries
                    // have run. An exception before this leaves the file on disk unchanged, but
                    // rows for matches already replaced stay in the table.
                    document.Save(path);
                }
                catch (Exception ex)
                {
                    // A failure affects only the current document: it is logged with its reason and
                    // the loop carries on with the next file.
                    DataRow dataRow = dt.NewRow();
                    dataRow[0] = Path.GetFileName(path);
                    dataRow[1] = path;
                    dataRow[3] = ex.Message;
                    dt.Rows.Add(dataRow);
                    errorCount++;
                }
                finally
                {
                    // The document is null when the constructor itself threw, so there is nothing
                    // to close.
                    document?.Close();
                }
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);

            if (errorCount > 0)
            {
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + errorCount.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // The report goes inside the searched folder. A later run with the same folder
                // overwrites the report, and the ".doc*" search leaves it out.
                SwiftBank.SaveAsCSV(dt, inputPath + "\\Word Find and Replace.csv");
            }
            catch
            {
                SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
            SwiftBank.UIChange(FindList, true);
        } 
    }
}
