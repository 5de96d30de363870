/*
 * Sorts every file under a chosen folder into nested subfolders built from the dot-separated parts
 * of each file's name, moving the files rather than copying them. Run_Click checks the input path
 * and starts SetUp on a background thread. SetUp turns the controls off, lists all files
 * recursively and passes them to CreateDirectories. CreateDirectories moves each file on its own,
 * reports each failure as it happens, and turns the controls back on at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using DevExpress.XtraEditors;

namespace Swift_Toolkit
{
    public class Copy_Into_Discovery_Folder_Structure : DevExpress.XtraEditors.XtraForm
    {
        private CheckEdit RenameFilesBox;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private SimpleButton Run;
        private SimpleButton InputDirectory;
        private LabelControl labelControl1;
        private TextEdit InputPath;

        public Copy_Into_Discovery_Folder_Structure()
        {
            InitializeComponent();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            // Only the path is checked here; a folder that cannot be listed shows up later, in
            // SetUp's catch.
            var inputPathResult = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);

            if (inputPathResult == false)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (inputPathResult == true)
            {
                Thread SetUpThread = new Thread(SetUp);
                SetUpThread.IsBackground = true;
                SetUpThread.Start();
            }
        }

        private void SetUp()
        {
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            var inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            string[] fileArray = null;

            try
            {
                // The full list is taken before any move, so files moved into the new subfolders
                // are not visited a second time.
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);
                CreateDirectories(inputPath, fileArray);
            }
            catch (Exception exception)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", exception.Message);
                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void CreateDirectories(string inputPath, string[] fileArray)
        {
            int errors = 0;

            foreach (string file in fileArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Moving File", Path.GetFileName(file), true);

                try
                {
                    // Every dot-separated part of the name except the last becomes one folder
                    // level. For A.B.C.txt this gives A.B.C, split into A, B and C, so the file
                    // moves to inputPath\A\B\A.B.C.txt. A name with a single part, such as
                    // report.txt, goes to the input root.
                    string fileName = Path.GetFileNameWithoutExtension(file);
                    string[] folderArray = fileName.Split('.');
                    // The destination is built from the input root, not from the file's current
                    // subfolder, so files from any depth land in the same tree.
                    var destination = inputPath + "\\";

                    for (int i = 0; i < folderArray.Length - 1; i++)
                    {
                        destination = destination + folderArray[i] + "\\";
                    }

                    // CreateDirectory also creates any missing parent levels and does nothing if
                    // the folder already exists.
                    Directory.CreateDirectory(destination);
                    // File.Move throws if a file of that name is already at the destination; the
                    // catch counts it and the file stays where it was.
                    File.Move(file, destination + Path.GetFileName(file));
                }
                catch (Exception exception)
                {
                    errors += 1;
                    // Each failure is shown at once, with the file path as its title, in addition
                    // to the total shown after the loop.
                    SwiftToolkit.SwiftBank.CustomErrorMessage(file, exception.Message);
                }
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);

            if (errors > 0)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Process completed with " + errors.ToString() + " error(s).");
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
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

        private void InitializeComponent()
        {
            this.RenameFilesBox = new DevExpress.XtraEditors.CheckEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RenameFilesBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // RenameFilesBox
            // 
            this.RenameFilesBox.EditValue = true;
            this.RenameFilesBox.Location = new System.Drawing.Point(123, 92);
            this.RenameFilesBox.Name = "RenameFilesBox";
            this.RenameFilesBox.Properties.Caption = "Rename (n) Where Duplicates Are Found";
            this.RenameFilesBox.Size = new System.Drawing.Size(0, 20);
            this.RenameFilesBox.TabIndex = 70;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(123, 90);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(355, 66);
            this.progressPanel1.TabIndex = 69;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(493, 90);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 68;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(605, 38);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 67;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(45, 42);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 66;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(123, 39);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 65;
            // 
            // Copy_Into_Discovery_Folder_Structure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 209);
            this.Controls.Add(this.RenameFilesBox);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Copy_Into_Discovery_Folder_Structure";
            this.Text = "Copy Into Discovery Folder Structure";
            ((System.ComponentModel.ISupportInitialize)(this.RenameFilesBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
