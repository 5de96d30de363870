/*
 * Copies a user-listed set of files into one chosen output folder and writes a CSV log of the
 * outcome there. Run_Click checks the output path and hands the work to SetUp on a background
 * thread. SetUp turns the inputs off, reads the path, the rename flag and the list, then calls
 * Copy. Copy handles each listed file on its own and records one table row per entry. It then
 * saves and opens the table as CSV in the output folder and turns the controls back on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Data.SqlTypes;
using DevExpress.XtraEditors;

namespace Swift_Toolkit
{
    public class Copy_By_Folder_Path : DevExpress.XtraEditors.XtraForm
    {
        private CheckEdit RenameFilesBox;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private SimpleButton Run;
        private SimpleButton OutputDirectory;
        private LabelControl labelControl2;
        private TextEdit OutputPath;
        /// <summary>
        /// Each entry returned by GetStringArrayFromRichText is taken as a source file path, and
        /// only its file name part is kept at the destination.
        /// </summary>
        private MemoEdit NameList;

        public Copy_By_Folder_Path()
        {
            InitializeComponent();
        }

        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(OutputPath);
        }

        /// <summary>
        /// Only the output path is validated here. Entries in NameList are not checked until Copy
        /// tries each one, so a bad entry becomes a CSV row rather than stopping the run from
        /// starting.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            var outputPathResult = SwiftToolkit.SwiftBank.CheckIfPathIsValid(OutputPath);

            if (outputPathResult == false)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Output path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", OutputPath.Text);
            }
            else if (outputPathResult == true)
            {
                Thread SetUpThread = new Thread(SetUp);
                // A background thread does not keep the process alive if the application exits
                // while the copy is still running.
                SetUpThread.IsBackground = true;
                SetUpThread.Start();
            }
        }

        /// <summary>
        /// Each control is passed to UIChange with false before any value is read. Both ways out,
        /// the end of Copy and the catch below, must pass the same five controls back with true.
        /// </summary>
        private void SetUp()
        {
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(NameList, false);
            SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "This can take time if the input directory is large.", true);

            var outputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(OutputPath);
            var rename = SwiftToolkit.SwiftBank.GetBoolFromCheckBox(RenameFilesBox);
            var fileArray = SwiftToolkit.SwiftBank.GetStringArrayFromRichText(NameList);

            try
            {
                // Copy traps each file's failure and the CSV failure itself, so this catch only
                // sees errors raised elsewhere in Copy; it restores the controls that Copy would
                // otherwise restore at its end.
                Copy(outputPath, fileArray, rename);
            }
            catch (Exception exception)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", exception.Message);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
                SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(NameList, true);
                SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void Copy(string outputPath, string[] fileArray, bool rename)
        {
            // The table gets one row per listed entry, in list order: the source entry, its file
            // name, and either the path it was copied to or the reason it was not.
            DataTable table = new DataTable();
            table.Columns.Add("Folder Path");
            table.Columns.Add("File Name");
            table.Columns.Add("Output Path");
            int errors = 0;

            foreach (string file in fileArray)
            {

                DataRow row = table.NewRow();

                try
                {
                    SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Copying " + Path.GetFileName(file), "", true);
                    // Only the file name is kept, so entries from different folders that share a
                    // name collide here and fall into the duplicate branch below.
                    string destinationPath = outputPath + "\\" + Path.GetFileName(file);

                    if (!File.Exists(destinationPath))
                    {
                        row[0] = file;
                        row[1] = Path.GetFileName(file);
                        row[2] = destinationPath;
                        File.Copy(file, destinationPath);
                    }

                    else
                    {
                        // Skipped duplicates are logged but not counted in errors, so they never
                        // trigger the completion warning.
                        if (rename == false)
                        {
                            row[0] = file;
                            row[1] = Path.GetFileName(file);
                            row[2] = "Duplicate file name, file skipped.";
                        }

                        if (rename == true)
                        {
                            int count = 1;

                            // Suffixes start at 1 and rise until a free name is found. With
                            // report.pdf and report_(1).pdf already present, the loop tries
                            // report_(1).pdf and settles on report_(2).pdf. Each attempt is
                            // rebuilt from the source name, so suffixes do not stack.
                            while (File.Exists(destinationPath))
                            {
                                string tempFileName = string.Format("{0}_({1})", Path.GetFileNameWithoutExtension(file), count++);
                                row[0] = file;
                                row[1] = Path.GetFileName(file);
                                destinationPath = Path.Combine(outputPath + "\\", tempFileName + Path.GetExtension(file));
                                row[2] = destinationPath;
                            }

                            File.Copy(file, destinationPath);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // A failure overwrites only the third column; the listed entry goes into the
                    // first, in case it failed before the row was filled.
                    row[0] = file;
                    row[2] = exception.Message;
                    errors += 1;
                }

                // The row is added whether the entry was copied, skipped or failed, so the CSV
                // lists every entry.
                table.Rows.Add(row);
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);

            if (errors > 0)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Process completed with " + errors.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // Saving and opening share one try, so a failure in either shows the same
                // permissions message, and the controls are still restored below.
                SwiftToolkit.SwiftBank.SaveAsCSV(table, outputPath + "\\Copy By Folder Path.csv");
                SwiftToolkit.SwiftBank.OpenCSV(outputPath + "\\Copy By Folder Path.csv");
            }

            catch
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(NameList, true);
            SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, true);
        }

        #region Windows Form Designer Generated Code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// RenameFilesBox starts checked, so duplicate names are renamed unless the user clears the
        /// box.
        /// </summary>
        private void InitializeComponent()
        {
            this.RenameFilesBox = new DevExpress.XtraEditors.CheckEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.OutputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.OutputPath = new DevExpress.XtraEditors.TextEdit();
            this.NameList = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RenameFilesBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameList.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // RenameFilesBox
            // 
            this.RenameFilesBox.EditValue = true;
            this.RenameFilesBox.Location = new System.Drawing.Point(116, 396);
            this.RenameFilesBox.Name = "RenameFilesBox";
            this.RenameFilesBox.Properties.Caption = "Rename (n) Where Duplicates Are Found";
            this.RenameFilesBox.Size = new System.Drawing.Size(304, 20);
            this.RenameFilesBox.TabIndex = 64;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(116, 435);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(412, 66);
            this.progressPanel1.TabIndex = 63;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(535, 435);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 62;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // OutputDirectory
            // 
            this.OutputDirectory.Location = new System.Drawing.Point(647, 30);
            this.OutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputDirectory.Name = "OutputDirectory";
            this.OutputDirectory.Size = new System.Drawing.Size(56, 22);
            this.OutputDirectory.TabIndex = 61;
            this.OutputDirectory.Text = ". . .";
            this.OutputDirectory.Click += new System.EventHandler(this.OutputDirectory_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(30, 33);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(77, 16);
            this.labelControl2.TabIndex = 59;
            this.labelControl2.Text = "Output Path";
            // 
            // OutputPath
            // 
            this.OutputPath.Location = new System.Drawing.Point(117, 30);
            this.OutputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputPath.Name = "OutputPath";
            this.OutputPath.Size = new System.Drawing.Size(522, 22);
            this.OutputPath.TabIndex = 57;
            // 
            // NameList
            // 
            this.NameList.Location = new System.Drawing.Point(116, 69);
            this.NameList.Name = "NameList";
            this.NameList.Properties.Appearance.Font = new System.Drawing.Font("DM Mono", 7F);
            this.NameList.Properties.Appearance.Options.UseFont = true;
            this.NameList.Size = new System.Drawing.Size(523, 309);
            this.NameList.TabIndex = 66;
            // 
            // Copy_By_Folder_Path
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 547);
            this.Controls.Add(this.NameList);
            this.Controls.Add(this.RenameFilesBox);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.OutputDirectory);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.OutputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Copy_By_Folder_Path";
            this.Text = "Copy By Folder Path";
            ((System.ComponentModel.ISupportInitialize)(this.RenameFilesBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameList.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
