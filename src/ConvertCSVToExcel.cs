/*
 * Converts every .csv file under a chosen folder into an .xlsx workbook and writes a CSV report of
 * the outcome for each file. Run_Click checks the input path and starts SetUp on a background
 * thread. SetUp disables the controls, shows the spinner, collects the files and calls Convert.
 * Convert converts the files one by one, saves the report into the input folder and re-enables the
 * controls; if anything outside the per-file try throws, SetUp's catch re-enables them instead.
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
    public partial class ConvertCSVToExcel : XtraForm
    {
        public ConvertCSVToExcel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An invalid path only raises two messages, the second echoing the text that was checked,
        /// and no thread is started.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            bool pathValid = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);
            if (!pathValid)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (pathValid)
            {
                // The work runs off the UI thread so the form stays responsive; IsBackground lets
                // the process end without waiting for the thread.
                Thread thr = new Thread(SetUp);
                thr.IsBackground = true;
                thr.Start();
            }
        }
        void SetUp()
        {
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);
            string inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            string[] fileArray = null;
            try
            {
                // Only .csv files are kept, as "*.csv*" also matches extensions that merely begin
                // with csv, such as data.csvx, and the log of an earlier run is left out; the
                // search covers every subfolder.
                fileArray = Array.FindAll(Directory.GetFiles(inputPath, "*.csv*", SearchOption.AllDirectories),
                    file => Path.GetExtension(file).Equals(".csv", StringComparison.OrdinalIgnoreCase) && Path.GetFileName(file) != "Convert CSV To Excel.csv");
                Convert(inputPath, fileArray);
            }
            catch (Exception ex)
            {
                // Only failures outside Convert's per-file try reach here, such as a missing or
                // unreadable folder or a failed report save, so the controls passed false at the
                // start are restored on this path as well.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }
        void Convert(string inputPath, string[] fileArray)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("File Name");
            dt.Columns.Add("File Path");
            dt.Columns.Add("Result");
            foreach (var file in fileArray)
            {
                DataRow dr = dt.NewRow();
                dr[0] = Path.GetFileName(file);
                dr[1] = file;
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Preparing CSV", Path.GetFileName(file), true);
                try
                {
                    // Each workbook is written beside its source, so two CSVs with the same name in
                    // different subfolders each get their own .xlsx.
                    SwiftToolkit.SwiftBank.ConvertCSVToExcel(file, Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + ".xlsx");
                    // A failing file gets its exception message in Result and the loop moves on to
                    // the next file; an empty folder still produces a report, just with no rows.
                    dr[2] = "Success";
                }
                catch (Exception ex)
                {
                    dr[2] = ex.Message;
                }
                dt.Rows.Add(dr);
            }
            // The report name must match the name SetUp filters out, or a second run would try to
            // convert the report itself.
            SwiftToolkit.SwiftBank.SaveAsCSV(dt, inputPath + "\\Convert CSV To Excel.csv");
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
        }
        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }
    }
}
