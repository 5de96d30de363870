/*
 * Reformats every Excel workbook found below a chosen folder, saving each one over its original
 * file, and writes a CSV report. Run checks the path and starts SetUp on a background thread.
 * SetUp collects the workbook paths and passes them to Start, which opens each workbook with
 * Syncfusion XlsIO. For each sheet, Start makes the used range a table in black Arial 10 with
 * fitted rows and columns and wrapped text, and it records one report row per file. The three
 * input controls are restored at the end of Start or in SetUp's catch.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Syncfusion.XlsIO;
using System.Threading;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public partial class Format_Excels : DevExpress.XtraEditors.XtraForm
    {
        public Format_Excels()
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

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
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
                // The "*.xl*" pattern matches any extension beginning with .xl, for example .xls,
                // .xlsx and .xlsm, in every subfolder; the "~$" owner files that Excel keeps beside
                // open workbooks are left out.
                fileArray = Array.FindAll(Directory.GetFiles(path, "*.xl*", SearchOption.AllDirectories), file => !Path.GetFileName(file).StartsWith("~$"));
                Start(path, fileArray);
            }
            catch (Exception ex)
            {
                // Reached when listing fails or when Start throws outside its per-file catch;
                // Start's restore steps are then skipped, so the controls are restored here.
                SwiftBank.CustomErrorMessage("Error", ex.Message);

                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);

                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }  
        }
        private void Start(string inputPath, string[] fileArray)
        {
            DataTable Index = new DataTable();

            Index.Columns.Add("File Name");
            Index.Columns.Add("File Path");
            Index.Columns.Add("Result");

            foreach (var filePath in fileArray)  //Get Excel files From Folders
            {
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Searching Files", Path.GetFileName(filePath), true);

                // A failure anywhere in one workbook becomes a report row, and the loop moves on
                // to the next file.
                try
                {
                    // The row is filled up front but added only after the save succeeds; the catch
                    // builds a fresh row because this one is out of scope there.
                    DataRow dr = Index.NewRow();
                    dr["File Path"] = filePath;
                    dr["File Name"] = Path.GetFileName(filePath);

                    // A new engine is made for each file and disposed by the using block, so sheet
                    // numbering and style names start over for each workbook.
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        IApplication application = excelEngine.Excel;
                        // This sets the default for workbooks the engine creates; opening with
                        // Automatic lets the file's own format be detected.
                        application.DefaultVersion = ExcelVersion.Xlsx;

                        //Load target document
                        IWorkbook workbook = application.Workbooks.Open(filePath, ExcelOpenType.Automatic);

                        // Table and style names must be unique within a workbook, so those made for
                        // each sheet carry its number.
                        int sheetNumber = 0;
                        foreach (IWorksheet worksheet in workbook.Worksheets)
                        {
                            // For a workbook with two sheets, the names made are Table1, NewStyle1
                            // and Header1, then Table2, NewStyle2 and Header2.
                            sheetNumber++;
                            // Each sheet's whole used range, including its first row, becomes a
                            // table named "Table" followed by the sheet's number.
                            IListObject table = worksheet.ListObjects.Create("Table" + sheetNumber, worksheet[worksheet.UsedRange.Address]);

                            IStyle NewStyle = workbook.Styles.Add("NewStyle" + sheetNumber);
                            NewStyle.Font.Color = ExcelKnownColors.Black;
                            NewStyle.Font.FontName = "Arial";
                            NewStyle.Font.Size = 10;

                            // The style covers the whole used range, header row included, before
                            // the columns and rows are fitted and wrapping is turned on.
                            worksheet.UsedRange.CellStyle = NewStyle;
                            worksheet.UsedRange.AutofitColumns();
                            worksheet.UsedRange.AutofitRows();
                            worksheet.UsedRange.WrapText = true;
                            
                            IStyle BlackHeader = workbook.Styles.Add("Header" + sheetNumber);
                            BlackHeader.Font.Color = ExcelKnownColors.White;
                            BlackHeader.Color = System.Drawing.Color.Black;
                            BlackHeader.Font.Bold = true;
                            
                        }

                        //Saving the workbook to disk in XLSX format
                        workbook.SaveAs(filePath, ExcelSaveType.SaveAsXLS);
                    }

                    // Success is recorded only once SaveAs returns, so a failed save gives a row
                    // with the exception message instead.
                    dr["Result"] = "Success";
                    Index.Rows.Add(dr);
                }
                catch (Exception ex)
                {
                    DataRow dr = Index.NewRow();
                    dr["File Path"] = filePath;
                    dr["File Name"] = Path.GetFileName(filePath);
                    dr["Result"] = ex.Message;

                    Index.Rows.Add(dr);
                }
            }

            // The report is written into the input folder. With no catch here, a save failure goes
            // to SetUp's catch, which shows the message and restores the controls.
            SwiftBank.SaveAsCSV(Index, inputPath + @"\Format Excels.csv");

            // No failure count is shown; failures appear only as messages in the report's Result
            // column.
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);

            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
        }
    }
}
