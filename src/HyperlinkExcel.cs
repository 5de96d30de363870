/*
 * Links cells in Excel workbooks to matching document files. Run_Click checks the input path and
 * starts a background thread. SetUp locks the controls, lists every file under the documents
 * folder and each top-level workbook in the input folder, then calls Start. Start builds a table
 * of document names, searches each workbook's first worksheet for those names, and copies each
 * matched document into a Documents subfolder. It then adds a relative hyperlink on each matching
 * cell, saves the workbook and writes a CSV log. The controls are unlocked either at the end of
 * Start or in SetUp's catch.
 */
using Syncfusion.XlsIO;
using System;
using System.Data;
using System.IO;
using System.Threading;

namespace Swift_Toolkit
{
    public partial class HyperlinkExcel : DevExpress.XtraEditors.XtraForm
    {
        public HyperlinkExcel()
        {
            InitializeComponent();
        }
        // RUN
        private void Run_Click(object sender, EventArgs e)
        {

            // Only the input path is checked here; a bad documents path shows up as an exception
            // in SetUp's catch.
            var IsValid = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);
            if (!IsValid)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            if(IsValid)
            {
                // The work runs off the UI thread so the form stays responsive, and IsBackground
                // keeps this thread from holding the process open after the form's application
                // exits.
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }
        private void SetUp() 
        {
            // The path boxes and buttons stay disabled until the run ends or fails, so a second
            // Run cannot start meanwhile.
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);
            SwiftToolkit.SwiftBank.UIChange(DocumentsPath, false);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, false);

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            string documentsPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(DocumentsPath); 

            string[] DocumentsArray = null;
            string[] ExcelArray = null;

            try
            {
                DocumentsArray = Directory.GetFiles(documentsPath, "*.*", SearchOption.AllDirectories);
                // Only workbooks at the top level of the input folder are processed, leaving out
                // the "~$" owner files that Excel keeps beside open workbooks. Documents, by
                // contrast, are gathered from every subfolder.
                ExcelArray = Array.FindAll(Directory.GetFiles(inputPath, "*.xl*", SearchOption.TopDirectoryOnly), file => !Path.GetFileName(file).StartsWith("~$"));
                // Start runs on this same thread. Any exception it does not catch itself, such as
                // a workbook that fails to open or save, lands in the catch below. Workbooks
                // already saved before that point keep their links.
                Start(inputPath, documentsPath, DocumentsArray, ExcelArray);
            }

            catch (Exception ex)
            {
                // Restores the same controls and hides the spinner, just as the end of Start does.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
                SwiftToolkit.SwiftBank.UIChange(DocumentsPath, true);
                SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }
        private void Start(string inputPath, string documentsPath, string[] documentsArray, string[] excelArray)
        {
            // Rows are keyed by file name without extension, so "Invoice.pdf" and "Invoice.docx"
            // in different subfolders both give a row named "Invoice". Both rows then search for
            // the same text and link the same cells.
            DataTable GeneratedDT = new DataTable();
            GeneratedDT.Columns.Add("File Name"); // 0
            GeneratedDT.Columns.Add("File Path"); // 1

            #region

            foreach (string file in documentsArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Reading File Names", Path.GetFileName(file), true);
                var row = GeneratedDT.NewRow();
                row[0] = Path.GetFileNameWithoutExtension(file);
                row[1] = file;
                GeneratedDT.Rows.Add(row);
            }

            // Read Excels
            SwiftToolkit.SwiftBank.ProgressSpinnerManager
                (progressPanel1, "Reading Excels", "", true);
            DataTable ExcelDTLogs = new DataTable();
            ExcelDTLogs.Columns.Add("File"); // 0
            ExcelDTLogs.Columns.Add("Hyperlink"); // 1

            foreach (string excelFile in excelArray)
            {
                // A fresh engine is made for each workbook and disposed after that workbook is
                // saved.
                using (ExcelEngine excelEngine = new ExcelEngine())
                {
                    IApplication application = excelEngine.Excel;
                    IWorkbook workbook = application.Workbooks.Open(excelFile);
                    // Only the first worksheet of each workbook is searched.
                    IWorksheet worksheet = workbook.Worksheets[0];

                    // Every document name is searched in every workbook, so the work grows with
                    // names times workbooks.
                    for (int i = 0; i < GeneratedDT.Rows.Count; i++)
                    {
                        Console.WriteLine(GeneratedDT.Rows[i][0].ToString());
                        // The match is case-sensitive: the name "Invoice" does not find a cell
                        // reading "invoice".
                        IRange[] range = worksheet.FindAll(GeneratedDT.Rows[i][0].ToString(), ExcelFindType.Text, ExcelFindOptions.MatchCase);

                        try
                        {

                            if (range != null)
                            {
                                foreach (var rangeMatch in range)
                                {
                                    // The document is copied before the cell is linked, so a failed
                                    // copy leaves no link to a missing file.
                                    Directory.CreateDirectory(inputPath + "\\Documents\\");
                                    // For name "Invoice" with path "D:\docs\a\Invoice.pdf", the
                                    // target is "<input>\Documents\Invoice.pdf". An existing file
                                    // is never overwritten, so later matches of the same name skip
                                    // the copy.
                                    if (!File.Exists(inputPath + "\\Documents\\" + GeneratedDT.Rows[i][0].ToString() + Path.GetExtension(GeneratedDT.Rows[i][1].ToString())))
                                    {
                                        System.IO.File.Copy(GeneratedDT.Rows[i][1].ToString(), inputPath + "\\Documents\\" + GeneratedDT.Rows[i][0].ToString() + Path.GetExtension(GeneratedDT.Rows[i][1].ToString()));
                                    }
                                    // The address is relative, "Documents/Invoice.pdf", so the
                                    // link points beside the workbook, which sits at the top of
                                    // the input folder.
                                    worksheet.HyperLinks.Add(rangeMatch, ExcelHyperLinkType.File,
                                        "Documents/" + GeneratedDT.Rows[i][0].ToString() + Path.GetExtension(GeneratedDT.Rows[i][1].ToString()), GeneratedDT.Rows[i][0].ToString());
                                    var row = ExcelDTLogs.NewRow();
                                    row[0] = excelFile;
                                    // Logs the matched cell's address followed by the link path.
                                    row[1] = rangeMatch.Address + " - " + "Documents/" + GeneratedDT.Rows[i][0].ToString() + Path.GetExtension(GeneratedDT.Rows[i][1].ToString());
                                    ExcelDTLogs.Rows.Add(row);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure for one name is logged against the workbook, and the loop
                            // goes on with the next name. The workbook is still saved with the
                            // links added so far.
                            var row = ExcelDTLogs.NewRow();
                            row[0] = excelFile;
                            row[1] = ex.Message;
                            ExcelDTLogs.Rows.Add(row);
                        }
                    }
                    // Writes the links back into the original workbook file.
                    workbook.Save();
                }
            }
            // The log is written into the input folder even when it has no rows.
            SwiftToolkit.SwiftBank.SaveAsCSV(ExcelDTLogs, inputPath + "\\Swift Hyperlink.csv");
            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);

            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);
            SwiftToolkit.SwiftBank.UIChange(DocumentsPath, true);
            SwiftToolkit.SwiftBank.UIChange(OutputDirectory, true);
            #endregion
        }
        // INPUT DIRECTORY
        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }

        // DOCUMENTS DIRECTORY
        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            // This button fills the documents path, the folder the documents are read from.
            SwiftToolkit.SwiftBank.OpenFolderBrowser(DocumentsPath);
        }
    }
}
