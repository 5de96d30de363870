/*
 * Copies each file under the input folder whose MD5 appears in the pasted hash list into the
 * output folder, then writes a CSV describing every scanned file. Run_Click checks the input path
 * and starts SetUp on a background thread. SetUp reads the form's values through SwiftBank, lists
 * the files and hands them to Start. Start hashes each file, sorts the rows by hash, copies the
 * matches and saves the table. Every input control is passed to UIChange with false before the
 * work and with true after it, either at the end of Start or in SetUp's catch.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public partial class CopyByMD5 : DevExpress.XtraEditors.XtraForm
    {
        public CopyByMD5()
        {
            InitializeComponent();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(OutputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            // On failure two messages appear in turn: a fixed one, then the rejected path text.
            bool isPath = SwiftBank.CheckIfPathIsValid(InputPath);

            if (!isPath)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }

            else if (isPath == true)
            {
                // The scan and copy run off the UI thread. IsBackground keeps this thread from
                // holding the process open once the application's foreground threads have ended.
                Thread thread = new Thread(SetUp); thread.IsBackground = true; thread.Start();
            }
        }

        private void SetUp()
        {
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.UIChange(OutputPath, false);
            SwiftBank.UIChange(OutputDirectory, false);
            SwiftBank.UIChange(MD5List, false);
            SwiftBank.UIChange(RenameFilesBox, false);
            SwiftBank.UIChange(RetainSubFolders, false);

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);
            string iPath = SwiftBank.GetStringFromTextBox(InputPath);
            string oPath = SwiftBank.GetStringFromTextBox(OutputPath);
            string[] md5Array = SwiftBank.GetStringArrayFromRichText(MD5List);
            bool rename = SwiftBank.GetBoolFromCheckBox(RenameFilesBox);
            bool subfolders = SwiftBank.GetBoolFromCheckBox(RetainSubFolders);
            string[] fileArray = null;

            try
            {
                // AllDirectories includes files in every nested folder. Errors from this call and
                // any exception escaping Start, such as a failed copy, land in the catch below, so
                // no CSV is saved for that run.
                fileArray = Directory.GetFiles(iPath, "*.*", SearchOption.AllDirectories);
                Start(iPath, oPath, fileArray, md5Array, rename, subfolders);
            }

            catch (Exception ex)
            {
                SwiftBank.CustomErrorMessage("Error", ex.Message);
                // Restores the controls in the same set and order as the UIChange calls with false
                // above. Keep the two lists in step when adding a control.
                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.UIChange(OutputPath, true);
                SwiftBank.UIChange(OutputDirectory, true);
                SwiftBank.UIChange(MD5List, true);
                SwiftBank.UIChange(RenameFilesBox, true);
                SwiftBank.UIChange(RetainSubFolders, true);
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void Start(string inputPath, string outputPath, string[] fileArray, string[] md5Array, bool rename, bool subfolders)
        {
            // Columns are later read and written by index 0 to 4. Match and Output Path stay empty
            // for files that match no listed hash.
            DataTable table = new DataTable();
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Creating MD5 Table", "", true);
            table.Columns.Add("File Name");
            table.Columns.Add("File Path");
            table.Columns.Add("MD5");
            table.Columns.Add("Match");
            table.Columns.Add("Output Path");
            int errorCount = 0;

            foreach (string file in fileArray)
            {
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Creating MD5 Table", Path.GetFileName(file), true);
                DataRow row = table.NewRow();
                string fileName = Path.GetFileNameWithoutExtension(file);
                row[0] = fileName;
                row[1] = file;
                row[2] = SwiftBank.CalculateMD5(file);
                table.Rows.Add(row);
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Sorting DataTable", "", true);
            var dv = table.DefaultView;
            // ToTable returns a separate sorted copy. Only the rows of ordered receive match
            // results, and it is ordered that is saved as the CSV.
            dv.Sort = "MD5";
            DataTable ordered = dv.ToTable();
            // Every list entry is still checked for every row below, so this sort changes no match
            // result, only the order in which duplicate entries are processed.
            Array.Sort(md5Array, delegate (string a, string b) { return a.CompareTo(b); });

            for (int n = 0; n < ordered.Rows.Count; n++)
            {
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Checking For Matches", "", true);

                foreach (string md5 in md5Array)
                {
                    // Case and spaces around a listed hash are ignored. A file matching two
                    // identical list entries is copied twice.
                    if (string.Equals(md5.Trim(), ordered.Rows[n][2].ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        ordered.Rows[n][3] = "YES";
                        string file = ordered.Rows[n][1].ToString();
                        // With sub-folders kept the copy goes into the file's folder below the
                        // output root, else flat into the root.
                        string outputFolder = subfolders ? SwiftBank.CalculateOutputDirectoryPath(outputPath, inputPath, file) : outputPath;
                        string target = outputFolder + "\\" + Path.GetFileName(file);
                        // An existing target is skipped, or with rename on becomes name_(1),
                        // name_(2) and so on until a free name is found.
                        int ln = 1;
                        while (rename && File.Exists(target))
                        {
                            // ln restarts at 1 for each match. For example, if report.pdf exists,
                            // the name becomes report_(1).pdf, and report_(2).pdf if that one
                            // exists too.
                            target = outputFolder + "\\" + string.Format("{0}_({1})", Path.GetFileNameWithoutExtension(file), ln++) + Path.GetExtension(file);
                        }
                        // Reached with an existing file only when rename is off, because the loop
                        // above ends only on a free name.
                        if (File.Exists(target))
                        {
                            ordered.Rows[n][4] = "Duplicate file name, file skipped.";
                            // Moves on to the next list entry, not the next file.
                            continue;
                        }
                        ordered.Rows[n][4] = target;
                        // Copy does not overwrite. If the target folder does not exist, the
                        // exception ends the whole run through SetUp's catch.
                        File.Copy(file, target);
                    }
                }
            }

            // errorCount is never incremented in this method, so this message never shows.
            if (errorCount > 0)
            {
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + errorCount.ToString() + " error(s). Please refer to CSV file.");
            }
            
            // The CSV lists every scanned file, matched or not, and is written to the output root
            // even when sub-folders are kept.
            SwiftBank.SaveAsCSV(ordered, outputPath + "\\Copy By MD5.csv");
            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
            SwiftBank.UIChange(OutputPath, true);
            SwiftBank.UIChange(OutputDirectory, true);
            SwiftBank.UIChange(MD5List, true);
            SwiftBank.UIChange(RenameFilesBox, true);
            SwiftBank.UIChange(RetainSubFolders, true);
        }
    }
}
