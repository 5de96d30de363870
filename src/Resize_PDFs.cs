/*
 * Passes each page of every PDF found under an input folder through SwiftBank.ResizePage with a
 * percentage taken from the form, and writes a CSV report of each file's outcome. Run_Click checks
 * the paths on the UI thread and starts SetUp on a background thread. SetUp disables the inputs,
 * reads the paths and percentage, and lists the files. ResizePDFs then opens each file with
 * iTextSharp, stamps every page and records success or the exception message per file. Finally it
 * saves the report and re-enables the controls. A failure in one file is recorded in its row and
 * does not stop the batch.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public class Resize_PDFs : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton OutputDirectory;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit OutputPath;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.ComponentModel.IContainer components = null;

        public Resize_PDFs()
        {
            InitializeComponent();
        }

        #region Controls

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
        /// Validation happens here on the UI thread before any work starts. An input path failing
        /// CheckIfPathIsValid shows two messages, the label first and then the typed text. An
        /// output path that is empty or only whitespace is rejected by the trim check; beyond that,
        /// the output path is passed on as typed.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            bool inputPathValid = SwiftBank.CheckIfPathIsValid(InputPath);

            if (inputPathValid == false)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (OutputPath.Text.Trim().Length == 0)
            {
                SwiftBank.CustomErrorMessage("Error", "Output path not found.");
            }
            else if (inputPathValid == true)
            {
                // SetUp runs on its own thread so the form stays responsive during a long batch,
                // and IsBackground lets the process exit if the form closes mid-run.
                Thread thread = new Thread(SetUp);

                thread.IsBackground = true;

                thread.Start();
            }
        }

        #endregion

        /// <summary>
        /// The controls are disabled before the paths and percentage are read, so the values used
        /// are the ones shown when the batch began. The catch below only sees failures outside the
        /// per-file loop, such as GetFiles on an unreadable input folder or a failed CSV save. In
        /// those cases ResizePDFs never reaches its own restore, so the controls are restored here
        /// instead.
        /// </summary>
        private void SetUp()
        {
            // Inputs stay disabled for the whole batch so Run cannot start a second pass. They are
            // re-enabled either at the end of ResizePDFs or in the catch below.
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.UIChange(OutputPath, false);
            SwiftBank.UIChange(OutputDirectory, false);

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);
            string outputPath = SwiftBank.GetStringFromTextBox(OutputPath);
            // The spin edit is bounded to 1 through 100 and starts at 90; this one value is handed
            // to ResizePage for every page of every file.
            int scale = SwiftBank.GetIntFromSpinEdit(spinEdit1);

            string[] fileArray = null;

            try
            {
                // The pattern "*.pdf*" matches any extension beginning with .pdf, and
                // AllDirectories walks every subfolder. An empty result skips the loop but still
                // calls SaveAsCSV with a table that has no rows.
                fileArray = System.IO.Directory.GetFiles(inputPath, "*.pdf*", System.IO.SearchOption.AllDirectories);

                ResizePDFs(inputPath, fileArray, outputPath, scale);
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

        #region Resize

        /// <summary>
        /// Builds one report row per file, holding the name without extension, the full path, and
        /// either a success text with the page count or the exception's message.
        /// </summary>
        private void ResizePDFs( string inputPath, string[] fileArray, string outputPath, int scale)
        {
            DataTable dataTable = new DataTable();
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Gathering Files", "", true);

            dataTable.Columns.Add("File Name");
            dataTable.Columns.Add("File Path");
            dataTable.Columns.Add("Result");

            int errorCount = 0;

            foreach (var file in fileArray)
            {
                DataRow dataRow = dataTable.NewRow();

                string fileName = Path.GetFileNameWithoutExtension(file);
                dataRow[0] = fileName;
                dataRow[1] = file;

                // Any failure for this file, from opening it to stamping the last page, is caught
                // below. It is counted and stored as the row's result, and the loop moves on to
                // the next file.
                try
                {
                    SwiftBank.ProgressSpinnerManager(progressPanel1, "Resizing PDF", fileName, true);

                    using Stream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                    // The output file path is derived from the output root, the input root and
                    // this source file. FileMode.Create on the next line replaces any file already
                    // at that path.
                    string outFile = SwiftBank.CalculateOutputFilePath(outputPath, inputPath, file);
                    using Stream outStream = new FileStream(outFile, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    PdfReader reader = new PdfReader(fileStream);
                    PdfStamper stamper = new PdfStamper(reader, outStream);

                    int pdfPageCount = reader.NumberOfPages;
                    int startPage = 1;
                    int endPage = pdfPageCount;

                    int page = startPage;

                    // PdfReader pages are 1-based, so the loop covers 1 through pdfPageCount
                    // inclusive. With 3 pages it resizes 1, 2 and 3 and stops when page reaches 4;
                    // with 0 pages it never runs.
                    while (page != endPage + 1)
                    {
                        SwiftBank.ResizePage(page, reader, stamper, scale);
                        page++;
                    }

                    // The stamper must close before the using-declared streams are disposed at the
                    // end of this try block, because closing it writes the finished PDF to
                    // outStream.
                    stamper.Close();
                    SwiftBank.ReleaseObject(stamper);
                    reader.Close();
                    SwiftBank.ReleaseObject(reader);
                    dataRow[2] = "Success - " + pdfPageCount.ToString() + " Pages Resized";
                }
                catch (Exception ex)
                {
                    errorCount++;
                    dataRow[2] = ex.Message;
                }

                dataTable.Rows.Add(dataRow);
            }

            // The report goes directly into the output root, joined with a backslash. It is
            // written once after all files have been tried, failed ones included.
            SwiftBank.SaveAsCSV(dataTable, outputPath + "\\Swift Resize PDFs.csv");

            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);

            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
            SwiftBank.UIChange(OutputPath, true);
            SwiftBank.UIChange(OutputDirectory, true);
        }

        #endregion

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
        /// The spin edit displays its value through a percent mask, with limits of 1 to 100 and a
        /// default of 90; the progress panel starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.OutputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.OutputPath = new DevExpress.XtraEditors.TextEdit();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(174, 231);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(362, 66);
            this.progressPanel1.TabIndex = 56;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // OutputDirectory
            // 
            this.OutputDirectory.Location = new System.Drawing.Point(656, 100);
            this.OutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputDirectory.Name = "OutputDirectory";
            this.OutputDirectory.Size = new System.Drawing.Size(56, 22);
            this.OutputDirectory.TabIndex = 55;
            this.OutputDirectory.Text = ". . .";
            this.OutputDirectory.Click += new System.EventHandler(this.OutputDirectory_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(656, 52);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 54;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(544, 152);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 53;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(87, 104);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(77, 16);
            this.labelControl2.TabIndex = 47;
            this.labelControl2.Text = "Output Path";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(96, 56);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "Input Path";
            // 
            // OutputPath
            // 
            this.OutputPath.Location = new System.Drawing.Point(174, 101);
            this.OutputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputPath.Name = "OutputPath";
            this.OutputPath.Size = new System.Drawing.Size(474, 22);
            this.OutputPath.TabIndex = 40;
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(174, 53);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 39;
            // 
            // spinEdit1
            // 
            this.spinEdit1.EditValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.spinEdit1.Location = new System.Drawing.Point(173, 152);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit1.Properties.MaskSettings.Set("mask", "P");
            this.spinEdit1.Properties.MaskSettings.Set("autoHideDecimalSeparator", true);
            this.spinEdit1.Properties.MaskSettings.Set("hideInsignificantZeros", true);
            this.spinEdit1.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEdit1.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit1.Properties.UseMaskAsDisplayFormat = true;
            this.spinEdit1.Size = new System.Drawing.Size(164, 22);
            this.spinEdit1.TabIndex = 57;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(47, 156);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(119, 16);
            this.labelControl3.TabIndex = 58;
            this.labelControl3.Text = "Shrink Amount (%)";
            // 
            // Resize_PDFs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 371);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.spinEdit1);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.OutputDirectory);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.OutputPath);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Resize_PDFs";
            this.Text = "Resize PDFs";
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
