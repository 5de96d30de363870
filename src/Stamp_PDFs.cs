/*
 * Stamps text onto every page of each PDF found under an input folder, writes the stamped copies
 * under an output folder, and saves a CSV with one result row per file. Run_Click checks the two
 * paths and starts SetUp on a background thread. SetUp disables the controls, reads the settings
 * once, lists the files and hands them to Stamp. Stamp stamps each file, records its outcome,
 * saves the CSV and re-enables the controls. Each control is disabled before work starts and
 * re-enabled either at the end of Stamp or in SetUp's catch.
 */
using DevExpress.XtraEditors;
using SwiftToolkit;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace Swift_Toolkit
{
    public partial class Stamp_PDFs : XtraForm
    {
        public Stamp_PDFs()
        {
            InitializeComponent();
        }

        private void Run_Click(object sender, EventArgs e)
        {
            bool passesCheck = SwiftBank.CheckIfPathIsValid(this.InputPath);

            // The run only starts if the input path passes the check and an output path is given;
            // a missing output folder is created as files are written.
            if (!passesCheck)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                // A second message shows the rejected path text itself.
                SwiftBank.CustomErrorMessage("Error", this.InputPath.Text);
            }
            else if (this.OutputPath.Text.Trim().Length == 0)
            {
                SwiftBank.CustomErrorMessage("Error", "Output path not found.");
            }
            else if (passesCheck)
            {
                // The work runs off the UI thread so the form stays responsive. As a background
                // thread, it does not keep the process alive once the foreground threads end.
                Thread myThread = new Thread(SetUp);
                myThread.IsBackground = true; myThread.Start();
            }
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            // Run_Click checks this text box, and SetUp uses it as the root of the file search.
            SwiftBank.OpenFolderBrowser(this.InputPath);
        }

        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(this.OutputPath);
        }

        private void SetUp()
        {
            // The controls are locked for the whole run so settings cannot change midway. The same
            // set is unlocked either in the catch below or at the end of Stamp.
            SwiftBank.UIChange(this.InputPath, false);
            SwiftBank.UIChange(this.StampProfile, false);
            SwiftBank.UIChange(this.Run, false);
            SwiftBank.UIChange(this.InputDirectory, false);
            SwiftBank.UIChange(this.OutputPath, false);
            SwiftBank.UIChange(this.OutputDirectory, false);
            SwiftBank.UIChange(this.FontProfile, false);
            SwiftBank.UIChange(this.PositionProfile, false);
            SwiftBank.UIChange(this.ColourProfile, false);
            SwiftBank.UIChange(this.FontSize, false);
            SwiftBank.UIChange(this.ScalePDF, false);
            SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Setting Up", "", true);

            // The settings are read once and passed down, so Stamp works from this snapshot. The
            // font size is the exception: Stamp reads it again for each file.
            string inputPath = SwiftBank.GetStringFromTextBox(this.InputPath);
            string outputPath = SwiftBank.GetStringFromTextBox(this.OutputPath);

            string stampProfile = SwiftBank.GetStringFromComboBox(this.StampProfile);
            string fontProfile = SwiftBank.GetStringFromComboBox(this.FontProfile);
            string positionProfile = SwiftBank.GetStringFromComboBox(this.PositionProfile);
            bool scalePdf = SwiftBank.GetBoolFromCheckBox(this.ScalePDF);
            Color colourProfile = this.ColourProfile.Color;

            string[] fileArray = null;

            try
            {
                // The search covers all subfolders. The pattern "*.pdf*" matches any name with
                // ".pdf" followed by anything, e.g. "a.pdf" and "a.pdf.bak".
                fileArray = System.IO.Directory.GetFiles(
                inputPath,
                "*.pdf*",
                System.IO.SearchOption.AllDirectories);
                Stamp(inputPath, fileArray, stampProfile, outputPath, fontProfile, positionProfile, colourProfile, scalePdf);
            }
            catch (Exception ex)
            {
                // Errors from each file are caught inside Stamp, so this catch only sees failures
                // outside its per-file loop, such as listing a missing folder. It restores the
                // controls and hides the spinner.
                SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftBank.UIChange(this.InputPath, true);
                SwiftBank.UIChange(this.Run, true);
                SwiftBank.UIChange(this.InputDirectory, true);
                SwiftBank.UIChange(this.OutputPath, true);
                SwiftBank.UIChange(this.OutputDirectory, true);
                SwiftBank.UIChange(this.FontProfile, true);
                SwiftBank.UIChange(this.PositionProfile, true);
                SwiftBank.UIChange(this.ColourProfile, true);
                SwiftBank.UIChange(this.StampProfile, true);
                SwiftBank.UIChange(this.FontSize, true);
                SwiftBank.UIChange(this.ScalePDF, true);
                SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Setting Up", "", false);
                return;
            }
        }

        private void Stamp(string inputPath, string[] fileArray, string profile, string outputPath, string fontName, string positionOnPage, Color fontColour, bool scale)
        {
            // The table is filled by column index. The indexes 0 to 3 follow the order in which
            // the columns are added below.
            DataTable resultsTable = new DataTable();
            SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Gathering Files", "", true);

            resultsTable.Columns.Add("File Name");
            resultsTable.Columns.Add("File Path");
            resultsTable.Columns.Add("Result");
            resultsTable.Columns.Add("Native File");
            // This counts only files whose row ended in an exception.
            int numFails = 0;
            foreach (string currentFile in fileArray)
            {
                DataRow dr = resultsTable.NewRow();
                string currentFileName = Path.GetFileNameWithoutExtension(currentFile);
                dr[0] = currentFileName;
                dr[1] = currentFile;

                try
                {
                    SwiftBank.ProgressSpinnerManager(this.progressPanel1, "Stamping Files", currentFileName, true);

                    // The reader and stamper are closed only on the success path; the file's
                    // streams close as the try block ends either way. If a page fails, the file is
                    // counted as a failure and its row keeps the exception message.
                    using Stream inputStream = new FileStream(currentFile,
                    FileMode.Open, FileAccess.Read, FileShare.Read);

                    string outputPdfPath = SwiftBank.CalculateOutputFilePath(outputPath, inputPath, currentFile);

                    using Stream outputStream = new FileStream(outputPdfPath,
                    FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);



                    // The font size is read from the control again for every file, not taken from
                    // SetUp's snapshot.
                    int fontSize = SwiftBank.GetIntFromSpinEdit(this.FontSize);

                    PdfReader reader = new PdfReader(inputStream);
                    PdfStamper stamper = new PdfStamper(reader, outputStream);

                    // iText numbers pages from 1, so the loop runs from 1 to NumberOfPages
                    // inclusive. For example, a 3-page file stamps pages 1, 2 and 3 and its row
                    // reads "Success - 3 Pages Stamped".
                    int totalPage = reader.NumberOfPages;

                    for (int i = 1; i <= totalPage; i++)
                    {
                        // The stamp text is computed per page from the profile, the file name and
                        // the page number, so each page can carry a different stamp.
                        string stampText = SwiftBank.CalculateStamp(profile, currentFileName, i);
                        SwiftBank.StampPage(positionOnPage, stampText, i, fontName, fontSize, fontColour, reader, stamper, scale);
                    }

                    stamper.Close();
                    SwiftBank.ReleaseObject(stamper);
                    reader.Close();
                    SwiftBank.ReleaseObject(reader);
                    dr[2] = "Success - " + totalPage.ToString() + " Pages Stamped";
                    // This reuses the output-path helper with an empty root and puts "." in front
                    // of the result.
                    dr[3] = "." + SwiftBank.CalculateOutputFilePath("", inputPath, currentFile);

                }
                catch (Exception ex)
                {
                    numFails++;
                    // For a failed file, the Result column holds the exception message and Native
                    // File stays empty.
                    dr[2] = ex.Message;
                }
                resultsTable.Rows.Add(dr);
            }

            // A single summary dialog appears after the loop, not one per file.
            if (numFails > 0) { SwiftBank.CustomErrorMessage("Error", "Process completed with " + numFails.ToString() + " error(s). Please refer to CSV file."); }

            // The CSV is written only after every file has been tried, so it lists all rows,
            // failures included, at the top of the output folder.
            SwiftBank.SaveAsCSV(resultsTable, outputPath + "\\Swift Stamper.csv");

            SwiftBank.ProgressSpinnerManager(this.progressPanel1, "", "", false);

            // This is the success path's counterpart to the disabling in SetUp and restores the
            // same controls.
            SwiftBank.UIChange(this.InputPath, true);
            SwiftBank.UIChange(this.Run, true);
            SwiftBank.UIChange(this.InputDirectory, true);
            SwiftBank.UIChange(this.OutputPath, true);
            SwiftBank.UIChange(this.StampProfile, true);
            SwiftBank.UIChange(this.OutputDirectory, true);
            SwiftBank.UIChange(this.FontProfile, true);
            SwiftBank.UIChange(this.PositionProfile, true);
            SwiftBank.UIChange(this.ColourProfile, true);
            SwiftBank.UIChange(this.FontSize, true);
            SwiftBank.UIChange(this.ScalePDF, true);
        }
    }
}
