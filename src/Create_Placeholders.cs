/*
 * Builds a PDF placeholder page for each file that matches an extension filter anywhere under a
 * chosen folder, and logs each outcome to a CSV file in that folder. Run_Click checks the input
 * path and then starts SetUp on a background thread. SetUp passes the six input controls to
 * UIChange with false, reads the form values, lists the matching files recursively and hands them
 * to CreateHolders. CreateHolders writes one A4 PDF per file, optionally deletes the source file
 * and saves the CSV. On the normal path CreateHolders passes the controls back with true; when
 * SetUp fails, its catch block does this instead.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public class Create_Placeholders : DevExpress.XtraEditors.XtraForm
    {
        public Create_Placeholders()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Hands the InputPath box to SwiftBank.OpenFolderBrowser, the same box that Run_Click
        /// checks and SetUp reads.
        /// </summary>
        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            bool validPath = SwiftBank.CheckIfPathIsValid(InputPath);
            if (!validPath)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (validPath)
            {
                // The work runs off the UI thread, so the form stays responsive during long runs.
                // IsBackground means that closing the app does not wait for the thread to finish.
                Thread setUpThread = new Thread(SetUp) { IsBackground = true };
                setUpThread.Start();
            }
        }

        void SetUp()
        {

            // These six controls are passed back with true at the end of CreateHolders and in the
            // catch block below. The two lists must stay in step.
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(PlaceholderTxt, false);
            SwiftBank.UIChange(ExtensionFilter, false);
            SwiftBank.UIChange(DeleteNatives, false);
            SwiftBank.UIChange(InputDirectory, false);

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);
            string extFilter = SwiftBank.GetStringFromTextBox(ExtensionFilter);
            string PlaceholderText = SwiftBank.GetStringFromRichText(PlaceholderTxt);
            bool deleteNatives = SwiftBank.GetBoolFromCheckBox(DeleteNatives);

            string[] fileArray = null;
            try
            {
                // Directory.GetFiles returns full paths that begin with inputPath. CreateHolders
                // depends on that prefix when it builds output paths. A bad filter or an
                // unreadable subfolder throws here, and the catch below handles it.
                fileArray = Directory.GetFiles(inputPath, extFilter, SearchOption.AllDirectories);
                CreateHolders(inputPath, fileArray, PlaceholderText, deleteNatives);
            }
            catch (Exception e)
            {
                // This catch is reached when GetFiles fails, or when CreateHolders throws outside
                // its per-file handling. In those cases the restore at the end of CreateHolders
                // does not run, so the controls and spinner are reset here.
                SwiftBank.CustomErrorMessage("Error", e.Message);

                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(PlaceholderTxt, true);
                SwiftBank.UIChange(ExtensionFilter, true);
                SwiftBank.UIChange(DeleteNatives, true);
                SwiftBank.UIChange(InputDirectory, true);

                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        void CreateHolders(string inputPath, string[] fileArray, string placeholderText, bool delete)
        {
            DataTable csvTable = new DataTable();
            csvTable.Columns.Add("File Name");
            csvTable.Columns.Add("File Path");
            csvTable.Columns.Add("Result");
            csvTable.Columns.Add("Output Path");

            // Counts only files that end up in the outer catch. A failed delete of a source file
            // after its PDF was written does not add to this count.
            int errors = 0;

            foreach (string filePath in fileArray)
            {
                // Each file gets one row, whatever its outcome. Column order is name, source path,
                // result, output path.
                DataRow csvData = csvTable.NewRow();
                try
                {
                    string extension = Path.GetExtension(filePath);
                    // A PDF keeps its own extension too ("b.pdf.pdf"), so its placeholder is not
                    // written over it.
                    if (extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        extension = "";
                    }
                    // This replaces the source extension with .pdf and keeps the folder layout.
                    // For example, inputPath C:\in and file C:\in\sub\a.docx give extension length
                    // 5, so Substring(5, 17-5-5) is \sub\a and the output is C:\in\sub\a.pdf. A
                    // file with no extension, C:\in\readme, becomes C:\in\readme.pdf.
                    string outputPath = inputPath + filePath.Substring(inputPath.Length, filePath.Length - inputPath.Length - extension.Length) + ".pdf";
                    csvData[0] = Path.GetFileName(filePath);
                    csvData[1] = filePath;

                    SwiftBank.ProgressSpinnerManager(progressPanel1, "Creating Placeholder", System.IO.Path.GetFileName(filePath), true);

                    using (var server = new RichEditDocumentServer())
                    {
                        //Page size
                        server.Document.DefaultParagraphProperties.Alignment = ParagraphAlignment.Center;
                        server.Document.Sections[0].Page.Landscape = false;
                        server.Document.Sections[0].Page.PaperKind = PaperKind.A4;

                        // Counting each \n as a paragraph break, paragraphs 0 and 1 are empty,
                        // paragraph 2 is the file name, paragraph 3 is empty and paragraph 4
                        // starts the placeholder text. The Paragraphs indices used below rely on
                        // this layout.
                        server.Document.AppendText("\n\n" + Path.GetFileName(filePath) + "\n\n" + placeholderText + "\n");
                        server.Document.Paragraphs.Append();

                        //Title
                        DocumentRange range = server.Document.Paragraphs[2].Range;
                        CharacterProperties cp = server.Document.BeginUpdateCharacters(range);
                        cp.FontSize = 20;
                        cp.FontName = "Arial";
                        server.Document.EndUpdateCharacters(cp);

                        //Error
                        range = server.Document.Paragraphs[4].Range;
                        cp = server.Document.BeginUpdateCharacters(range);
                        cp.FontSize = 12;
                        cp.FontName = "Arial";
                        server.Document.EndUpdateCharacters(cp);


                        //Output
                        var pdfExportOptions = new PdfExportOptions();

                        // FileMode.Create replaces any existing file at outputPath. If the export
                        // throws, the outer catch records the error, and Success and the output
                        // path are never set.
                        using (FileStream stream = new FileStream(outputPath, FileMode.Create))
                        {
                            server.ExportToPdf(stream, pdfExportOptions);

                            csvData[2] = "Success";
                            csvData[3] = outputPath;
                        }

                        // Deletion runs only after the PDF export has finished. A file whose
                        // export failed has already jumped to the outer catch and is never
                        // deleted.
                        if (delete)
                        {
                            try
                            {
                                File.Delete(filePath);
                            }
                            catch (Exception e)
                            {
                                // The row keeps its output path, because the placeholder exists
                                // even though the source file remains.
                                csvData[2] = "Failed to delete - " + e.Message;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    errors++;
                    // On failure the message goes in the Result column.
                    csvData[2] = e.Message;
                }

                // The row is added after the try/catch, so successes and failures both appear in
                // the CSV.
                csvTable.Rows.Add(csvData);
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);

            if (errors > 0)
            {
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + errors.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // The CSV is saved in the root of the input folder under a fixed name, replacing
                // the report from an earlier run.
                SwiftBank.SaveAsCSV(csvTable, inputPath + "\\Create Placeholders.csv");
                SwiftBank.OpenCSV(inputPath + "\\Create Placeholders.csv");
            }
            catch
            {
                SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }

            // These calls undo the setup done at the start of SetUp, ending the spinner and
            // passing the same six controls back with true.
            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);

            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(PlaceholderTxt, true);
            SwiftBank.UIChange(ExtensionFilter, true);
            SwiftBank.UIChange(DeleteNatives, true);
            SwiftBank.UIChange(InputDirectory, true);
        }





        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-held parts. The null check
            // keeps Dispose from failing in that case.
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
            this.DeleteNatives = new DevExpress.XtraEditors.CheckEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ExtensionFilter = new DevExpress.XtraEditors.TextEdit();
            this.PlaceholderTxt = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteNatives.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtensionFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PlaceholderTxt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // DeleteNatives
            // 
            this.DeleteNatives.EditValue = true;
            this.DeleteNatives.Location = new System.Drawing.Point(382, 179);
            this.DeleteNatives.Name = "DeleteNatives";
            this.DeleteNatives.Properties.Caption = "Delete Natives";
            this.DeleteNatives.Size = new System.Drawing.Size(135, 20);
            this.DeleteNatives.TabIndex = 70;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(154, 219);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(474, 66);
            this.progressPanel1.TabIndex = 69;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bounces;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(524, 177);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 68;
            this.Run.Text = "Run";
            this.Run.Click += Run_Click;
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(636, 23);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 67;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(76, 27);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 66;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(154, 24);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 65;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(35, 68);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(112, 16);
            this.labelControl2.TabIndex = 72;
            this.labelControl2.Text = "Placeholder Text";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(34, 181);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(112, 16);
            this.labelControl3.TabIndex = 74;
            this.labelControl3.Text = "Extension Filter";
            // 
            // ExtensionFilter
            // 
            this.ExtensionFilter.EditValue = "*.*";
            this.ExtensionFilter.Location = new System.Drawing.Point(154, 178);
            this.ExtensionFilter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ExtensionFilter.Name = "ExtensionFilter";
            this.ExtensionFilter.Properties.Appearance.Options.UseTextOptions = true;
            this.ExtensionFilter.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ExtensionFilter.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ExtensionFilter.Size = new System.Drawing.Size(181, 22);
            this.ExtensionFilter.TabIndex = 73;
            // 
            // PlaceholderTxt
            // 
            this.PlaceholderTxt.EditValue = "Document could not be converted to PDF, please refer to native file.";
            this.PlaceholderTxt.Location = new System.Drawing.Point(154, 67);
            this.PlaceholderTxt.Name = "PlaceholderTxt";
            this.PlaceholderTxt.Size = new System.Drawing.Size(474, 86);
            this.PlaceholderTxt.TabIndex = 75;
            // 
            // Create_Placeholders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 337);
            this.Controls.Add(this.PlaceholderTxt);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.ExtensionFilter);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.DeleteNatives);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Create_Placeholders";
            this.Text = "Create Placeholders";
            ((System.ComponentModel.ISupportInitialize)(this.DeleteNatives.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtensionFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PlaceholderTxt.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion

        private DevExpress.XtraEditors.CheckEdit DeleteNatives;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit ExtensionFilter;
        private DevExpress.XtraEditors.MemoEdit PlaceholderTxt;
        private System.ComponentModel.IContainer components = null;
    }
}
