/*
 * Adds link annotations to every PDF in a chosen folder, at each whole-word mention of a file name
 * found anywhere under a second folder, and copies each linked file next to the PDFs. Run_Click
 * checks the input path and starts a background thread running SetUp. SetUp disables the controls,
 * lists both folders and hands off to Start. Start reads page text and positions with Syncfusion,
 * writes annotations through an iTextSharp stamper, overwrites each PDF and logs every link to a
 * CSV. The controls are enabled again at the end of Start, or in SetUp's catch if listing or any
 * PDF throws.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Animation;
using DevExpress.XtraWaitForm;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;

namespace Swift_Toolkit
{
    public partial class HyperlinkPDF : Form
    {
        #region Function

        private void Run_Click(object sender, EventArgs e)
        {
            // On an invalid path both branches see the same flag, so two error boxes appear, the
            // second echoing the entered text, and no work starts.
            bool check = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);

            if (!check)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }

            if (check)
            {
                Thread thread = new Thread(SetUp);
                // A background thread keeps the long scan off the UI thread and does not keep the
                // process alive on exit.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SetUp()
        {
            // Disabling the inputs and Run first means the paths cannot change and a second run
            // cannot start while this thread works; success paths enable them again only at the
            // end of Start.
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(DocumentsPath, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);


            string inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            string documentsPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(DocumentsPath);

            string[] documentsArray = null;
            string[] pdfArray = null;

            try
            {
                // Documents are found in every subfolder and with any extension.
                documentsArray = Directory.GetFiles(documentsPath, "*.*",
                                           SearchOption.AllDirectories);
                // Only the top folder is searched.
                pdfArray = Directory.GetFiles(inputPath, "*.pdf",
                                          SearchOption.TopDirectoryOnly);

                // An exception from any PDF inside Start lands in the catch below and skips the
                // remaining PDFs; files already rewritten stay rewritten.
                Start(inputPath, documentsPath, documentsArray, pdfArray);
            }
            catch (Exception ex)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);

                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(DocumentsPath, true);
                SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);

                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);

            }

        }

        private void Start(string inputPath, string documentsPath, string[] documentsArray, string[] pdfArray)
        {
            DataTable documentsFolder = new DataTable();
            documentsFolder.Columns.Add("File Name");
            documentsFolder.Columns.Add("File Path");

            foreach (string item in documentsArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Reading File Names", Path.GetFileName(item), true);

                DataRow dr = documentsFolder.NewRow();

                // Column 0 is the name without extension and column 1 the full path, so
                // "C:\Docs\a\Spec.docx" gives the name "Spec". Two files sharing a name in
                // different subfolders give two rows.
                dr[0] = Path.GetFileNameWithoutExtension(item);
                dr[1] = item;

                documentsFolder.Rows.Add(dr);
            }
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Reading PDF Documents", "", true);

            DataTable outputTable = new DataTable();
            outputTable.Columns.Add("File");
            outputTable.Columns.Add("Hyperlink");

            foreach (string pdf in pdfArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Reading PDF Documents", Path.GetFileName(pdf), true);

                // Each PDF is opened twice: Syncfusion supplies text lines with positions, and
                // iTextSharp writes annotations into an in-memory copy. pageNumber keeps the two
                // in step and starts at 1 to match iTextSharp's page numbering.
                PdfLoadedDocument document = new PdfLoadedDocument(pdf);
                PdfReader reader = new PdfReader(File.ReadAllBytes(pdf));
                MemoryStream output = new MemoryStream();
                PdfStamper stamper = new PdfStamper(reader, output);
                int pageNumber = 1;

                foreach (PdfLoadedPage page in document.Pages)
                {
                    TextLines textLines = new TextLines();
                    page.ExtractText(out textLines);
                    // Bounds are measured down from the page's top; iTextSharp measures up from its bottom.
                    float pageTop = reader.GetPageSize(pageNumber).Top;

                    foreach (TextLine line in textLines)
                    {
                        for (int i = 0; i < documentsFolder.Rows.Count; i++)
                        {
                            string name = documentsFolder.Rows[i][0].ToString();
                            // For the row above this becomes "Documents/Spec.docx", a relative
                            // target matching where the copy is placed under the input folder
                            // below.
                            string link = "Documents/" + name + Path.GetExtension(documentsFolder.Rows[i][1].ToString());

                            // Whole words, in any case, as HyperlinkWord finds them; a name may span
                            // several words of the line.
                            foreach (Match match in Regex.Matches(line.Text, @"(?<!\w)" + Regex.Escape(name) + @"(?!\w)", RegexOptions.IgnoreCase))
                            {
                                // With a page top of 792 and a word from Top 100 to Bottom 112,
                                // the annotation's lower edge is 680 and its upper edge is 692;
                                // Left and Right pass through unchanged.
                                RectangleF bounds = MatchBounds(line, match);
                                stamper.AddAnnotation(new PdfAnnotation(stamper.Writer, bounds.Left, pageTop - bounds.Bottom, bounds.Right, pageTop - bounds.Top, new PdfAction(link, null, null, null)), pageNumber);

                                // This runs on every match; an existing folder is left as it is.
                                Directory.CreateDirectory(inputPath + @"\Documents\");
                                // Only the first file copied under a given name is kept. A later
                                // row with the same name and extension links to that earlier copy.
                                if (!File.Exists(inputPath + @"\" + link))
                                {
                                    File.Copy(documentsFolder.Rows[i][1].ToString(), inputPath + @"\" + link);
                                }

                                // Each match adds a row, so a name seen five times in one PDF logs
                                // five rows.
                                DataRow result = outputTable.NewRow();
                                result[0] = pdf;
                                result[1] = " - " + link;
                                outputTable.Rows.Add(result);
                            }
                        }
                    }
                    pageNumber++;
                }

                // The PDF is read whole before it is written over in place.
                document.Close(true);
                // Closing the stamper finishes writing the stamped PDF into output, so ToArray
                // must come after it.
                stamper.Close();
                File.WriteAllBytes(pdf, output.ToArray());
            }

            // The log goes to the input folder and is written only after every PDF succeeds.
            SwiftToolkit.SwiftBank.SaveAsCSV(outputTable, inputPath + @"\Swift Hyperlink.csv");

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);

            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(DocumentsPath, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
        }

        /// <summary>
        /// The bounds of the line's words that the match touches; the line's text is its words
        /// joined by single spaces.
        /// </summary>
        private static RectangleF MatchBounds(TextLine line, Match match)
        {
            RectangleF bounds = RectangleF.Empty;
            int start = 0;

            // start tracks each word's offset in line.Text. For the words "see", "spec" and
            // "sheet" the offsets are 0, 4 and 9. A match at 4 of length 4 covers 4 to 8, so only
            // "spec" overlaps, since "sheet" starts at 9.
            foreach (TextWord word in line.WordCollection)
            {
                if (start < match.Index + match.Length && match.Index < start + word.Text.Length)
                {
                    bounds = bounds.IsEmpty ? word.Bounds : RectangleF.Union(bounds, word.Bounds);
                }
                start += word.Text.Length + 1;
            }
            // If no word overlaps the match, RectangleF.Empty is returned.
            return bounds;
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            // Fills the Input Path box from a folder picker.
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            // Despite the button's name, this fills the Documents Path box.
            SwiftToolkit.SwiftBank.OpenFolderBrowser(DocumentsPath);
        }

        #endregion

        #region Default

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Components are released only on an explicit Dispose, not from finalization.
        /// </summary>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.OutputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.DocumentsPath = new DevExpress.XtraEditors.TextEdit();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentsPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(178, 164);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(362, 66);
            this.progressPanel1.TabIndex = 82;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.WinMaven;
            // 
            // OutputDirectory
            // 
            this.OutputDirectory.Location = new System.Drawing.Point(659, 112);
            this.OutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputDirectory.Name = "OutputDirectory";
            this.OutputDirectory.Size = new System.Drawing.Size(56, 22);
            this.OutputDirectory.TabIndex = 81;
            this.OutputDirectory.Text = ". . .";
            this.OutputDirectory.Click += new System.EventHandler(this.OutputDirectory_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(659, 64);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 80;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(547, 164);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 79;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(71, 116);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(98, 16);
            this.labelControl2.TabIndex = 78;
            this.labelControl2.Text = "Documents Path";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(99, 68);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 77;
            this.labelControl1.Text = "Input Path";
            // 
            // DocumentsPath
            // 
            this.DocumentsPath.Location = new System.Drawing.Point(177, 113);
            this.DocumentsPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.DocumentsPath.Name = "DocumentsPath";
            this.DocumentsPath.Size = new System.Drawing.Size(474, 22);
            this.DocumentsPath.TabIndex = 76;
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(177, 65);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 75;
            // 
            // HyperlinkPDF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 309);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.OutputDirectory);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.DocumentsPath);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HyperlinkPDF";
            this.Text = "Hyperlink PDF";
            ((System.ComponentModel.ISupportInitialize)(this.DocumentsPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public HyperlinkPDF()
        {
            InitializeComponent();
        }

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton OutputDirectory;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit DocumentsPath;
        private DevExpress.XtraEditors.TextEdit InputPath;

        #endregion
    }
}
