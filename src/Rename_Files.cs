/*
 * Copies files from an input folder to an output folder under new names, using one old|new pair
 * per line of the name list, and writes a CSV report of every pair. Run_Click validates the input
 * path and starts SetUp on a background thread. SetUp disables all inputs, reads both paths and
 * the name list, and calls Copy. Copy adds one report row per line, logs any copy error on that
 * row, then saves and opens Rename Files.csv in the output folder. Controls are re-enabled at the
 * end of Copy, or in SetUp's catch block if an exception escapes.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Swift_Toolkit
{
    public class Rename_Files : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraEditors.MemoEdit NameList;
        private DevExpress.XtraEditors.SimpleButton OutputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit OutputPath;
        private System.ComponentModel.IContainer components = null;

        public Rename_Files()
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

        private void Run_Click(object sender, EventArgs e)
        {
            // Only the input path is checked here; an output path that does not exist shows up
            // later as a copy error on every row and a failed CSV save.
            bool validCheck = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);

            if (validCheck == false)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (validCheck == true)
            {
                // Runs off the UI thread so the form stays responsive; IsBackground lets the
                // process exit even while the thread is still running.
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SetUp()
        {
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(NameList, false);

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "This can take time if the input directory is large.", true);

            string inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            string outputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(OutputPath);
            string[] fileArray = null;
            // Each element returned becomes one old|new pair in Copy.
            string[] nameArray = SwiftToolkit.SwiftBank.GetStringArrayFromRichText(NameList);
            try
            {
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);

                Copy(inputPath, outputPath, fileArray, nameArray);
            }
            catch (Exception ex)
            {
                // Reached if scanning the input folder fails or if Copy throws outside its own
                // handlers; copies already made are kept.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);

                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
                SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(NameList, true);

                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void Copy(string inputPath, string outputPath, string[] fileArray, string[] nameArray)
        {
            // Report columns hold the original name, source path, new name, destination path and
            // error message; the error column stays empty when the copy succeeds.
            DataTable dt = new DataTable();

            dt.Columns.Add("Original File Name");
            dt.Columns.Add("File Path");
            dt.Columns.Add("New Name");
            dt.Columns.Add("Output Path");
            dt.Columns.Add("Error");
            int exceptionCount = 0;

            foreach (string line in nameArray)
            {
                // A line without '|' gets an empty new name, so its copy fails and the error is
                // logged on its row.
                string[] names = (line + "|").Split('|');

                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Renaming " + line, "", true);

                DataRow dr = dt.NewRow();
                // For example, the line a.pdf|b.pdf becomes a.pdf|b.pdf|, which splits to [a.pdf,
                // b.pdf, ""], so names[0] is a.pdf and names[1] is b.pdf. Anything after a second
                // '|' is ignored. Both names are relative to the input and output folders.
                string file = inputPath + "\\" + names[0];
                string newFile = outputPath + "\\" + names[1];

                try
                {
                    dr[0] = names[0];
                    dr[1] = file;
                    dr[2] = names[1];
                    dr[3] = newFile;

                    // File.Copy without the overwrite flag throws when the destination exists, so
                    // an existing file is reported as an error and left untouched; the source file
                    // is never removed.
                    File.Copy(file, newFile);
                }
                catch (Exception ex)
                {
                    dr[0] = names[0];
                    dr[1] = file;
                    dr[2] = names[1];
                    dr[3] = newFile;
                    dr[4] = ex.Message;
                    // The count only drives the summary message; the details for each line are in
                    // the report.
                    exceptionCount = exceptionCount + 1;
                }

                dt.Rows.Add(dr);
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);

            // The summary is shown before the CSV is written, and only when at least one line
            // failed.
            if (exceptionCount > 0)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Process completed with " + exceptionCount.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // Saving and opening share one try block, so a failed save skips opening the file
                // and shows the permissions message instead.
                SwiftToolkit.SwiftBank.SaveAsCSV(dt, outputPath + "\\" + "Rename Files.csv");
                SwiftToolkit.SwiftBank.OpenCSV(outputPath + "\\" + "Rename Files.csv");
            }
            catch
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);

            // Success-path counterpart of the re-enable in SetUp's catch block, run after the
            // spinner is hidden.
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(NameList, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.NameList = new DevExpress.XtraEditors.MemoEdit();
            this.OutputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.OutputPath = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(134, 415);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(364, 66);
            this.progressPanel1.TabIndex = 74;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(504, 415);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 73;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(616, 28);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 72;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(56, 31);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 71;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(134, 28);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 70;
            // 
            // NameList
            // 
            this.NameList.Location = new System.Drawing.Point(134, 126);
            this.NameList.Name = "NameList";
            this.NameList.Size = new System.Drawing.Size(474, 260);
            this.NameList.TabIndex = 75;
            // 
            // OutputDirectory
            // 
            this.OutputDirectory.Location = new System.Drawing.Point(616, 80);
            this.OutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputDirectory.Name = "OutputDirectory";
            this.OutputDirectory.Size = new System.Drawing.Size(56, 22);
            this.OutputDirectory.TabIndex = 78;
            this.OutputDirectory.Text = ". . .";
            this.OutputDirectory.Click += new System.EventHandler(this.OutputDirectory_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(47, 84);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(77, 16);
            this.labelControl2.TabIndex = 77;
            this.labelControl2.Text = "Output Path";
            // 
            // OutputPath
            // 
            this.OutputPath.Location = new System.Drawing.Point(134, 81);
            this.OutputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputPath.Name = "OutputPath";
            this.OutputPath.Size = new System.Drawing.Size(474, 22);
            this.OutputPath.TabIndex = 76;
            // 
            // Rename_Files
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 504);
            this.Controls.Add(this.OutputDirectory);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.OutputPath);
            this.Controls.Add(this.NameList);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Rename_Files";
            this.Text = "Rename Files";
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
