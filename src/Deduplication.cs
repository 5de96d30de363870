/*
 * Finds files with identical content under one folder and copies them into an output folder, split
 * by type. The Run button checks the input path, then starts a background thread running SetUp,
 * which lists every file recursively and passes the list to Deduplicate. Deduplicate builds one
 * table row per file holding its MD5 hash, sorts the rows by hash, and marks the first row of each
 * hash group Original and the rest Duplicate. It then copies each file under Originals or
 * Duplicates, keeping its folder layout below the input path, and writes the table as Results.csv.
 * The step bar is moved through Invoke at each stage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using static SwiftToolkit.SwiftBank;

namespace Swift_Toolkit
{
    public class Deduplication : DevExpress.XtraEditors.XtraForm
    {
        private SimpleButton OutputDirectory;

        private SimpleButton InputDirectory;

        private LabelControl labelControl2;

        private LabelControl labelControl1;

        private TextEdit OutputPath;

        private TextEdit InputPath;

        /// <summary>
        /// The five items, in the order InitializeComponent adds them, are the stages that
        /// Deduplicate selects by index 0 to 4: setup, hashing, grouping, copying and finishing.
        /// </summary>
        private DevExpress.XtraEditors.StepProgressBar stepProgressBar1;
        private DevExpress.XtraEditors.StepProgressBarItem stepProgressBarItem1;
        private DevExpress.XtraEditors.StepProgressBarItem stepProgressBarItem2;
        private DevExpress.XtraEditors.StepProgressBarItem stepProgressBarItem3;
        private DevExpress.XtraEditors.StepProgressBarItem stepProgressBarItem4;
        private DevExpress.XtraEditors.StepProgressBarItem stepProgressBarItem5;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;

        private SimpleButton Run;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Deduplication()
        {
            InitializeComponent();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            OpenFolderBrowser(InputPath);
        }

        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            OpenFolderBrowser(OutputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            // Only a path that passes the check starts any work; a failing path shows two
            // messages, the second repeating the typed text.
            bool result = CheckIfPathIsValid(InputPath);
            if (result == false)
            {
                CustomErrorMessage("Error", "Input path not found.");
                CustomErrorMessage("Error", InputPath.Text);
            }
            else if (result == true)
            {
                // The work runs off the UI thread. Because it is a background thread, it does not
                // keep the process alive once the form's application exits.
                Thread BGThread = new Thread(SetUp);
                BGThread.IsBackground = true;
                BGThread.Start();
            }
        }

        private void SetUp()
        {
            // The same five controls are passed false here and true again, either in the catch
            // below or at the end of Deduplicate, so both exit paths must repeat this list.
            UIChange(InputPath, false);
            UIChange(OutputPath, false);
            UIChange(Run, false);
            UIChange(InputDirectory, false);
            UIChange(OutputDirectory, false);
            ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = GetStringFromTextBox(InputPath);
            string outputPath = GetStringFromTextBox(OutputPath);
            string[] fileArray = null;
            try
            {
                // GetFiles collects the whole tree before any hashing starts; a folder that cannot
                // be read throws here and ends the run through the catch.
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);
                Deduplicate(inputPath, outputPath, fileArray);
            }
            catch (Exception e)
            {
                // This also catches anything Deduplicate throws, such as an empty input folder,
                // where Rows[0] does not exist. It then passes the controls true again.
                CustomErrorMessage("Error", e.Message);
                UIChange(InputPath, true);
                UIChange(OutputPath, true);
                UIChange(Run, true);
                UIChange(InputDirectory, true);
                UIChange(OutputDirectory, true);
                ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }


        }

        /// <summary>
        /// Runs on the worker thread started by Run_Click and fills the table in three passes: hash
        /// every file, classify the rows in sorted order, then copy the files.
        /// </summary>
        private void Deduplicate(string inputPath, string outputPath, string[] fileArray)
        {
            // The step bar is only touched through Invoke because this method does not run on the
            // thread that owns the form.
            stepProgressBar1.Invoke(new Action(() =>
            {
                stepProgressBar1.SelectedItemIndex = 0;
            }));

            // Columns are used by index below: 0 path, 1 hash or error text, 2 Original or
            // Duplicate, 3 path of the group's first file, 4 copy error.
            DataTable resultsTable = new DataTable();
            resultsTable.Columns.Add("File Path");
            resultsTable.Columns.Add("Hash Value");
            resultsTable.Columns.Add("Result");
            resultsTable.Columns.Add("Original File");
            resultsTable.Columns.Add("Error");

            string originalsPath = outputPath + "\\Originals\\";
            string duplicatesPath = outputPath + "\\Duplicates\\";

            // CreateDirectory does nothing when the folder already exists, so a rerun into the
            // same output folder does not fail here.
            Directory.CreateDirectory(originalsPath);
            Directory.CreateDirectory(duplicatesPath);

            stepProgressBar1.Invoke(new Action(() =>
            {
                stepProgressBar1.SelectedItemIndex = 1;
            }));

            // A single MD5 instance is reused for every file and disposed only after the CSV is
            // written.
            MD5 md5 = MD5.Create();


            foreach (string file in fileArray)
            {
                try
                {
                    DataRow resultsRow = resultsTable.NewRow();
                    resultsRow[0] = file;

                    using (FileStream stream = File.OpenRead(file))
                    {
                        byte[] result = md5.ComputeHash(stream);
                        // BitConverter gives text such as "AB-CD-..."; removing the dashes and
                        // lowercasing yields a 32-character hex string, so files with equal
                        // content produce equal strings.
                        string resultMD5 = BitConverter.ToString(result).Replace("-", "").ToLowerInvariant();
                        resultsRow[1] = resultMD5;
                    }

                    resultsTable.Rows.Add(resultsRow);
                }
                catch (Exception e)
                {
                    // The error text goes into the hash column, so this row still takes part in
                    // the sort and classification that follow.
                    DataRow resultsRow = resultsTable.NewRow();
                    resultsRow[0] = file;
                    resultsRow[1] = "Error " + Path.GetFileName(file) + " " + e.Message;
                    resultsTable.Rows.Add(resultsRow);
                }
            }

            stepProgressBar1.Invoke(new Action(() =>
            {
                stepProgressBar1.SelectedItemIndex = 2;
            }));

            // Sorting by hash puts equal hashes next to each other, so a single pass comparing
            // each row with the last group start finds every group. ToTable copies the rows in
            // sorted order; indexing the unsorted table would still follow insertion order.
            DataView view = resultsTable.DefaultView;
            view.Sort = "Hash Value";
            resultsTable = resultsTable.DefaultView.ToTable();

            // The first sorted row always starts a group.
            resultsTable.Rows[0][2] = "Original";
            string previousHashValue = resultsTable.Rows[0][1].ToString();
            string previousFilePath = resultsTable.Rows[0][0].ToString();

            // Trace with sorted hashes a, a, b: row 0 is Original, row 1 is Duplicate with column
            // 3 set to row 0's path, and row 2 is Original and becomes the new reference.
            // previousFilePath only changes on a new hash, so every duplicate points at its
            // group's first row.
            for (int i = 1; i < resultsTable.Rows.Count; i++)
            {
                string currentHashValue = resultsTable.Rows[i][1].ToString();

                // Exactly one of these two conditions holds for each row.
                if (string.Compare(previousHashValue, currentHashValue) == 0)
                {
                    resultsTable.Rows[i][2] = "Duplicate";
                    resultsTable.Rows[i][3] = previousFilePath;
                }

                if (string.Compare(previousHashValue, currentHashValue) != 0)
                {
                    resultsTable.Rows[i][2] = "Original";
                    previousHashValue = currentHashValue;
                    previousFilePath = resultsTable.Rows[i][0].ToString();
                }
            }

            stepProgressBar1.Invoke(new Action(() =>
            {
                stepProgressBar1.SelectedItemIndex = 3;
            }));

            // Both branches rebuild the file's folder below inputPath and copy the file there;
            // they differ only in the destination root.
            for (int i = 0; i < resultsTable.Rows.Count; i++)
            {
                if (resultsTable.Rows[i][2].ToString() == "Original")
                {
                    string originalFilePath = resultsTable.Rows[i][0].ToString();
                    string originalFileName = Path.GetFileName(resultsTable.Rows[i][0].ToString());

                    // Works out the path below inputPath. With inputPath C:\In and a file in
                    // C:\In\Sub, 9 - 6 = 3, which yields "Sub\". The +1 counts the separator after
                    // inputPath, so a separator that inputPath ends with (C:\) is trimmed first.
                    string directory = Path.GetDirectoryName(resultsTable.Rows[i][0].ToString());
                    int totalDirectoryLength = directory.Length;
                    int inputDirectoryLength = inputPath.TrimEnd('\\', '/').Length + 1;
                    int difference = totalDirectoryLength - inputDirectoryLength;

                    string newDirectoryPath = null;
                    try
                    {
                        // For a file directly in C:\In, the difference is 5 - 6 = -1, and
                        // Substring(6) on a five-character string throws. The catch then sets an
                        // empty relative path, so the file lands at the top of Originals.
                        newDirectoryPath = directory.Substring(directory.Length - (difference)) + "\\";
                    }
                    catch
                    {
                        newDirectoryPath = "";
                    }

                    Directory.CreateDirectory(originalsPath + "\\" + newDirectoryPath + "\\");
                    // Without overwrite this throws if the target exists, for instance on a rerun
                    // into the same output folder, or if the file cannot be read. As for a
                    // duplicate, the error goes into the row and the run goes on.
                    try
                    {
                        File.Copy(originalFilePath, originalsPath + "\\" + newDirectoryPath + "\\" + originalFileName);
                    }
                    catch (Exception e)
                    {
                        resultsTable.Rows[i][4] = e.Message;
                    }
                }
                else if (resultsTable.Rows[i][2].ToString() == "Duplicate")
                {
                    string originalFilePath = resultsTable.Rows[i][0].ToString();
                    string originalFileName = Path.GetFileName(resultsTable.Rows[i][0].ToString());

                    // This is the same relative-path calculation as in the Original branch, so
                    // duplicates keep their folder layout under Duplicates.
                    string directory = Path.GetDirectoryName(resultsTable.Rows[i][0].ToString());
                    int totalDirectoryLength = directory.Length;
                    int inputDirectoryLength = inputPath.TrimEnd('\\', '/').Length + 1;
                    int difference = totalDirectoryLength - inputDirectoryLength;

                    string newDirectoryPath = null;
                    try
                    {
                        newDirectoryPath = directory.Substring(directory.Length - (difference)) + "\\";
                    }
                    catch
                    {
                        newDirectoryPath = "";
                    }

                    Directory.CreateDirectory(duplicatesPath + "\\" + newDirectoryPath + "\\");

                    // A failed copy is stored in the Error column and the loop moves on to the
                    // next row.
                    try
                    {
                        File.Copy(originalFilePath, duplicatesPath + "\\" + newDirectoryPath + "\\" + originalFileName);
                    }
                    catch (Exception e)
                    {
                        resultsTable.Rows[i][4] = e.Message;
                    }

                }
            }

            stepProgressBar1.Invoke(new Action(() =>
            {
                stepProgressBar1.SelectedItemIndex = 4;
            }));

            // The CSV contains every row, including hash errors and copy errors, and is written to
            // the top of the output folder.
            SaveAsCSV(resultsTable, outputPath + "\\Results.csv");
            OpenCSV(outputPath + "\\Results.csv");
            md5.Dispose();
            // This restores the controls on the success path; the failure path does the same in
            // SetUp's catch.
            ProgressSpinnerManager(progressPanel1, "", "", false);
            UIChange(InputPath, true);
            UIChange(OutputPath, true);
            UIChange(Run, true);
            UIChange(InputDirectory, true);
            UIChange(OutputDirectory, true);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the controls and wires the three buttons' Click handlers; the step item captions
        /// follow the order of the indexes Deduplicate selects.
        /// </summary>
        private void InitializeComponent()
        {
            OutputDirectory = new SimpleButton();
            InputDirectory = new SimpleButton();
            labelControl2 = new LabelControl();
            labelControl1 = new LabelControl();
            OutputPath = new TextEdit();
            InputPath = new TextEdit();
            stepProgressBar1 = new DevExpress.XtraEditors.StepProgressBar();
            stepProgressBarItem1 = new DevExpress.XtraEditors.StepProgressBarItem();
            stepProgressBarItem2 = new DevExpress.XtraEditors.StepProgressBarItem();
            stepProgressBarItem3 = new DevExpress.XtraEditors.StepProgressBarItem();
            stepProgressBarItem4 = new DevExpress.XtraEditors.StepProgressBarItem();
            stepProgressBarItem5 = new DevExpress.XtraEditors.StepProgressBarItem();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            Run = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepProgressBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // OutputDirectory
            // 
            this.OutputDirectory.Location = new System.Drawing.Point(607, 76);
            this.OutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputDirectory.Name = "OutputDirectory";
            this.OutputDirectory.Size = new System.Drawing.Size(56, 22);
            this.OutputDirectory.TabIndex = 67;
            this.OutputDirectory.Text = ". . .";
            this.OutputDirectory.Click += new System.EventHandler(this.OutputDirectory_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(607, 28);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 66;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(38, 80);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(77, 16);
            this.labelControl2.TabIndex = 65;
            this.labelControl2.Text = "Output Path";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(47, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 64;
            this.labelControl1.Text = "Input Path";
            // 
            // OutputPath
            // 
            this.OutputPath.Location = new System.Drawing.Point(125, 77);
            this.OutputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputPath.Name = "OutputPath";
            this.OutputPath.Size = new System.Drawing.Size(474, 22);
            this.OutputPath.TabIndex = 63;
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(125, 29);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 62;
            // 
            // stepProgressBar1
            // 
            this.stepProgressBar1.Items.Add(this.stepProgressBarItem1);
            this.stepProgressBar1.Items.Add(this.stepProgressBarItem2);
            this.stepProgressBar1.Items.Add(this.stepProgressBarItem3);
            this.stepProgressBar1.Items.Add(this.stepProgressBarItem4);
            this.stepProgressBar1.Items.Add(this.stepProgressBarItem5);
            this.stepProgressBar1.Location = new System.Drawing.Point(125, 122);
            this.stepProgressBar1.Name = "stepProgressBar1";
            this.stepProgressBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.stepProgressBar1.Size = new System.Drawing.Size(474, 282);
            this.stepProgressBar1.TabIndex = 68;
            // 
            // stepProgressBarItem1
            // 
            this.stepProgressBarItem1.ContentBlock2.Caption = "Initalising Engine";
            this.stepProgressBarItem1.Name = "stepProgressBarItem1";
            // 
            // stepProgressBarItem2
            // 
            this.stepProgressBarItem2.ContentBlock2.Caption = "Calculating MD5 Hash Values";
            this.stepProgressBarItem2.Name = "stepProgressBarItem2";
            // 
            // stepProgressBarItem3
            // 
            this.stepProgressBarItem3.ContentBlock2.Caption = "Identifying Duplicates";
            this.stepProgressBarItem3.Name = "stepProgressBarItem3";
            // 
            // stepProgressBarItem4
            // 
            this.stepProgressBarItem4.ContentBlock2.Caption = "Copying Files";
            this.stepProgressBarItem4.Name = "stepProgressBarItem4";
            // 
            // stepProgressBarItem5
            // 
            this.stepProgressBarItem5.ContentBlock2.Caption = "Finalising";
            this.stepProgressBarItem5.Name = "stepProgressBarItem5";
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(125, 419);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(348, 66);
            this.progressPanel1.TabIndex = 71;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Donut;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(495, 419);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 70;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // Deduplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 518);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.stepProgressBar1);
            this.Controls.Add(this.OutputDirectory);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.OutputPath);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Deduplication";
            this.Text = "Deduplication";
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepProgressBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
