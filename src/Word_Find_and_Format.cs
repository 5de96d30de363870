/*
 * Searches every Word document under a chosen folder for a list of phrases and reformats each
 * whole-word match in place, then saves the document over itself. Run_Click checks the path and
 * starts SetUp on a background thread. SetUp disables the controls, reads every option and the
 * highlight colour once, lists the files and calls FindAndFormat. FindAndFormat opens each file,
 * formats the matches of each phrase, saves, and closes the document in a finally block. It then
 * writes a CSV log to the input folder and re-enables the controls. A failure while listing files
 * is shown by SetUp's catch, which also restores the controls.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using SwiftToolkit;
using Syncfusion.DocIO.DLS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Swift_Toolkit
{
    public class Word_Find_and_Format : DevExpress.XtraEditors.XtraForm
    {
        public Word_Find_and_Format()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the InputPath box to the shared folder browser helper.
        /// </summary>
        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void Run_Click(System.Object sender, System.EventArgs e)
        {
            bool inputPathValid = SwiftBank.CheckIfPathIsValid(InputPath);

            if (inputPathValid == false)
            {
                // Shows the general error first, then the path as typed.
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
                return;
            }
            if (inputPathValid == true)
            {
                // The controls are disabled inside SetUp, once this thread starts running.
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        void SetUp()
        {
            // Each input is disabled before its value is read below, so one run uses a single set
            // of options.
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.UIChange(FindList, false);
            SwiftBank.UIChange(Bold, false);
            SwiftBank.UIChange(Italicise, false);
            SwiftBank.UIChange(Underline, false);
            SwiftBank.UIChange(Strikethrough, false);
            SwiftBank.UIChange(Highlight, false);

            // Read once and passed down. It is applied only when Highlight is checked. The
            // designer starts it at black.
            System.Drawing.Color highlightColour = ColourProfile.Color;

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "This can take time if the input directory is large.", true);

            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);

            string[] fileArray = null;
            // Each entry of the find list is searched as its own phrase.
            string[] findArray = SwiftBank.GetStringArrayFromRichText(FindList);

            // The designer starts all five boxes checked.
            bool bold = SwiftBank.GetBoolFromCheckBox(Bold);
            bool italicise = SwiftBank.GetBoolFromCheckBox(Italicise);
            bool underline = SwiftBank.GetBoolFromCheckBox(Underline);
            bool strikethrough = SwiftBank.GetBoolFromCheckBox(Strikethrough);
            bool highlight = SwiftBank.GetBoolFromCheckBox(Highlight);

            try
            {
                // The "~$" owner files that Word keeps beside open documents are left out.
                fileArray = Array.FindAll(Directory.GetFiles(inputPath, "*.doc*", SearchOption.AllDirectories), file => !Path.GetFileName(file).StartsWith("~$"));
                // FindAndFormat restores the controls on its normal path, so the catch below
                // covers failures in listing the files.
                FindAndFormat(inputPath, fileArray, findArray, bold, italicise, underline, strikethrough, highlight, highlightColour);
            }
            catch (Exception ex)
            {
                SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.UIChange(FindList, true);
                SwiftBank.UIChange(Bold, true);
                SwiftBank.UIChange(Italicise, true);
                SwiftBank.UIChange(Underline, true);
                SwiftBank.UIChange(Strikethrough, true);
                SwiftBank.UIChange(Highlight, true);
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        /// <summary>
        /// Logs one CSV row per match, not per file. A file with no matches adds no row; one that
        /// throws is counted and adds a row with the reason.
        /// </summary>
        void FindAndFormat(string inputPath, string[] fileArray, string[] findArray, bool bold, bool italicise, bool underline, bool strikethrough, bool highlight, System.Drawing.Color highlightColour)
        {
            // Columns are addressed by index below: 0 name, 1 path, 2 phrase, 3 result.
            DataTable CSVTable = new DataTable();
            CSVTable.Columns.Add("File Name");
            CSVTable.Columns.Add("File Path");
            CSVTable.Columns.Add("Responsive Phrase");
            CSVTable.Columns.Add("Result");
            int errorCount = 0;
            foreach (string file in fileArray)
            {
                // Declared outside the try so that the finally block can close it. It stays null
                // if opening throws, hence the null-conditional Close.
                WordDocument doc = null;
                try
                {
                    SwiftBank.ProgressSpinnerManager(progressPanel1, "Searching Document", Path.GetFileName(file), true);
                    doc = new WordDocument(file);
                    // Phrases are searched in list order. A phrase listed twice is searched and
                    // formatted twice, and it logs its matches twice.
                    foreach (string find in findArray)
                    {
                        // The spinner shows the file and the current phrase, e.g. "report.docx -
                        // total".
                        SwiftBank.ProgressSpinnerManager(progressPanel1, "Searching Document", Path.GetFileName(file) + " - " + find, true);
                        // FindAll here is case-insensitive and matches whole words only. When a
                        // phrase has no match it returns null rather than an empty array, and the
                        // phrase is skipped.
                        TextSelection[] selection = doc.FindAll(find, false, true);
                        if (selection == null)
                        {
                            continue;
                        }

                        foreach (TextSelection text in selection)
                        {
                            DataRow row = CSVTable.NewRow();
                            row[1] = file;
                            row[0] = Path.GetFileName(file);
                            row[2] = find;
                            // The formats applied to this match, for its Result cell.
                            string formattingOutputCSV = null;

                            // Treats the match as one text range, so a format set on it covers the
                            // whole match even when the text is split across several runs.
                            WTextRange range = text.GetAsOneRange();

                            // Each checked option only adds a format; unchecked options leave the
                            // existing formatting as it was. With Bold and Highlight checked, the
                            // Result is "Bold; Highligted; ".
                            if (bold == true)
                            {
                                range.CharacterFormat.Bold = true;
                                formattingOutputCSV += "Bold; ";
                            }
                            if (italicise == true)
                            {
                                range.CharacterFormat.Italic = true;
                                formattingOutputCSV += "Italicised; ";
                            }
                            if (underline == true)
                            {
                                range.CharacterFormat.UnderlineStyle = Syncfusion.DocIO.DLS.UnderlineStyle.Single;
                                formattingOutputCSV += "Underlined; ";
                            }
                            if (strikethrough == true)
                            {
                                range.CharacterFormat.Strikeout = true;
                                formattingOutputCSV += "Strikethrough; ";
                            }
                            if (highlight == true)
                            {
                                range.CharacterFormat.HighlightColor = highlightColour;
                                formattingOutputCSV += "Highligted; ";
                            }
                            // With no option checked, the string stays null and the Result cell is
                            // empty, but the match is still logged.
                            row[3] = formattingOutputCSV;
                            CSVTable.Rows.Add(row);
                        }
                    }
                    // Saves over the original path after all phrases are done, even when nothing
                    // matched.
                    doc.Save(file);
                }
                catch (Exception ex)
                {
                    // The error row leaves the phrase column empty. Rows added earlier for this
                    // file's matches remain, although the save was not reached, or failed, for
                    // this file.
                    DataRow row = CSVTable.NewRow();
                    row[0] = Path.GetFileName(file);
                    row[1] = file;
                    row[3] = ex.Message;
                    CSVTable.Rows.Add(row);
                    errorCount = errorCount + 1;
                }
                finally
                {
                    // Closes the document on success and on failure alike. It is skipped only when
                    // opening failed.
                    doc?.Close();
                }
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);
            if (errorCount > 0)
            {
                // One summary message covers every failed file.
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + errorCount.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // The log is written as "Word Find and Format.csv" in the top input folder. A
                // failure shows the permissions message.
                SwiftBank.SaveAsCSV(CSVTable, inputPath + @"\Word Find and Format.csv");
            }
            catch
            {
                SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }

            // Hides the spinner and restores every input that SetUp disabled.
            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
            SwiftBank.UIChange(FindList, true);
            SwiftBank.UIChange(Bold, true);
            SwiftBank.UIChange(Italicise, true);
            SwiftBank.UIChange(Underline, true);
            SwiftBank.UIChange(Strikethrough, true);
            SwiftBank.UIChange(Highlight, true);
        }

        /// <summary>
        /// components is disposed only when disposing is true and it has been set.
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
        /// Lays out the path box, the phrase list, the five format check boxes and the colour
        /// picker, with the progress panel starting hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.FindList = new DevExpress.XtraEditors.MemoEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.Bold = new DevExpress.XtraEditors.CheckEdit();
            this.Italicise = new DevExpress.XtraEditors.CheckEdit();
            this.Underline = new DevExpress.XtraEditors.CheckEdit();
            this.Strikethrough = new DevExpress.XtraEditors.CheckEdit();
            this.Highlight = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.ColourProfile = new DevExpress.XtraEditors.ColorEdit();
            ((System.ComponentModel.ISupportInitialize)(this.FindList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Bold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Italicise.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Underline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Strikethrough.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Highlight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColourProfile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // FindList
            // 
            this.FindList.Location = new System.Drawing.Point(132, 71);
            this.FindList.Name = "FindList";
            this.FindList.Size = new System.Drawing.Size(474, 256);
            this.FindList.TabIndex = 66;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(132, 434);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(362, 66);
            this.progressPanel1.TabIndex = 63;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(501, 434);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 62;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(614, 22);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 60;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(54, 26);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 58;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(132, 23);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 56;
            // 
            // Bold
            // 
            this.Bold.EditValue = true;
            this.Bold.Location = new System.Drawing.Point(132, 351);
            this.Bold.Name = "Bold";
            this.Bold.Properties.Caption = "Bold";
            this.Bold.Size = new System.Drawing.Size(86, 20);
            this.Bold.TabIndex = 67;
            // 
            // Italicise
            // 
            this.Italicise.EditValue = true;
            this.Italicise.Location = new System.Drawing.Point(237, 351);
            this.Italicise.Name = "Italicise";
            this.Italicise.Properties.Caption = "Italicise";
            this.Italicise.Size = new System.Drawing.Size(86, 20);
            this.Italicise.TabIndex = 68;
            // 
            // Underline
            // 
            this.Underline.EditValue = true;
            this.Underline.Location = new System.Drawing.Point(366, 351);
            this.Underline.Name = "Underline";
            this.Underline.Properties.Caption = "Underline";
            this.Underline.Size = new System.Drawing.Size(86, 20);
            this.Underline.TabIndex = 69;
            // 
            // Strikethrough
            // 
            this.Strikethrough.EditValue = true;
            this.Strikethrough.Location = new System.Drawing.Point(488, 351);
            this.Strikethrough.Name = "Strikethrough";
            this.Strikethrough.Properties.Caption = "Strikethrough";
            this.Strikethrough.Size = new System.Drawing.Size(118, 20);
            this.Strikethrough.TabIndex = 70;
            // 
            // Highlight
            // 
            this.Highlight.EditValue = true;
            this.Highlight.Location = new System.Drawing.Point(132, 389);
            this.Highlight.Name = "Highlight";
            this.Highlight.Properties.Caption = "Highlight";
            this.Highlight.Size = new System.Drawing.Size(165, 20);
            this.Highlight.TabIndex = 71;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(304, 391);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(112, 16);
            this.labelControl8.TabIndex = 98;
            this.labelControl8.Text = "Highlight Colour";
            // 
            // ColourProfile
            // 
            this.ColourProfile.EditValue = System.Drawing.Color.Black;
            this.ColourProfile.Location = new System.Drawing.Point(424, 388);
            this.ColourProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ColourProfile.Name = "ColourProfile";
            this.ColourProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ColourProfile.Size = new System.Drawing.Size(182, 22);
            this.ColourProfile.TabIndex = 97;
            // 
            // Word_Find_and_Format
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 546);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.ColourProfile);
            this.Controls.Add(this.Highlight);
            this.Controls.Add(this.Strikethrough);
            this.Controls.Add(this.Underline);
            this.Controls.Add(this.Italicise);
            this.Controls.Add(this.Bold);
            this.Controls.Add(this.FindList);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Word_Find_and_Format";
            this.Text = "Word Find and Format";
            ((System.ComponentModel.ISupportInitialize)(this.FindList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Bold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Italicise.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Underline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Strikethrough.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Highlight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColourProfile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.MemoEdit FindList;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraEditors.CheckEdit Bold;
        private DevExpress.XtraEditors.CheckEdit Italicise;
        private DevExpress.XtraEditors.CheckEdit Underline;
        private DevExpress.XtraEditors.CheckEdit Strikethrough;
        private DevExpress.XtraEditors.CheckEdit Highlight;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ColorEdit ColourProfile;
        private System.ComponentModel.IContainer components = null;
    }
}
