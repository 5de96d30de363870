/*
 * Copies every file under an input folder whose name contains any search term from the memo box
 * into an output folder, then writes and opens a CSV report with one row per copied, skipped or
 * failed file. Run_Click checks the input path and starts SetUp on a background thread; SetUp
 * disables the controls, reads paths, options and terms, lists all files recursively and calls
 * Copy. Copy first builds an index of matching files, then goes through the terms in order,
 * copying each indexed match and removing it from the index.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace Swift_Toolkit
{
    public partial class Copy_By_File_Name : XtraForm
    {
        public Copy_By_File_Name()
        {
            InitializeComponent();
        }
        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }
        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(OutputPath);
        }
        /// <summary>
        /// Only the input path is checked here; an invalid one raises two messages, the second
        /// showing the checked text.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            bool pathValid = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);
            if (!pathValid)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (pathValid)
            {
                // Searching and copying run off the UI thread; IsBackground lets the process end
                // without waiting for the thread.
                Thread thr = new Thread(SetUp);
                thr.IsBackground = true;
                thr.Start();
            }
        }
        void SetUp()
        {
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(NameList, false);
            SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, false);
            SwiftToolkit.SwiftBank.UIChange(RetainSubFolders, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "This can take time if the input directory is large.", true);
            string inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            string outputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(OutputPath);
            bool rename = SwiftToolkit.SwiftBank.GetBoolFromCheckBox(RenameFilesBox);
            bool subfolders = SwiftToolkit.SwiftBank.GetBoolFromCheckBox(RetainSubFolders);
            string[] fileArray = null;
            string[] nameArray = SwiftToolkit.SwiftBank.GetStringArrayFromRichText(NameList);
            try
            {
                // The "*.*" pattern with AllDirectories lists every file in the tree, which can
                // take time on a large tree, as the spinner text notes.
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);
                Copy(inputPath, outputPath, fileArray, nameArray, rename, subfolders);
            }
            catch (Exception ex)
            {
                // Reached when the listing fails (missing folder, denied access) or when Copy
                // throws outside its per-file try, for example in the index pass; it restores
                // every control that was passed false at the start.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
                SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(NameList, true);
                SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, true);
                SwiftToolkit.SwiftBank.UIChange(RetainSubFolders, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }
        void Copy(string inputPath, string outputPath, string[] fileArray, string[] nameArray, bool rename, bool subfolders)
        {
            // dt is the report: the matching term, file name, source path and destination path,
            // with the last two replaced by a skip or error message when no copy was made.
            DataTable dt = new DataTable();
            dt.Columns.Add("Search Term");
            dt.Columns.Add("File Name");
            dt.Columns.Add("File Path");
            dt.Columns.Add("Output Path");
            // Counts only exceptions from a copy attempt; duplicates skipped without renaming are
            // not counted.
            int errorCount = 0;
            // A working index of matches, with the name in column 0 for the term test and the full
            // path in column 1 for the copy.
            DataTable nameTable = new DataTable();
            nameTable.Columns.Add("File Name");
            nameTable.Columns.Add("File Path");
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Creating Index", "", true);
            foreach (string file in fileArray)
            {
                // The test is a case-sensitive ordinal substring match on the file name alone, so
                // the term "inv" matches "inv_01.pdf" but not "INV_01.pdf" or a file in a folder
                // named inv.
                foreach (string name in nameArray)
                {
                    // A file is added once, at its first matching term; the second pass copies it
                    // once too, under the first term it matches.
                    if (Path.GetFileName(file).Contains(name))
                    {
                        DataRow drr = nameTable.NewRow();
                        drr[1] = file;
                        drr[0] = Path.GetFileName(file);
                        nameTable.Rows.Add(drr);
                        break;
                    }
                }
            }
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Sorting Data Tables", "", true);
            foreach (string name in nameArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Searching " + name, "", true);
                // Removing row i shifts the next row into slot i, so RemoveAt(i--) makes the
                // loop's i++ land on that row again; with rows 0, 1 and 2 where row 1 matches, old
                // row 2 becomes row 1 and is tested next.
                for (int i = 0; i < nameTable.Rows.Count; i++)
                {
                    if (nameTable.Rows[i][0].ToString().Contains(name))
                    {
                        DataRow dr = dt.NewRow();
                        string file = nameTable.Rows[i][1].ToString();
                        SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Searching " + name, "Copying " + Path.GetFileName(file), true);
                        string outputFile = null;
                        // The two ifs exclude each other: with subfolders the destination comes
                        // from CalculateOutputFilePath using both roots, otherwise the file goes
                        // straight into the output folder, e.g. C:\in\x\a.txt to D:\out\a.txt.
                        if (subfolders)
                        {
                            outputFile = SwiftToolkit.SwiftBank.CalculateOutputFilePath(outputPath, inputPath, file);
                        }
                        if (!subfolders)
                        {
                            outputFile = outputPath + "\\" + Path.GetFileName(file);
                        }
                        try
                        {
                            if (!File.Exists(outputFile))
                            {
                                dr[0] = name;
                                dr[1] = Path.GetFileName(file);
                                dr[2] = file;
                                dr[3] = outputFile;
                                File.Copy(file, dr[3].ToString());
                            }
                            else
                            {
                                // Without renaming, the existing file is left as it is and both
                                // path columns record the skip.
                                if (!rename)
                                {
                                    dr[0] = name;
                                    dr[1] = Path.GetFileName(file);
                                    dr[2] = "Duplicate file name, file skipped.";
                                    dr[3] = "Duplicate file name, file skipped.";

                                }
                                if (rename)
                                {
                                    // ln counts up from 1 until a free name turns up: if
                                    // report.pdf is taken, report_(1).pdf is tried, then
                                    // report_(2).pdf; each pass rewrites the row, so dr[3] ends on
                                    // the free path that File.Copy uses.
                                    int ln = 1;
                                    while (File.Exists(outputFile))
                                    {
                                        string tempFileName = string.Format("{0}_({1})", Path.GetFileNameWithoutExtension(file), ln++);
                                        if (subfolders)
                                        {
                                            dr[0] = name;
                                            dr[1] = Path.GetFileName(file);
                                            dr[2] = file;
                                            // With subfolders, the suffixed name goes into the
                                            // folder given by CalculateOutputDirectoryPath instead
                                            // of the output root.
                                            string outputFolder = SwiftToolkit.SwiftBank.CalculateOutputDirectoryPath(outputPath, inputPath, file);
                                            outputFile = outputFolder + "\\" + tempFileName + Path.GetExtension(file);
                                            dr[3] = outputFile;
                                        }
                                        if (!subfolders)
                                        {
                                            dr[0] = name;
                                            dr[1] = Path.GetFileName(file);
                                            dr[2] = file;
                                            outputFile = Path.Combine(outputPath + "\\", tempFileName + Path.GetExtension(file));
                                            dr[3] = outputFile;
                                        }
                                    }
                                    File.Copy(file, dr[3].ToString());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Both path columns carry the message, and the row is still added and
                            // its index entry removed, so the file is not tried again under a
                            // later term.
                            dr[2] = ex.Message;
                            dr[3] = ex.Message;
                            errorCount++;
                        }
                        dt.Rows.Add(dr);
                        // Taken off the index, so a later term it also matches does not copy it again.
                        nameTable.Rows.RemoveAt(i--);
                    }
                }
            }
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);
            // The count is announced before the report is saved, pointing the user to it.
            if (errorCount > 0)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Process completed with " + errorCount.ToString() + " error(s). Please refer to CSV file.");
            }
            // A failed save or open gets its own message and does not stop the controls being
            // re-enabled below.
            try
            {
                SwiftToolkit.SwiftBank.SaveAsCSV(dt, outputPath + "\\Copy By File Name.csv");
                SwiftToolkit.SwiftBank.OpenCSV(outputPath + "\\Copy By File Name.csv");
            }
            catch
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(NameList, true);
            SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, true);
            SwiftToolkit.SwiftBank.UIChange(RetainSubFolders, true);
        }
    }
}
