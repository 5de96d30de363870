/*
 * Copies a folder tree from an input path to an output path by running robocopy through the
 * RoboSharp library. Run_Click checks only the input path and starts SetUp on a background thread.
 * SetUp disables the controls, reads both paths and calls Copy. Copy configures a RoboCommand,
 * subscribes two handlers and starts it. Per-file events update the progress text, and the
 * completion event restores the controls and points the user to the log. Only exceptions raised
 * while setting up or starting the command reach SetUp's catch.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using RoboSharp;
using RoboSharp.Interfaces;
using System.IO;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public class RoboCopy : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.SimpleButton OutputDirectory;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit OutputPath;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private System.ComponentModel.IContainer components = null;

        public RoboCopy()
        {
            InitializeComponent();
        }

        #region Form Logic

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(OutputPath);
        }

        /// <summary>
        /// Only the input path is validated before the background thread starts; the output path is
        /// passed on exactly as typed.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            bool pathValid = SwiftBank.CheckIfPathIsValid(InputPath);

            if (pathValid == false)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if(pathValid == true)
            {
                // Work moves off the UI thread so the form keeps repainting, and as a background
                // thread it will not hold the process open.
                Thread thread = new Thread(SetUp);

                thread.IsBackground = true;

                thread.Start();
            }
        }

        #endregion

        #region Set Up

        /// <summary>
        /// On the normal path the controls stay disabled after this method returns, until
        /// Robocopy_OnCommandCompleted re-enables them.
        /// </summary>
        private void SetUp()
        {
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.UIChange(OutputPath, false);
            SwiftBank.UIChange(OutputDirectory, false);

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "This can take time if the input directory is large.",  true);

            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);
            string outputPath = SwiftBank.GetStringFromTextBox(OutputPath);

            try
            {
                Copy(inputPath, outputPath);
            }
            catch (Exception ex)
            {
                SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.UIChange(OutputPath, true);
                SwiftBank.UIChange(OutputDirectory, true);

                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        #endregion

        #region Copy

        private void Copy(string inputPath, string outputPath)
        {
            try
            {
                // The options enable copying subdirectories including empty ones, unbuffered I/O
                // and 64 copy threads. They also allow up to 5 retries with a 10-second wait
                // between them, and turn off Windows copy offload.
                RoboCommand roboCommand = new RoboCommand();

                roboCommand.CopyOptions.Source = inputPath;

                roboCommand.CopyOptions.Destination = outputPath;

                roboCommand.CopyOptions.CopySubdirectories = true;

                roboCommand.CopyOptions.UseUnbufferedIo = true;

                roboCommand.CopyOptions.CopySubdirectoriesIncludingEmpty = true;

                roboCommand.CopyOptions.MultiThreadedCopiesCount = 64;

                roboCommand.RetryOptions.RetryCount = 5;

                roboCommand.RetryOptions.RetryWaitTime = 10;

                // The log is appended to rather than replaced, so repeated runs into the same
                // output folder accumulate in one Copy Log.txt. NoProgress keeps per-file
                // percentage lines out of it.
                roboCommand.LoggingOptions.AppendLogPath = outputPath + "/Copy Log.txt";

                roboCommand.LoggingOptions.NoProgress = true;

                roboCommand.CopyOptions.DoNotUseWindowsCopyOffload = true;

                // Handlers are attached before Start so no event is missed. Because each run
                // builds a new RoboCommand, handlers never stack up on one instance.
                roboCommand.OnFileProcessed += Robocopy_OnFileProcessed;

                roboCommand.OnCommandCompleted += Robocopy_OnCommandCompleted;

                SwiftBank.ProgressSpinnerManager(progressPanel1, "Robocopy Running", "", true);

                // The controls are not restored after Start here; that is left to
                // Robocopy_OnCommandCompleted.
                roboCommand.Start();
            }
            catch
            {
                // SetUp's catch shows the error and gives the controls back.
                throw;
            }
        }

        /// <summary>
        /// Puts the name of each file robocopy reports into the progress panel, so it always shows
        /// the most recently reported file.
        /// </summary>
        private void Robocopy_OnFileProcessed(IRoboCommand sender, FileProcessedEventArgs e)
        {
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Robocopy Running", e.ProcessedFile.Name, true);
        }

        /// <summary>
        /// Runs when the command finishes. It restores the controls and hides the spinner, then
        /// shows a message titled "Robocopy Complete" that points to the log instead of summarising
        /// results itself.
        /// </summary>
        private void Robocopy_OnCommandCompleted(IRoboCommand sender, RoboCommandCompletedEventArgs e)
        {
            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
            SwiftBank.UIChange(OutputPath, true);
            SwiftBank.UIChange(OutputDirectory, true);

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);

            SwiftBank.CustomErrorMessage("Robocopy Complete", "Check Copy Log.txt for any errors or issues.");
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout; the progress panel starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.OutputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.OutputPath = new DevExpress.XtraEditors.TextEdit();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OutputDirectory
            // 
            this.OutputDirectory.Location = new System.Drawing.Point(643, 91);
            this.OutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputDirectory.Name = "OutputDirectory";
            this.OutputDirectory.Size = new System.Drawing.Size(56, 22);
            this.OutputDirectory.TabIndex = 67;
            this.OutputDirectory.Text = ". . .";
            this.OutputDirectory.Click += new System.EventHandler(this.OutputDirectory_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(643, 43);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 66;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(74, 95);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(77, 16);
            this.labelControl2.TabIndex = 65;
            this.labelControl2.Text = "Output Path";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(83, 47);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 64;
            this.labelControl1.Text = "Input Path";
            // 
            // OutputPath
            // 
            this.OutputPath.Location = new System.Drawing.Point(161, 92);
            this.OutputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputPath.Name = "OutputPath";
            this.OutputPath.Size = new System.Drawing.Size(474, 22);
            this.OutputPath.TabIndex = 63;
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(161, 44);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 62;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(161, 152);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(362, 66);
            this.progressPanel1.TabIndex = 69;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(531, 152);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 68;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // RoboCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 268);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.OutputDirectory);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.OutputPath);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RoboCopy";
            this.Text = "Robocopy";
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
