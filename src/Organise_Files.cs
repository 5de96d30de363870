/*
 * Sorts every file under a chosen folder, including subfolders, into category folders named by
 * extension, directly under that folder, and writes a CSV report of what happened. Run_Click
 * checks the typed path and starts SetUp on a background thread. SetUp locks the controls, lists
 * the files and hands them to Organise. Organise picks a category for each file, moves it or
 * records why not, then saves the report and unlocks the controls. If anything throws, SetUp's
 * catch shows the message and unlocks the controls instead.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;

namespace Swift_Toolkit
{
    public class Organise_Files : XtraForm
    {
        public Organise_Files()
        {
            InitializeComponent();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            // Fills the InputPath box from a folder picker; Run_Click later reads the path from
            // that box.
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            // A failed check shows two messages, a general one and then the rejected path text,
            // and nothing else runs.
            var pass = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);
            if (pass == false)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.
                    CustomErrorMessage("Error", InputPath.Text);
            }
            else if (pass == true)
            {
                // The scan and the moves run off the form's thread so the click returns at once.
                // IsBackground means this thread does not keep the process alive if the app closes
                // mid-run.
                var setup = new Thread(SetUp);
                setup.IsBackground = true;
                setup.Start();
            }
        }

        private void SetUp()
        {
            // The controls are disabled first so a second Run cannot start while files are moving.
            // Each exit path has to re-enable these same four controls.
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager
                (progressPanel1, "Setting Up",
                    "This can take time if the input directory is large.", true);

            var inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            bool rename = SwiftToolkit.SwiftBank.GetBoolFromCheckBox(RenameFilesBox);
            var fileArray = new string[] { };
            try
            {
                // The whole tree is listed before any move. Files moved into new category folders
                // during this run are therefore not visited twice.
                fileArray = Directory.GetFiles(inputPath, "*.*",
                    SearchOption.AllDirectories);
                // An exception from Organise, such as a failed File.Move, stops the loop. Files
                // moved up to then stay moved, and no report is written.
                Organise(inputPath, fileArray, rename);
            }
            catch (Exception ex)
            {
                // This path restores the UI itself, because Organise only restores it after a full
                // pass.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void Organise(string inputPath, string[] fileArray, bool rename)
        {
            // The report columns are filled by index below: 0 name, 1 source path, 2 extension, 3
            // category, 4 errors.
            var report = new DataTable();
            report.Columns.Add("File Name");
            report.Columns.Add("File Path");
            report.Columns.Add("Extension");
            report.Columns.Add("Sorted Category");
            report.Columns.Add("Errors");

            // Every file adds one row, including files left in place.
            foreach (var filePath in fileArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager
                    (progressPanel1, "Sorting Files", Path.GetFileName(filePath), true);

                bool found = false;
                string folderName = null;
                var row = report.NewRow();
                row[1] = filePath;

                var fileName = Path.GetFileName(filePath);
                row[0] = fileName;

                var ext = Path.GetExtension(filePath);
                // Lower-casing lets ".JPG" match ".jpg". A file with no extension gets "" and
                // falls through to Miscellaneous.
                ext = ext.ToLower();
                row[2] = ext;

                // Each test is a separate if, not else-if. If one extension were in two lists, the
                // later folder name would win.
                if (ext == ".doc" || ext == ".docm" || ext == ".docx"
                    || ext == ".dot" || ext == ".dotm" || ext == ".dotx" || ext == ".odt")
                {
                    folderName = "Microsoft Word";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".xls" || ext == ".xlsb" || ext == ".xlsm" ||
                ext == ".xlsx" || ext == ".xlt" || ext == ".xltm" || ext == ".xltx" || ext == ".xlw")
                {
                    folderName = "Microsoft Excel";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".pot" || ext == ".potm" || ext == ".potx" || ext == ".ppa"
                    || ext == ".ppam" || ext == ".pps" || ext == ".ppsm" || ext == ".ppsx"
                    || ext == ".ppt" || ext == ".pptm" || ext == ".pptx")
                {
                    folderName = "Microsoft PowerPoint";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".accdb" || ext == ".accde" || ext == ".accdr"
                    || ext == ".accdt" || ext == ".mdb")
                {
                    folderName = "Microsoft Access";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".bmp" || ext == ".gif" || ext == ".jpg" || ext == ".jpeg"
                    || ext == ".png" || ext == ".tif" || ext == ".tiff" || ext == ".svg")
                {
                    folderName = "Image";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".pdf")
                {
                    folderName = "PDF Document";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".csv")
                {
                    folderName = "CSV";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".xps")
                {
                    folderName = "XPS Document";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".txt" || ext == ".log" || ext == ".rtf")
                {
                    folderName = "Text";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".htm" || ext == ".html")
                {
                    folderName = "Hypertext Markup";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".mht" || ext == ".mhtml")
                {
                    folderName = "MHT File";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".slk")
                {
                    folderName = "Symbolic Link";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".zip" || ext == ".rar" || ext == ".7z" || ext == ".tar")
                {
                    folderName = "Compressed File";
                    found = true;
                    row[3] = folderName;
                }

                // XML shares the "Hypertext Markup" folder with .htm and .html.
                if (ext == ".xml")
                {
                    folderName = "Hypertext Markup";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".aac" || ext == ".aiff" || ext == ".m4a" || ext == ".m4p" || ext == ".mp3"
                    || ext == ".msv" || ext == ".ogg" || ext == ".mogg" || ext == ".wav"
                    || ext == ".wmv" || ext == ".wma")
                {
                    folderName = "Audio Media";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".mp4" || ext == ".mov" || ext == ".avi" || ext == ".fl4"
                    || ext == ".webm" || ext == ".mk4" || ext == ".swf" || ext == ".s4a"
                    || ext == ".mpeg")
                {
                    folderName = "Video Media";
                    found = true;
                    row[3] = folderName;
                }

                if (ext == ".tmp")
                {
                    folderName = "Temporary Data File";
                    found = true;
                    row[3] = folderName;
                }

                // This fallback makes sure folderName is never null when the destination path is
                // built.
                if (!found)
                {
                    folderName = "Miscellaneous";
                    found = true;
                    row[3] = folderName;
                }

                //Make and tell where to stick new folder. Combine full path with new folder name. 
                string processedPath = null;
                // Only the file name is kept, so subfolders are flattened. For example, with
                // C:\In, the file C:\In\a\Report.PDF maps to C:\In\PDF Document\Report.PDF.
                processedPath = inputPath + @"\" + folderName + @"\" + Path.GetFileName(filePath);

                // GetFullPath is used on both sides because processedPath is built by string
                // joining, while filePath comes from Directory.GetFiles. A file that already sits
                // in its category folder matches here and is left alone with no error.
                if (Path.GetFullPath(processedPath) == Path.GetFullPath(filePath))
                {
                    // Sorted by an earlier run: the file is already where it belongs.
                }
                //Check if destination file already exists
                else if (!File.Exists(processedPath))
                {
                    // CreateDirectory does nothing if the folder exists, so it can run for every
                    // file.
                    Directory.CreateDirectory(Path.GetDirectoryName(processedPath));

                    //Sort
                    File.Move(filePath, processedPath);
                }
                else
                {
                    // User does not want to rename
                    if (!rename)
                    {
                        // The file stays where it is, and only the Errors column records the skip.
                        row[4] = "Duplicate file name, file skipped.";
                    }

                    //User wants to rename.
                    if (rename)
                    {
                        // Suffixes are tried from 1 upward until a free name is found. For
                        // example, Report.PDF becomes Report_(1).PDF, then Report_(2).PDF. The
                        // extension keeps its original case, taken from filePath.
                        int n = 1;
                        while (File.Exists(processedPath))
                        {
                            string newFileName = string.Format("{0}_({1})",
                                Path.GetFileNameWithoutExtension(filePath), n++);

                            processedPath =
                                Path.Combine(inputPath + @"\" + folderName + @"\",
                                newFileName + Path.GetExtension(filePath));

                            // This runs on every try, but it only has an effect the first time,
                            // since the directory does not change between tries.
                            Directory.CreateDirectory(Path.
                                GetDirectoryName(processedPath));
                        }

                        // After the loop, processedPath is a name that did not exist when last
                        // checked.
                        File.Move(filePath, processedPath);
                    }
                }
                // The row is added after the move, so a move that throws leaves that file out of
                // the report.
                report.Rows.Add(row);
            }
            //End log
            SwiftToolkit.SwiftBank.SaveAsCSV(report, inputPath + @"\Organise Files.csv");
            // Re-enabling here mirrors the catch in SetUp.
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(RenameFilesBox, true);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager
                (progressPanel1, "Setting Up", "", false);
        }

        /// <summary>
        /// These control fields are created in InitializeComponent and read by the handlers above.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.CheckEdit RenameFilesBox;

        /// <summary>
        /// Any designer components container is disposed in Dispose. InitializeComponent here never
        /// assigns it, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only disposes the components container when it was assigned, then lets the base form
        /// release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the form's controls and wires the two button clicks. RenameFilesBox
        /// starts checked, so duplicate names are renamed by default.
        /// </summary>
        private void InitializeComponent()
        {
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.RenameFilesBox = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenameFilesBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(612, 34);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 53;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(52, 37);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 51;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(130, 34);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 49;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(130, 122);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(363, 66);
            this.progressPanel1.TabIndex = 57;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(500, 74);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 56;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // RenameFilesBox
            // 
            this.RenameFilesBox.EditValue = true;
            this.RenameFilesBox.Location = new System.Drawing.Point(130, 76);
            this.RenameFilesBox.Name = "RenameFilesBox";
            this.RenameFilesBox.Properties.Caption = "Rename (n) Where Duplicates Are Found";
            this.RenameFilesBox.Size = new System.Drawing.Size(304, 20);
            this.RenameFilesBox.TabIndex = 66;
            // 
            // Organise_Files
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 230);
            this.Controls.Add(this.RenameFilesBox);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.MaximizeBox = false;
            this.Name = "Organise_Files";
            this.Text = "Organise Files";
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenameFilesBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
