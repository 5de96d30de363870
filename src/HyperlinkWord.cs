/*
 * Replaces names of files with links to those files inside Word documents. Every file at any depth
 * under the documents folder gives a name without its extension. Wherever that name appears as a
 * whole word, case ignored, in a .doc or .docx in the input folder, it becomes a file link to a
 * copy kept in a Documents subfolder. Run_Click starts SetUp on a background thread, and SetUp
 * passes both file lists to Start. Start edits and saves each document, then writes a CSV of
 * results. The five input controls go to UIChange with false at the start of SetUp, and with true
 * in SetUp's catch or at the end of Start.
 */
using Syncfusion.DocIO.DLS;
using Syncfusion.DocIO;
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace Swift_Toolkit
{
    public partial class HyperlinkWord : XtraForm
    {
        public HyperlinkWord()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the input path is checked here; a bad documents path shows up later as the
        /// Directory.GetFiles exception reported in SetUp's catch.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            bool pathValidity = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);

            if (!pathValidity)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (pathValidity)
            {
                // As a background thread, it does not keep the process alive if the application
                // exits mid-run.
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SetUp()
        {
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(DocumentsPath, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            var inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            var documentsPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(DocumentsPath);
            string[] documentsArray = null;
            string[] wordArray = null;

            // Any exception from listing files or from Start lands here, including one from
            // opening or saving a Word document; the CSV is then not written.
            try
            {
                documentsArray = Directory.GetFiles(documentsPath, "*.*", SearchOption.AllDirectories);
                // The "*.doc*" pattern picks up both .doc and .docx, but only in the top folder,
                // while link targets are gathered from every subfolder of the documents path. The
                // "~$" owner files that Word keeps beside open documents are left out.
                wordArray = Array.FindAll(Directory.GetFiles(inputPath, "*.doc*", SearchOption.TopDirectoryOnly), file => !Path.GetFileName(file).StartsWith("~$"));
                Start(inputPath, documentsPath, documentsArray, wordArray);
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

        private void Start(string inputPath, string documentsPath, string[] documentsArray, string[] wordArray)
        {
            // Each file under the documents path gives one row: the name without extension is the
            // search text, and the full path is the copy source.
            DataTable tblPath = new DataTable();
            tblPath.Columns.Add("File Name");
            tblPath.Columns.Add("File Path");

            foreach (string file in documentsArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Reading File Names", Path.GetFileName(file), true);
                DataRow row = tblPath.NewRow();
                row[0] = Path.GetFileNameWithoutExtension(file);
                row[1] = file;
                tblPath.Rows.Add(row);
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Reading Word Documents", "", true);

            DataTable tblResult = new DataTable();
            tblResult.Columns.Add("File");
            tblResult.Columns.Add("Hyperlink");

            foreach (string word in wordArray)
            {
                WordDocument document = new WordDocument(word);

                for (int i = 0; i < tblPath.Rows.Count; i++)
                {
                    Console.WriteLine(tblPath.Rows[i][0].ToString());

                    // With case ignored and whole words only, "Report" matches "report" but not
                    // "Reports"; a null result means no match, and the name is skipped.
                    TextSelection[] textSelections = document.FindAll(tblPath.Rows[i][0].ToString(), false, true);
                    try
                    {
                        if (textSelections != null)
                        {
                            // The file is copied before the link goes in, so a failed copy leaves
                            // no link to a missing file.
                            Directory.CreateDirectory(inputPath + @"\Documents\");
                            // The copy is named by file name and extension only, so
                            // sub1\Report.pdf and sub2\Report.pdf both map to
                            // Documents\Report.pdf: the first is copied, the second is skipped,
                            // and both give links to that one copy.
                            if (!File.Exists(inputPath + @"\Documents\" + tblPath.Rows[i][0].ToString() + Path.GetExtension(tblPath.Rows[i][1].ToString())))
                            {
                                File.Copy(tblPath.Rows[i][1].ToString(), inputPath + @"\Documents\" + tblPath.Rows[i][0].ToString() + Path.GetExtension(tblPath.Rows[i][1].ToString()));
                            }

                            // The link shows the matched name, and its relative target resolves
                            // against the Documents folder beside the Word file; Replace swaps
                            // every whole-word match for a body part holding this paragraph.
                            WParagraph wparagraph = new WParagraph(document);
                            wparagraph.AppendHyperlink("Documents/" + tblPath.Rows[i][0].ToString() + Path.GetExtension(tblPath.Rows[i][1].ToString()), tblPath.Rows[i][0].ToString(), HyperlinkType.FileLink);
                            TextBodyPart textBodyPart = new TextBodyPart(document);
                            textBodyPart.BodyItems.Add(wparagraph);
                            document.Replace(tblPath.Rows[i][0].ToString(), textBodyPart, false, true);

                            DataRow result = tblResult.NewRow();
                            result[0] = word;
                            result[1] = " - Documents/" + tblPath.Rows[i][0].ToString() + Path.GetExtension(tblPath.Rows[i][1].ToString());
                            tblResult.Rows.Add(result);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one name is logged with its message, and the loop goes on
                        // to the next name.
                        DataRow result = tblResult.NewRow();
                        result[0] = word;
                        result[1] = ex.Message;
                        tblResult.Rows.Add(result);
                    }
                }

                // The document is saved over its source file.
                document.Save(word);
                document.Close();
            }

            // The CSV goes in the input folder beside the edited documents; if writing it throws,
            // SetUp's catch reports the error and passes the controls true.
            SwiftToolkit.SwiftBank.SaveAsCSV(tblResult, inputPath + @"\Swift Hyperlink.csv");
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(DocumentsPath, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }

        /// <summary>
        /// The button named OutputDirectory fills DocumentsPath, the folder searched for link
        /// targets.
        /// </summary>
        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(DocumentsPath);
        }
    }
}
