/*
 * Splits every PDF found under an input folder into one PDF per bookmark in an output folder, and
 * records each split in a CSV index. The Run button checks both paths, then starts SetUp on a
 * background thread. SetUp locks the form's inputs, shows the progress panel, collects the files
 * and hands them to Split. Split restores the form when it finishes; SetUp's catch restores it if
 * anything throws. Split turns each document's bookmarks into page ranges and saves each range
 * under a name chosen by the naming profile.
 */
using DevExpress.XtraEditors;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static SwiftToolkit.SwiftBank;
using Syncfusion.Pdf.Interactive;
using System.Threading;

namespace Swift_Toolkit

{
    public class SplitByBookmarks : XtraForm
    {
        private SimpleButton OutputDirectory;
        private SimpleButton InputDirectory;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private TextEdit OutputPath;
        private TextEdit InputPath;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private SimpleButton Run;
        private LabelControl labelControl3;
        private ComboBoxEdit NamingProfile;
        private System.ComponentModel.IContainer components = null;

        
        #region windows generated code



        public SplitByBookmarks()
        {


            this.InitializeComponent();


        }


        /// <summary>
        /// The input path is checked before the output path, so only the first failing path is
        /// reported, with two messages: the reason, then the path text as typed.
        /// </summary>
        void Run_Click(object sender, EventArgs e)
        {

            //Checks
            var inputPathValid = CheckIfPathIsValid(InputPath);

            if (inputPathValid == false)
            {

                CustomErrorMessage("Error", "Input path not found.");
                CustomErrorMessage("Error", InputPath.Text);


            }

            else if (CheckIfPathIsValid(OutputPath) == false)
            {
                CustomErrorMessage("Error", "Output path not found.");
                CustomErrorMessage("Error", OutputPath.Text);
            }

            else if (inputPathValid == true)

            {
                // The split runs off the UI thread so the form stays responsive; as a background
                // thread it does not keep the process alive once the foreground threads end.
                Thread thr = new Thread(SetUp);

                thr.IsBackground = true;

                thr.Start();

            }
           

           



        }

        void SetUp()


        {
            //Set Up


            UIChange(InputPath, false); UIChange(Run, false); UIChange(InputDirectory, false); UIChange(OutputPath, false);
            UIChange(OutputDirectory, false); UIChange(NamingProfile, false);

            ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            var inputPath = GetStringFromTextBox(InputPath);
            var outputPath = GetStringFromTextBox(OutputPath);
            var namingProfile = GetStringFromComboBox(NamingProfile);

            string[] fileArray = null;




            try

            {

                // The search covers all subfolders, so files with the same name in different
                // subfolders produce the same output names under profiles that start with the PDF
                // name.
                fileArray = Directory.GetFiles(inputPath, "*.pdf*", SearchOption.AllDirectories);

                Split(inputPath, outputPath, fileArray, namingProfile);
            }

            catch (Exception ex)
            {
                // Any failure, in the search or anywhere in Split, ends the whole run and skips
                // the remaining files. The controls and spinner are restored here because Split
                // never reaches its own restore.
                CustomErrorMessage("Error", ex.Message);
                UIChange(InputPath, true); UIChange(Run, true); UIChange(InputDirectory, true); UIChange(OutputPath, true);
                UIChange(OutputDirectory, true); UIChange(NamingProfile, true);
                ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
               
            }

        }

