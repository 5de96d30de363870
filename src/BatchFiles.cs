/*
 * Splits the files of a chosen folder tree into numbered batch folders of at most a set size, then
 * writes a CSV listing where each file went. Run_Click checks the input path and starts SetUp on a
 * background thread. SetUp disables the controls, reads the paths and batch size, lists every file
 * under the input folder and hands the list to Batch. Batch copies files one by one, moves on to
 * the next folder when the current one is full, saves the CSV and re-enables the controls. If
 * anything throws before that, SetUp's catch restores the controls instead.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Swift_Toolkit
{
    public partial class BatchFiles : DevExpress.XtraEditors.XtraForm
    {
        #region Form Setup
        /// <summary>
        /// Created and placed by InitializeComponent; BatchSize starts at 250 and is held between 1
        /// and 100000.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton OutputDirectory;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit OutputPath;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit BatchSize;

        public BatchFiles()
        {
            InitializeComponent();
        }
        #endregion

        #region Fields - Directories
        /// <summary>
        /// Selects source folder to grab files from.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputDirectory_Click(object sender, EventArgs e)
        {
            // SetUp later reads InputPath's text, so the folder left there is the one that gets
            // enumerated recursively.
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }

        /// <summary>
        /// Selects output folder path to create the batch folders in.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            // Batch folders and the Batch Files.csv listing are created directly under the path
            // left in OutputPath.
            SwiftToolkit.SwiftBank.OpenFolderBrowser(OutputPath);
        }
        #endregion

        #region Process
        /// <summary>
        /// Check if the path is valid before processing, else show an error.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Run_Click(object sender, EventArgs e)
        {
            // Only the input path is checked here; errors creating folders under the output path
            // are raised during Batch and reported by SetUp's catch.
            bool inputPathValid = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);
            if (inputPathValid == false)
            {
                // Two messages are shown: a generic one, then the path text that failed the check.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", this.InputPath.Text);
            }
            if (inputPathValid == true)
            {
                // The work runs off the UI thread so the form stays responsive; IsBackground keeps
                // this thread from holding the process open after the form closes.
                Thread threadSettingUp = new Thread(new ThreadStart(SetUp));
                threadSettingUp.IsBackground = true;
                threadSettingUp.Start();
            }
        }

        /// <summary>
        /// Aqcquire data from controls and begin the process.
        /// </summary>
        private void SetUp()
        {
            // Controls are disabled before the values are read and stay disabled until Batch
            // finishes or the catch below re-enables them, so Run cannot be clicked again mid-run.
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(BatchSize, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Setting Up", "This can take time if the input directory is large.", true);
            string _InputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(this.InputPath);
            string _OutputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(this.OutputPath);
            int _BatchSize = SwiftToolkit.SwiftBank.GetIntFromSpinEdit(this.BatchSize);

            string[] files_array = null;
            try
            {
                // GetFiles takes a snapshot of every file in all subfolders before any copying, so
                // files created during the run are not picked up.
                files_array = Directory.GetFiles(_InputPath, "*.*", SearchOption.AllDirectories);
                Batch(_InputPath, _OutputPath, files_array, _BatchSize);
            }
            catch (Exception ex)
            {
                // Only reached if listing or batching throws; on success Batch itself re-enables
                // the controls, so both restore blocks must be kept in step.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
                SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(BatchSize, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Setting Up", "", false);
            }
        }

        /// <summary>
        /// Copies the files into numbered batch folders and saves a CSV listing.
        /// </summary>
        /// <param name="inputPath"></param>
        /// <param name="outputPath"></param>
        /// <param name="fileArray"></param>
        /// <param name="batchSize"></param>
        private void Batch(string inputPath, string outputPath, string[] fileArray, int batchSize)
        {
            // Every input file gets one row; Batch and Output Path stay blank for .txt files and
            // for copies that fail.
            DataTable dataTable = new DataTable();
            int IndexBatch = 1;
            int Count = 0;
            dataTable.Columns.Add("File Name");
            dataTable.Columns.Add("File Path");
            dataTable.Columns.Add("Batch");
            dataTable.Columns.Add("Output Path");

            // {0} is filled with IndexBatch padded to four digits, e.g. batch 7 becomes Batch
            // 0007.
            string NewPath = outputPath + "\\Batch {0}";
            int Index = 0;
            foreach (var file in fileArray)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow[0] = Path.GetFileName(file);
                dataRow[1] = file;
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Batching - " + IndexBatch.ToString(), Path.GetFileName(file), true);

                var BatchPath = string.Format(NewPath, IndexBatch.ToString("D4"));
                Directory.CreateDirectory(BatchPath);
                // Fullness is judged by counting files already on disk in the batch folder, so
                // files left there by an earlier run count toward the limit.
                int filesInBatch = Directory.GetFiles(BatchPath, "*.*", SearchOption.AllDirectories).Length;
                if (filesInBatch < batchSize)
                {
                    // The comparison is case-sensitive, so only the exact lowercase .txt extension
                    // is skipped; skipped files still get a row.
                    if (Path.GetExtension(file) != ".txt")
                    {
                        try
                        {
                            // File.Copy without overwrite throws if that name already exists in
                            // the batch, e.g. same-named files from different subfolders; the
                            // empty catch leaves the row's batch columns blank and moves on.
                            File.Copy(file, BatchPath + "\\" + Path.GetFileName(file));
                            dataRow[2] = IndexBatch;
                            dataRow[3] = BatchPath + "\\" + Path.GetFileName(file);
                        }
                        catch
                        {
                        }
                    }
                }
                // A full folder sends the file straight into the next folder without counting that
                // one; e.g. with batchSize 250, once Batch 0001 holds 250 files the next file
                // lands in Batch 0002, and later files are counted against Batch 0002.
                if (filesInBatch >= batchSize)
                {
                    IndexBatch++;
                    BatchPath = string.Format(NewPath, IndexBatch.ToString("D4"));
                    Directory.CreateDirectory(BatchPath);
                    if (Path.GetExtension(file) != ".txt")
                    {
                        try
                        {
                            File.Copy(file, BatchPath + "\\" + Path.GetFileName(file));
                            dataRow[2] = IndexBatch;
                            dataRow[3] = BatchPath + "\\" + Path.GetFileName(file);
                        }
                        catch
                        {
                        }
                        Count++;
                    }
                }

                // The row is added whether or not the file was copied.
                dataTable.Rows.Add(dataRow);
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Finishing", "", true);
            // The CSV is written to the output folder root, beside the batch folders.
            SwiftToolkit.SwiftBank.SaveAsCSV(dataTable, outputPath + "\\Batch Files.csv");
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Finishing", "", false);
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(BatchSize, true);
        }
        #endregion
    }
}
