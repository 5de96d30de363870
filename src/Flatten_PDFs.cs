/*
 * Flattens every PDF found below a chosen folder and writes a CSV report of the outcome into that
 * folder. Run checks the path and starts SetUp on a background thread. SetUp lists all files once
 * and passes them to FlattenPDFs, which calls SwiftBank.FlattenPDF on each PDF, records one row
 * per PDF and saves the table. The three input controls are passed false at the start, and true
 * again at the end of FlattenPDFs or in SetUp's catch.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public partial class Flatten_PDFs : DevExpress.XtraEditors.XtraForm
    {
        public Flatten_PDFs()
        {
            InitializeComponent();
        }

        private void Run_Click(object sender, EventArgs e)
        {
            var check = SwiftBank.CheckIfPathIsValid(InputPath);

            if (!check)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (check)
            {
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SetUp()
        {
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            var path = SwiftBank.GetStringFromTextBox(InputPath);
            
            string[] fileArray = null;

            try
            {
                // Every file is listed here; the PDF filter is applied to each file inside
                // FlattenPDFs.
                fileArray = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
                FlattenPDFs(path, fileArray);
            }
            catch (Exception ex)
            {
                // Only failures outside FlattenPDFs' own catches land here; its restore steps are
                // then skipped, so the controls are restored here.
                SwiftBank.CustomErrorMessage("Error", ex.Message);

                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);

                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void FlattenPDFs(string inputPath, string[] fileArray)
        {
            DataTable Index = new DataTable();

            // Each PDF gets one row with its name, its full path, and either Success or the
            // exception message.
            Index.Columns.Add("File Name");
            Index.Columns.Add("File Path");
            Index.Columns.Add("Result");

            int number_of_errors = 0;

            foreach (var file in fileArray)  //Get PDFs From Folders
            {
                string extension = Path.GetExtension(file);
                extension = extension.ToLower(); //match on either pdf or PDF etc

                // Other files get no row and no progress update, so the panel keeps showing
                // Setting Up until Finishing.
                if (extension == ".pdf")
                {
                    DataRow dr = Index.NewRow();
                    dr["File Name"] = Path.GetFileName(file);
                    dr["File Path"] = file;

                    try
                    {
                        SwiftBank.FlattenPDF(file);
                        dr["Result"] = "Success";
                    }
                    catch (Exception ex)
                    {
                        number_of_errors++;
                        dr["Result"] = ex.Message;
                    }

                    Index.Rows.Add(dr);
                }
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);

            if (number_of_errors > 0)
            {
                // The count message appears before the CSV is written, and the CSV holds each
                // failure's own message.
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + number_of_errors.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // The report goes into the input folder itself; its .csv extension keeps a later
                // run from treating it as a PDF.
                SwiftBank.SaveAsCSV(Index, inputPath + @"\Flatten PDFs.csv");
            }
            catch
            {
                // The save is caught on its own so that a save failure still reaches the restore
                // steps below.
                SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }

            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }
    }
}
