/*
 * Stamps a text watermark onto every PDF found under an input folder and its subfolders, writing
 * the stamped copies under an output folder. Run_Click checks the paths and starts a background
 * thread running SetUp, which locks the controls, reads every setting once and collects the PDF
 * list. SetUp hands that list to Watermark, which stamps each page with iTextSharp, records one
 * result row per file and saves the rows as a CSV report in the output folder. The controls are
 * unlocked either at the end of Watermark or in SetUp's catch when listing or reporting throws.
 */
namespace Swift_Toolkit
{
    using DevExpress.Utils.Animation;
    using DevExpress.XtraEditors;
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Threading;

    public class WatermarkPDFs : XtraForm
    {
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Starts hidden in the designer settings; ProgressSpinnerManager shows it with a title and
        /// the current file name while a run is in progress, and hides it at the end.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit OutputPath;
        private DevExpress.XtraEditors.TextEdit WatermarkText;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ColorEdit ColourProfile;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SpinEdit FontSize;
        /// <summary>
        /// Offers Courier, Courier-Bold, Helvetica, Helvetica-Bold and Times-Roman, with Helvetica
        /// as the default. SetUp reads it through GetStringFromTextBox.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit FontProfile;
        private DevExpress.XtraEditors.SimpleButton OutputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Offers seven placements with Top-Right as the default; the chosen string goes unchanged
        /// to WatermarkPDF for every page.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit PositionProfile;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public WatermarkPDFs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hooked to Load in InitializeComponent but empty, so the starting values come only from
        /// the designer defaults.
        /// </summary>
        private void WatermarkPDFs_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on the background thread. Every input control and Run are disabled first, so
        /// settings cannot change and no second run can start until a run finishes. The settings
        /// are then copied into locals, so the whole batch uses one set of values.
        /// </summary>
        private void SetUp()
        {
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(WatermarkText, false);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(FontProfile, false);
            SwiftToolkit.SwiftBank.UIChange(FontSize, false);
            SwiftToolkit.SwiftBank.UIChange(ColourProfile, false);
            SwiftToolkit.SwiftBank.UIChange(PositionProfile, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            string outputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(OutputPath);
            string fontProfile = SwiftToolkit.SwiftBank.GetStringFromTextBox(FontProfile);
            string watermarkText = SwiftToolkit.SwiftBank.GetStringFromTextBox(WatermarkText);
            string positionProfile = SwiftToolkit.SwiftBank.GetStringFromComboBox(PositionProfile);
            Color fontColour = ColourProfile.Color;
            int fontSize = SwiftToolkit.SwiftBank.GetIntFromSpinEdit(FontSize);

            string[] fileArray = null;

            try
            {
                // AllDirectories includes every subfolder. An empty folder gives an empty array,
                // and Watermark still runs and saves a report with no rows.
                fileArray = Directory.GetFiles(inputPath, "*.pdf", SearchOption.AllDirectories);
                Watermark(inputPath, outputPath, watermarkText, fontProfile, fontColour, fontSize, fileArray, positionProfile);
            }
            catch (Exception error)
            {
                // Reached when GetFiles throws (for example on a missing or unreadable folder) or
                // when Watermark throws outside its per-file catch, such as while saving the
                // report. The controls are restored here because Watermark's own restore did not
                // run.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", error.Message);
                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(WatermarkText, true);
                SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(FontProfile, true);
                SwiftToolkit.SwiftBank.UIChange(FontSize, true);
                SwiftToolkit.SwiftBank.UIChange(ColourProfile, true);
                SwiftToolkit.SwiftBank.UIChange(PositionProfile, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void Watermark(string inputPath, string outputPath, string watermarkText, string fontProfile, Color fontColour, int fontSize, string[] fileArray, string positionProfile)
        {
            // Rows are filled by column index, so the order here must stay File Name, Input Path,
            // Output Path, Result.
            DataTable dt = new DataTable();
            dt.Columns.Add("File Name");
            dt.Columns.Add("Input Path");
            dt.Columns.Add("Output Path");
            dt.Columns.Add("Result");

            int errorCount = 0;

            foreach (string filePath in fileArray)
            {
                DataRow dr = dt.NewRow();

                string fileName = Path.GetFileNameWithoutExtension(filePath);

                // The output path column is set only on success, so rows for failed files leave it
                // empty.
                dr[0] = fileName;
                dr[1] = filePath;

                try
                {
                    // Updated per file, so the panel names the file currently being stamped.
                    SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Stamping Files", fileName, true);
                    using Stream pdf = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    // FileMode.Create overwrites any existing file at the computed path.
                    string outputFilePath = SwiftToolkit.SwiftBank.CalculateOutputFilePath(outputPath, inputPath, filePath);
                    using Stream pdfOutput = new FileStream(outputFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(pdf);
                    iTextSharp.text.pdf.PdfStamper stamper = new iTextSharp.text.pdf.PdfStamper(reader, pdfOutput);

                    int pageCount = reader.NumberOfPages;

                    // PDF pages are numbered from 1, so with pageCount 3 the loop stamps pages 1,
                    // 2 and 3 and stops when i reaches 4. A document with zero pages runs no
                    // iterations but still reports success.
                    for (int i = 1; i != pageCount + 1; i++)
                    {
                        SwiftToolkit.SwiftBank.WatermarkPDF(positionProfile, watermarkText, i, fontProfile, fontSize, fontColour, reader, stamper);
                    }

                    // Closing the stamper writes the stamped document to pdfOutput while the
                    // reader is still open. Both streams are disposed only after these calls, when
                    // the try block ends.
                    stamper.Close();
                    SwiftToolkit.SwiftBank.ReleaseObject(stamper);
                    reader.Close();
                    SwiftToolkit.SwiftBank.ReleaseObject(reader);

                    dr[3] = "Success - " + pageCount.ToString() + " Pages Stamped";
                    // The same path calculation with an empty output root, prefixed by ".", so the
                    // report shows where the file sits under the output folder rather than its
                    // full path.
                    dr[2] = "." + SwiftToolkit.SwiftBank.CalculateOutputFilePath("", inputPath, filePath);
                }
                catch (Exception error)
                {
                    errorCount++;
                    // A failure affects only this file; its message goes into Result and the loop
                    // moves on to the next file.
                    dr[3] = error.Message;
                }

                // Added on both branches, so every file found gets exactly one report line.
                dt.Rows.Add(dr);
            }

            // Saved only after all files are processed, to a fixed file name joined to the output
            // folder with a backslash.
            SwiftToolkit.SwiftBank.SaveAsCSV(dt, outputPath + "\\Swift Watermark PDFs.csv");
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(WatermarkText, true);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(FontProfile, true);
            SwiftToolkit.SwiftBank.UIChange(FontSize, true);
            SwiftToolkit.SwiftBank.UIChange(ColourProfile, true);
            SwiftToolkit.SwiftBank.UIChange(PositionProfile, true);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
        }

        /// <summary>
        /// Runs on the UI thread. The output path is checked only for being non-blank; whether it
        /// exists is left to the file operations during the run.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            bool isInputValid = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);

            // The stamping thread is started only when the input path checks as valid and an output
            // path is given. A bad input path shows two messages: one with the error and one with
            // the path that was entered.
            if (isInputValid == false)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (OutputPath.Text.Trim().Length == 0)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Output path not found.");
            }
            else if (isInputValid == true)
            {
                Thread thread = new Thread(SetUp);
                // As a background thread, it does not keep the process alive if the form and
                // application close mid-run.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(OutputPath);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it is non-null; InitializeComponent never creates
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.OutputPath = new DevExpress.XtraEditors.TextEdit();
            this.WatermarkText = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.ColourProfile = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.FontSize = new DevExpress.XtraEditors.SpinEdit();
            this.FontProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.OutputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.PositionProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WatermarkText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColourProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionProfile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(64, 138);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(98, 16);
            this.labelControl2.TabIndex = 82;
            this.labelControl2.Text = "Watermark Text";
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(170, 265);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(474, 66);
            this.progressPanel1.TabIndex = 80;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(540, 223);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 79;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(652, 43);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 78;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(92, 47);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 77;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(170, 44);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 76;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(85, 91);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(77, 16);
            this.labelControl4.TabIndex = 87;
            this.labelControl4.Text = "Output Path";
            // 
            // OutputPath
            // 
            this.OutputPath.Location = new System.Drawing.Point(170, 88);
            this.OutputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputPath.Name = "OutputPath";
            this.OutputPath.Size = new System.Drawing.Size(474, 22);
            this.OutputPath.TabIndex = 86;
            // 
            // WatermarkText
            // 
            this.WatermarkText.EditValue = "DRAFT";
            this.WatermarkText.Location = new System.Drawing.Point(170, 135);
            this.WatermarkText.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.WatermarkText.Name = "WatermarkText";
            this.WatermarkText.Size = new System.Drawing.Size(474, 22);
            this.WatermarkText.TabIndex = 88;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(490, 181);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(42, 16);
            this.labelControl8.TabIndex = 96;
            this.labelControl8.Text = "Colour";
            // 
            // ColourProfile
            // 
            this.ColourProfile.EditValue = System.Drawing.Color.Black;
            this.ColourProfile.Location = new System.Drawing.Point(540, 178);
            this.ColourProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ColourProfile.Name = "ColourProfile";
            this.ColourProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ColourProfile.Size = new System.Drawing.Size(104, 22);
            this.ColourProfile.TabIndex = 95;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(296, 181);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(63, 16);
            this.labelControl7.TabIndex = 100;
            this.labelControl7.Text = "Font Size";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(134, 181);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(28, 16);
            this.labelControl9.TabIndex = 99;
            this.labelControl9.Text = "Font";
            // 
            // FontSize
            // 
            this.FontSize.EditValue = new decimal(new int[] {
            36,
            0,
            0,
            0});
            this.FontSize.Location = new System.Drawing.Point(367, 178);
            this.FontSize.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontSize.Name = "FontSize";
            this.FontSize.Properties.Appearance.Options.UseTextOptions = true;
            this.FontSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FontSize.Properties.IsFloatValue = false;
            this.FontSize.Properties.MaskSettings.Set("mask", "N00");
            this.FontSize.Properties.MaxValue = new decimal(new int[] {
            26,
            0,
            0,
            0});
            this.FontSize.Properties.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.FontSize.Size = new System.Drawing.Size(104, 22);
            this.FontSize.TabIndex = 98;
            // 
            // FontProfile
            // 
            this.FontProfile.EditValue = "Helvetica";
            this.FontProfile.Location = new System.Drawing.Point(170, 178);
            this.FontProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontProfile.Name = "FontProfile";
            this.FontProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FontProfile.Properties.Items.AddRange(new object[] {
            "Courier",
            "Courier-Bold",
            "Helvetica",
            "Helvetica-Bold",
            "Times-Roman"});
            this.FontProfile.Size = new System.Drawing.Size(104, 22);
            this.FontProfile.TabIndex = 97;
            // 
            // OutputDirectory
            // 
            this.OutputDirectory.Location = new System.Drawing.Point(652, 88);
            this.OutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputDirectory.Name = "OutputDirectory";
            this.OutputDirectory.Size = new System.Drawing.Size(56, 22);
            this.OutputDirectory.TabIndex = 101;
            this.OutputDirectory.Text = ". . .";
            this.OutputDirectory.Click += new System.EventHandler(this.OutputDirectory_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(109, 226);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(56, 16);
            this.labelControl3.TabIndex = 103;
            this.labelControl3.Text = "Position";
            // 
            // PositionProfile
            // 
            this.PositionProfile.EditValue = "Top-Right";
            this.PositionProfile.Location = new System.Drawing.Point(170, 223);
            this.PositionProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PositionProfile.Name = "PositionProfile";
            this.PositionProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PositionProfile.Properties.Items.AddRange(new object[] {
            "Top-Right",
            "Top-Centre",
            "Top-Left",
            "Bottom-Right",
            "Bottom-Centre",
            "Bottom-Left",
            "Centre-Centre"});
            this.PositionProfile.Size = new System.Drawing.Size(301, 22);
            this.PositionProfile.TabIndex = 102;
            // 
            // WatermarkPDFs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 376);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.PositionProfile);
            this.Controls.Add(this.OutputDirectory);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.FontSize);
            this.Controls.Add(this.FontProfile);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.ColourProfile);
            this.Controls.Add(this.WatermarkText);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.OutputPath);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "WatermarkPDFs";
            this.Text = "WatermarkPDFs";
            this.Load += new System.EventHandler(this.WatermarkPDFs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WatermarkText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColourProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionProfile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
