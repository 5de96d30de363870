/*
 * Deletes every file under a chosen folder whose name contains any of the terms typed into the
 * memo. Run checks the path and starts a background thread running SetUp, which reads the terms,
 * lists every file recursively and hands both to Delete. Delete matches the file names against
 * each term in turn, records one result row per match and counts failures. It then saves the rows
 * as a CSV inside the input folder and passes the controls true again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using static SwiftToolkit.SwiftBank;

namespace Swift_Toolkit
{
    public class Delete_By_File_Name : DevExpress.XtraEditors.XtraForm
    {
        private MemoEdit NameList;

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;

        private SimpleButton Run;

        private SimpleButton InputDirectory;

        private LabelControl labelControl1;

        private TextEdit InputPath;

        private System.ComponentModel.IContainer components = null;
        public Delete_By_File_Name()
        {
            InitializeComponent();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            OpenFolderBrowser(InputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            // Only a path that passes the check starts any work; a failing path shows two
            // messages.
            bool result = CheckIfPathIsValid(InputPath);
            if (result == false)
            {
                CustomErrorMessage("Error", "Input path not found.");
                CustomErrorMessage("Error", InputPath.Text);
            }
            else if (result == true)
            {
                // The deletion runs off the UI thread, as a background thread that does not keep
                // the process alive on exit.
                Thread BGThread = new Thread(SetUp);
                BGThread.IsBackground = true;
                BGThread.Start();
            }
        }
        private void SetUp()
        {
            // These controls are passed false here and true again, either in the catch below or at
            // the end of Delete.
            UIChange(InputPath, false);
            UIChange(Run, false);
            UIChange(InputDirectory, false);
            UIChange(NameList, false);
            ProgressSpinnerManager(progressPanel1, "Setting Up", "This can take time if the input directory is large.", true);

            string inputPath = GetStringFromTextBox(InputPath);
            string[] fileArray = null;
            string[] nameArray = GetStringArrayFromRichText(NameList);
            try
            {
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);
                Delete(inputPath, fileArray, nameArray);
            }
            catch (Exception e)
            {
                CustomErrorMessage("Error", e.Message);
                UIChange(InputPath, true);
                UIChange(Run, true);
                UIChange(InputDirectory, true);
                UIChange(NameList, true);
                ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }

        }

        private void Delete(string inputPath, string[] fileArray, string[] nameArray)
        {

            DataTable resultsTable = new DataTable();
            resultsTable.Columns.Add("Search Term");
            resultsTable.Columns.Add("File Name");
            resultsTable.Columns.Add("File Path");
            resultsTable.Columns.Add("Result");

            int errors = 0;

            // File names are extracted once, so each term only scans the name column instead of
            // parsing paths again.
            DataTable fileNameTable = new DataTable();
            fileNameTable.Columns.Add("File Name");
            fileNameTable.Columns.Add("File Path");

            foreach (string file in fileArray)
            {
                DataRow newRow = fileNameTable.NewRow();
                newRow[1] = file;
                newRow[0] = Path.GetFileName(file);
                fileNameTable.Rows.Add(newRow);
            }

            foreach (string name in nameArray)
            {
                // Blank lines are skipped; an empty term would otherwise match every file, because
                // Contains("") is always true.
                if (name != "")
                {
                    ProgressSpinnerManager(progressPanel1, "Searching " + name, "", true);

                    for (int i = 0; i < fileNameTable.Rows.Count; i++)
                    {
                        // Contains is a case-sensitive substring test: "log" matches "catalog.txt"
                        // but not "Log.txt". A file that matches two terms gets a row for each,
                        // and File.Delete does not throw for a file that is already gone, so the
                        // later row also reads Deleted.
                        if (fileNameTable.Rows[i][0].ToString().Contains(name))
                        {
                            DataRow resultsRow = resultsTable.NewRow();
                            resultsRow[0] = name;

                            string filePath = fileNameTable.Rows[i][1].ToString();
                            resultsRow[1] = Path.GetFileName(filePath);

                            ProgressSpinnerManager(progressPanel1, "Searching " + name, "Deleting " + Path.GetFileName(filePath), true);

                            try
                            {
                                File.Delete(filePath);
                                resultsRow[2] = filePath;
                                resultsRow[3] = "Deleted";
                            }
                            catch (Exception e)
                            {
                                resultsRow[2] = filePath;
                                resultsRow[3] = e.Message;
                                // Only failed deletions are counted; they decide whether the
                                // summary error message appears.
                                errors++;
                            }

                            resultsTable.Rows.Add(resultsRow);


                        }
                    }
                }
            }

            ProgressSpinnerManager(progressPanel1, "Finishing", "", true);

            if (errors > 0)
            {
                CustomErrorMessage("Error", "Process completed with " + errors.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // The CSV is saved into the input folder after the deletions, so it is not among
                // this run's files. A failed save has its own catch, so the controls below are
                // still passed true.
                SaveAsCSV(resultsTable, inputPath + "\\Delete By File Name.csv");
                OpenCSV(inputPath + "\\Delete By File Name.csv");
            }
            catch
            {
                CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }

            ProgressSpinnerManager(progressPanel1, "", "", false);
            UIChange(InputPath, true);
            UIChange(Run, true);
            UIChange(InputDirectory, true);
            UIChange(NameList, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.NameList = new DevExpress.XtraEditors.MemoEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.NameList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // NameList
            // 
            this.NameList.Location = new System.Drawing.Point(124, 68);
            this.NameList.Name = "NameList";
            this.NameList.Size = new System.Drawing.Size(474, 318);
            this.NameList.TabIndex = 66;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(124, 409);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(362, 66);
            this.progressPanel1.TabIndex = 63;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Donut;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(494, 409);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 62;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(606, 22);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 60;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(46, 26);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 58;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(124, 23);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 56;
            // 
            // Delete_By_File_Name
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 518);
            this.Controls.Add(this.NameList);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Delete_By_File_Name";
            this.Text = "Delete By File Name";
            ((System.ComponentModel.ISupportInitialize)(this.NameList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
