/*
 * Runs OCR over every PDF at any depth under an input folder and logs each outcome to a CSV in the
 * output folder. Run_Click checks both paths and starts SetUp on a background thread. SetUp lists
 * the PDFs and hands them to OCRPDFs, which calls SwiftBank.OCRPDF for each file and carries on
 * past failures. The five input controls go to UIChange with false at the start of SetUp, and with
 * true at the end of OCRPDFs or in SetUp's catch if that throws.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace Swift_Toolkit
{
    public partial class OCR_PDFs : XtraForm
    {
        public OCR_PDFs()
        {
            InitializeComponent();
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
        /// The input path goes through CheckIfPathIsValid, but the output path is only tested for
        /// being blank after trimming, so "   " is rejected while a folder that does not exist
        /// passes.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            bool pathValidity = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);

            if (!pathValidity)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (OutputPath.Text.Trim().Length == 0)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Output path not found.");
            }
            else if (pathValidity)
            {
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
            SwiftToolkit.SwiftBank.UIChange(OutputPath, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            var inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            var outputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(OutputPath);
            string[] fileArray = null;
            
            try
            {
                // With a three-letter extension in the pattern, .NET also lists longer extensions
                // that begin with it, so a file ending .pdfx would be included.
                fileArray = Directory.GetFiles(inputPath, "*.pdf", SearchOption.AllDirectories);
                OCRPDFs(inputPath, outputPath, fileArray);
            }
            catch (Exception ex)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
                SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void OCRPDFs(string inputPath, string outputPath, string[] fileArray)
        {
            DataTable results = new DataTable();
            results.Columns.Add("File Name");
            results.Columns.Add("Input Path");
            results.Columns.Add("Output Path");
            results.Columns.Add("Result");

            // Counts files whose OCR threw: with 5 PDFs of which 2 fail, the message reports 2
            // error(s), and the CSV still holds 5 rows, 3 of them marked Success.
            int errorCount = 0;

            foreach (string file in fileArray)
            {
                DataRow row = results.NewRow();
                row[0] = Path.GetFileName(file);
                row[1] = file;

                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "OCR In Progress", Path.GetFileName(file), true);

                try
                {
                    SwiftToolkit.SwiftBank.OCRPDF(inputPath, outputPath, file);
                    // This cell is set only after OCRPDF returns, so a failed file's row leaves
                    // the output path empty.
                    row[2] = SwiftToolkit.SwiftBank.CalculateOutputFilePath(outputPath, inputPath, file);
                    row[3] = "Success";
                }
                catch (Exception ex)
                {
                    row[3] = ex.Message;
                    errorCount = errorCount + 1;
                }
                results.Rows.Add(row);
            }

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);
            if (errorCount > 0)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Process completed with " + errorCount.ToString() + " error(s). Please refer to CSV file.");
            }

            // A save failure is caught here so the user sees a message about file permissions, and
            // the controls below are still passed true.
            try
            {
                SwiftToolkit.SwiftBank.SaveAsCSV(results, outputPath + @"\OCR Results.csv");
            }
            catch
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(OutputPath, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
        }
    }
}
