/*
 * Moves every file found below a chosen folder, at any depth, up into that folder itself. Run
 * checks the path and starts SetUp on a background thread. SetUp lists all files once, before any
 * move, and hands the list to FlattenFolder, which moves the files one at a time and counts
 * failures. The four input controls are passed false to SwiftBank.UIChange at the start, and true
 * again when FlattenFolder ends or when SetUp catches an error.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SwiftToolkit;

using System.Threading;

namespace Swift_Toolkit
{
    public partial class Flatten_Folder_Structure : DevExpress.XtraEditors.XtraForm
    {
        public Flatten_Folder_Structure()
        {
            InitializeComponent();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            var check = SwiftBank.CheckIfPathIsValid(InputPath);
            
            // A failed check shows two messages in turn: the fixed text, then the path as typed.
            if (!check)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (check)
            {
                Thread thread = new Thread(SetUp);
                // As a background thread, it does not keep the process alive if the window is
                // closed mid-run.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SetUp()
        {
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.UIChange(RenameFilesBox, false);

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            var rename = SwiftBank.GetBoolFromCheckBox(RenameFilesBox);
            var path = SwiftBank.GetStringFromTextBox(InputPath);

            string[] fileArray = null;

            try
            {
                fileArray = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
                FlattenFolder(path, fileArray, rename);
            }
            catch (Exception ex)
            {
                // Reached when listing fails or when FlattenFolder throws outside its per-file
                // catch; FlattenFolder's own restore is then skipped, so the controls are restored
                // here instead.
                SwiftBank.CustomErrorMessage("Error", ex.Message);

                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.UIChange(RenameFilesBox, true);

                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            } 
        }

        private void FlattenFolder(string inputPath, string[] fileArray, bool rename)
        {
            DataTable Index = new DataTable();
            int number_of_errors = 0;

            foreach (var file in fileArray)  //Get Files From Folders
            {
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Moving File", Path.GetFileName(file), true);

                string dest = null;

                try
                {
                    // For a file In\A\B\report.pdf and the input In, the target is In\report.pdf,
                    // so the folder names are dropped.
                    dest = inputPath + @"\" + Path.GetFileName(file);

                    // Files already in the top folder are in the list and map to themselves; this
                    // case-blind full-path match skips them rather than counting them as a clash.
                    if (string.Equals(Path.GetFullPath(file), Path.GetFullPath(dest), StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    if (!File.Exists(dest))
                    {
                        File.Move(file, dest);
                    }
                    else
                    {
                        // Without renaming, a clash leaves the file in its subfolder and counts as
                        // one error.
                        if (rename == false) //Ignore files with the same filename
                        {
                            number_of_errors++;
                        }

                        if (rename == true) //Rename and save all files in top level Output folder
                        {
                            // Each try rebuilds the name from the original, so report.pdf becomes
                            // report_(1).pdf, or report_(2).pdf if that exists too.
                            int x = 1;

                            while (File.Exists(dest))
                            {
                                var tempFileName = string.Format("{0}_({1})", Path.GetFileNameWithoutExtension(file), x++);
                                dest = Path.Combine(inputPath + @"\", tempFileName + Path.GetExtension(file));
                            }

                            File.Move(file, dest);
                        }
                    }
                }
                catch
                {
                    // A failure on one file, such as a locked file, is counted and the loop goes
                    // on with the next.
                    number_of_errors++;
                }
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);

            if (number_of_errors > 0)
            {
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + number_of_errors.ToString() + " error(s).");
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(RenameFilesBox, true);
            SwiftBank.UIChange(InputDirectory, true);
        }
    }
}