        void Split(string inputPath, string outputPath, string[] fileArray, string namingProfile)
        {
            // The index of every PDF in the run.
            DataTable index = new DataTable();

            foreach (var file in fileArray)
            {
                ProgressSpinnerManager(progressPanel1, "Splitting", Path.GetFileName(file), true);

                DataTable dt = new DataTable();

                dt.Columns.Add("File Name");
                dt.Columns.Add("Bookmark #");
                dt.Columns.Add("Bookmark Name");
                dt.Columns.Add("Start Index");
                dt.Columns.Add("End Index");

                //Load the PDF document
                PdfLoadedDocument loadedDocument = new PdfLoadedDocument(file);

                //Get all existing bookmarks from the PDF document
                PdfBookmarkBase bookmarks = loadedDocument.Bookmarks;

                // Numbering counts only bookmarks kept below, so skipped ones leave no gap; D4
                // turns 1 into 0001 and 12 into 0012.
                var bookmarkNumber = 1;

                //Check if the document has bookmarks
                if (bookmarks != null)
                {
                    //Iterate the bookmark collection
                    foreach (PdfLoadedBookmark loadedbookmark in bookmarks)
                    {
                        // A bookmark that opens no page of this document (a web address, an
                        // action) marks no range, so it is skipped.
                        if (loadedbookmark.Destination == null)
                        {
                            continue;
                        }

                        var row = dt.NewRow();

                        //Add bookmark data
                        row[0] = Path.GetFileName(file);
                        row[1] = bookmarkNumber.ToString("D4");
                        row[2] = loadedbookmark.Title;
                        // Destination page indexes are 0-based; adding 1 stores the page number a
                        // reader sees.
                        row[3] = loadedbookmark.Destination.PageIndex + 1;
                        dt.Rows.Add(row);



                        bookmarkNumber++;


                    }

                    for (int i = 0; i < dt.Rows.Count; i++)

                    {

                        try

                        {

                            // End page of row i is one before the next bookmark's start page; for
                            // the last row i + 1 is out of range and the catch gives the
                            // document's page count instead. Example: starts 1, 5, 9 in a 12-page
                            // file give ranges 1-4, 5-8, 9-12. A next bookmark on the same or an
                            // earlier page leaves row i its start page alone.
                            dt.Rows[i][4] = Math.Max(Convert.ToInt32(dt.Rows[i][3]), Convert.ToInt32(dt.Rows[i + 1][3]) - 1);

                        } 
                        catch


                        {
                            dt.Rows[i][4] = loadedDocument.Pages.Count;

                        }
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)

                    {


                        PdfDocument outputPDF = new PdfDocument();

                        // ImportPageRange takes 0-based indexes, so both stored numbers are
                        // lowered by one; start 5 and end 8 import indexes 4 through 7.
                        outputPDF.ImportPageRange(loadedDocument, Convert.ToInt32(dt.Rows[i][3]) - 1, Convert.ToInt32(dt.Rows[i][4]) - 1);


                        // Profiles are compared as exact strings against the combo box items set
                        // in InitializeComponent, and a value matching none saves nothing. Rows
                        // whose name parts match share one path, e.g. two bookmarks with one title
                        // under the Bookmark Name profile.
                        if (namingProfile == "PDF Name_0001_Bookmark Name")
                        {
                            //EXPORT
                            outputPDF.Save(outputPath + @"\" + Path.GetFileNameWithoutExtension(dt.Rows[i][0].ToString()) + "_" + dt.Rows[i][1] + "_" + ToFileNamePart(dt.Rows[i][2].ToString()) + ".pdf");

                        }

                        if (namingProfile == "PDF Name_0001")
                        {
                            //EXPORT
                            outputPDF.Save(outputPath + @"\" + Path.GetFileNameWithoutExtension(dt.Rows[i][0].ToString()) + "_" + dt.Rows[i][1] + ".pdf");

                        }

                        if (namingProfile == "0001_Bookmark Name")
                        {
                            //EXPORT
                            outputPDF.Save(outputPath + @"\" + dt.Rows[i][1] + "_" + ToFileNamePart(dt.Rows[i][2].ToString()) + ".pdf");

                        }

                        if (namingProfile == "Bookmark Name")
                        {
                            //EXPORT
                            outputPDF.Save(outputPath + @"\" + ToFileNamePart(dt.Rows[i][2].ToString()) + ".pdf");

                        }

                        outputPDF.Close(true);


                    }




                }

                loadedDocument.Close(true);

                // The index goes to the input folder, not the output folder, under one fixed name,
                // and holds the rows of every file split so far.
                index.Merge(dt);
                // The first Merge into the empty index also brings in dt's columns. A document
                // with no usable bookmarks adds no rows, but the CSV is still rewritten.
                SaveAsCSV(index, inputPath + @"\" + "Swift Split By Bookmarks.csv");



            }

            // Reached only when every file succeeded; otherwise SetUp's catch restores the form.
            ProgressSpinnerManager(progressPanel1, "Setting up", "", false);

            UIChange(InputPath, true); UIChange(Run, true); UIChange(InputDirectory, true); UIChange(OutputPath, true);
            UIChange(OutputDirectory, true); UIChange(NamingProfile, true);
           

        }

      
            

        /// <summary>
        /// Replaces each character listed by Path.GetInvalidFileNameChars with an underscore, so
        /// "Q1/Q2" becomes "Q1_Q2"; an empty title gives an empty part.
        /// </summary>
        private static string ToFileNamePart(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            return new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }

        /// <summary>
        /// Both browse buttons fill their text box through OpenFolderBrowser; the paths are read
        /// only when a run starts.
        /// </summary>
        void InputDirectory_Click(object sender, EventArgs e)
        {

            OpenFolderBrowser(InputPath);


        }

        void OutputDirectory_Click(object sender, EventArgs e)
        {

            OpenFolderBrowser(OutputPath);


        }

        /// <summary>
        /// Frees the designer's component container when disposing from code, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && components != null)

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }

        /// <summary>
        /// The progress panel starts hidden, and the naming profile defaults to the first of its
        /// four items. DisableTextEditor limits the user to picking those items, which keeps the
        /// value among the strings Split compares.
        /// </summary>
        private void InitializeComponent()
        {
            OutputDirectory = new DevExpress.XtraEditors.SimpleButton();
            InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            OutputPath = new DevExpress.XtraEditors.TextEdit();
            InputPath = new DevExpress.XtraEditors.TextEdit();
            progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            Run = new DevExpress.XtraEditors.SimpleButton();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            NamingProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)OutputPath.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)InputPath.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NamingProfile.Properties).BeginInit();
            SuspendLayout();
            // 
            // OutputDirectory
            // 
            OutputDirectory.Location = new System.Drawing.Point(718, 88);
            OutputDirectory.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            OutputDirectory.Name = "OutputDirectory";
            OutputDirectory.Size = new System.Drawing.Size(65, 22);
            OutputDirectory.TabIndex = 54;
            OutputDirectory.Text = ". . .";
            OutputDirectory.Click += OutputDirectory_Click;
            // 
            // InputDirectory
            // 
            InputDirectory.Location = new System.Drawing.Point(718, 29);
            InputDirectory.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            InputDirectory.Name = "InputDirectory";
            InputDirectory.Size = new System.Drawing.Size(65, 22);
            InputDirectory.TabIndex = 53;
            InputDirectory.Text = ". . .";
            InputDirectory.Click += InputDirectory_Click;
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(55, 92);
            labelControl2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(77, 16);
            labelControl2.TabIndex = 52;
            labelControl2.Text = "Output Path";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(65, 33);
            labelControl1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(70, 16);
            labelControl1.TabIndex = 51;
            labelControl1.Text = "Input Path";
            // 
            // OutputPath
            // 
            OutputPath.Location = new System.Drawing.Point(156, 88);
            OutputPath.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            OutputPath.Name = "OutputPath";
            OutputPath.Size = new System.Drawing.Size(553, 22);
            OutputPath.TabIndex = 50;
            // 
            // InputPath
            // 
            InputPath.Location = new System.Drawing.Point(156, 29);
            InputPath.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            InputPath.Name = "InputPath";
            InputPath.Size = new System.Drawing.Size(553, 22);
            InputPath.TabIndex = 49;
            // 
            // progressPanel1
            // 
            progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            progressPanel1.Appearance.Options.UseBackColor = true;
            progressPanel1.Location = new System.Drawing.Point(156, 195);
            progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(4, 13, 225);
            progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(4, 13, 225);
            progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            progressPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            progressPanel1.Name = "progressPanel1";
            progressPanel1.Size = new System.Drawing.Size(424, 81);
            progressPanel1.TabIndex = 57;
            progressPanel1.Text = "progressPanel1";
            progressPanel1.Visible = false;
            progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // Run
            // 
            Run.Location = new System.Drawing.Point(588, 143);
            Run.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Run.Name = "Run";
            Run.Size = new System.Drawing.Size(121, 27);
            Run.TabIndex = 56;
            Run.Text = "Run";
            Run.Click += Run_Click;
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(93, 147);
            labelControl3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(49, 16);
            labelControl3.TabIndex = 69;
            labelControl3.Text = "Profile";
            // 
            // NamingProfile
            // 
            NamingProfile.EditValue = "PDF Name_0001_Bookmark Name";
            NamingProfile.Location = new System.Drawing.Point(156, 143);
            NamingProfile.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            NamingProfile.Name = "NamingProfile";
            NamingProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            NamingProfile.Properties.Items.AddRange(new object[] { "PDF Name_0001_Bookmark Name", "PDF Name_0001", "0001_Bookmark Name", "Bookmark Name" });
            NamingProfile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            NamingProfile.Size = new System.Drawing.Size(424, 22);
            NamingProfile.TabIndex = 68;
            // 
            // SplitByBookmarks
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(870, 327);
            Controls.Add(labelControl3);
            Controls.Add(NamingProfile);
            Controls.Add(progressPanel1);
            Controls.Add(Run);
            Controls.Add(OutputDirectory);
            Controls.Add(InputDirectory);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(OutputPath);
            Controls.Add(InputPath);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            MaximizeBox = false;
            Name = "SplitByBookmarks";
            Text = "Split By Bookmarks";
            ((System.ComponentModel.ISupportInitialize)OutputPath.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)InputPath.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)NamingProfile.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion


    }
}
