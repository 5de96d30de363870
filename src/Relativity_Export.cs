/*
 * Turns a folder of files and CSVs into hyperlinked Excel indexes. Run_Click checks the input path
 * and starts SetUp on a background thread. SetUp disables the controls, lists every file under the
 * folder and the CSVs at its top level, then passes both lists to RelativityPrep. RelativityPrep
 * moves each file whose path contains NATIVE into a Documents subfolder and records its name. It
 * then turns each CSV into a styled table in which cells matching a recorded name link to the
 * moved file. The controls and progress panel are restored at the end of RelativityPrep, or in
 * SetUp's catch block if an exception escapes.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Swift_Toolkit
{
    public class Relativity_Export : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private System.ComponentModel.IContainer components = null;

        public Relativity_Export()
        {
            InitializeComponent();
        }

        private void Run_Click(object sender, EventArgs e)
        {
            bool validCheck = SwiftToolkit.SwiftBank.CheckIfPathIsValid(InputPath);

            // An invalid path shows two messages, the fixed text and then the path as typed, and
            // no work starts.
            if (validCheck == false)
            {
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (validCheck == true)
            {
                // The work runs off the UI thread so the form stays responsive; IsBackground lets
                // the process exit even while the thread is still running.
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SetUp()
        {
            // Controls stay disabled for the whole run and are re-enabled on both exit paths, the
            // catch below and the end of RelativityPrep, so any new exit path must re-enable them
            // too.
            SwiftToolkit.SwiftBank.UIChange(InputPath, false);
            SwiftToolkit.SwiftBank.UIChange(Run, false);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, false);

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = SwiftToolkit.SwiftBank.GetStringFromTextBox(InputPath);
            string[] fileArray = null;
            string[] csvArray = null;
            try
            {
                // Both lists are taken before RelativityPrep creates Documents and moves files, so
                // the move loop works from this snapshot rather than the changing folder. The file
                // list is recursive, but only top-level CSVs become indexes.
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);
                csvArray = Directory.GetFiles(inputPath, "*.csv", SearchOption.TopDirectoryOnly);

                RelativityPrep(inputPath, csvArray, fileArray);
            }
            catch (Exception ex)
            {
                // Failures from listing the folder or from anywhere in RelativityPrep end up here;
                // files already moved stay in Documents, and workbooks already saved are kept.
                SwiftToolkit.SwiftBank.CustomErrorMessage("Error", ex.Message);

                SwiftToolkit.SwiftBank.UIChange(InputPath, true);
                SwiftToolkit.SwiftBank.UIChange(Run, true);
                SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);

                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void RelativityPrep(string inputPath, string[] csvArray, string[] fileArray)
        {
            // Maps each moved file's name without extension (column 0) to its original full path
            // (column 1); the CSV pass searches for column 0 and uses only the extension from
            // column 1.
            DataTable dt = new DataTable();

            dt.Columns.Add("File Nmae");
            dt.Columns.Add("File Path");

            // CreateDirectory does nothing if the folder already exists, so a rerun does not fail
            // at this step.
            Directory.CreateDirectory(inputPath + "\\Documents");

            foreach (string file in fileArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Organising Documents", "", true);

                // Contains is case-sensitive and checks the whole path, so a NATIVE folder
                // anywhere in the path selects every file beneath it, while lowercase native does
                // not match.
                if (file.Contains("NATIVE"))
                {
                    // Files land flat in Documents, so two files with the same name from different
                    // subfolders share a target; File.Move throws when the target exists, which
                    // ends the run through SetUp's catch.
                    File.Move(file, inputPath + "\\Documents\\" + Path.GetFileName(file));

                    string fileNameNoEx = Path.GetFileNameWithoutExtension(file);

                    DataRow dr = dt.NewRow();

                    dr[0] = fileNameNoEx;
                    dr[1] = file;

                    dt.Rows.Add(dr);
                }
            }

            foreach (string csvFile in csvArray)
            {
                SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Preparing CSV", Path.GetFileName(csvFile), true);

                // A new engine is made for each CSV, and the using block disposes of it once that
                // workbook is saved.
                using (Syncfusion.XlsIO.ExcelEngine excelEngine = new Syncfusion.XlsIO.ExcelEngine())
                {
                    Syncfusion.XlsIO.IApplication application = excelEngine.Excel;
                    application.DefaultVersion = Syncfusion.XlsIO.ExcelVersion.Xlsx;

                    Syncfusion.XlsIO.IWorkbook workbook;
                    // ForceOpen loads the CSV into a workbook, and only its first sheet is used.
                    workbook = application.Workbooks.Open(csvFile, Syncfusion.XlsIO.ExcelOpenType.ForceOpen);
                    Syncfusion.XlsIO.IWorksheet worksheet = workbook.Worksheets[0];

                    // Wraps the whole used range, header row included, in a table named Table.
                    Syncfusion.XlsIO.IListObject table = worksheet.ListObjects.Create("Table", worksheet[worksheet.UsedRange.Address]);
                    Syncfusion.XlsIO.IStyle normal = workbook.Styles.Add("NewStyle");
                    normal.Font.Color = Syncfusion.XlsIO.ExcelKnownColors.Black;
                    normal.Font.FontName = "Arial";
                    normal.Font.Size = 10;

                    worksheet.UsedRange.CellStyle = normal;
                    worksheet.UsedRange.AutofitColumns();
                    worksheet.UsedRange.AutofitRows();
                    worksheet.UsedRange.WrapText = true;
                    Syncfusion.XlsIO.IStyle headerStyle = workbook.Styles.Add("Header");
                    headerStyle.Font.Color = Syncfusion.XlsIO.ExcelKnownColors.White;
                    headerStyle.Font.FontName = "Arial";
                    headerStyle.Font.Size = 10;
                    headerStyle.Color = System.Drawing.Color.Black;
                    headerStyle.Font.Bold = true;

                    // Turns the used column count into an Excel column letter for the header
                    // range. For example, 28 columns gives modulo 1 ('B') and then dividend
                    // (28-1)/26 = 1. That gives modulo 0 ('A'), so the letters are AB and the
                    // range is A1:AB1. Because the range starts at A1, the header assumes the data
                    // begins in column A.
                    int dividend = worksheet.UsedRange.Columns.Length;
                    string columnName = "";

                    while (dividend > 0)
                    {
                        int modulo = (dividend - 1) % 26;
                        columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                        dividend = (dividend - modulo) / 26;
                    }

                    Console.WriteLine("A1:" + columnName + "1");

                    worksheet.Range["A1:" + columnName + "1"].CellStyle = headerStyle;

                    // Each recorded name is searched case-sensitively. Every cell found gets a
                    // file link to Documents/<name><extension>, with the name as its text. The
                    // link is relative, so it points into the Documents folder next to the
                    // workbook saved below.
                    for (int z = 0; z < dt.Rows.Count; z++)
                    {
                        Console.WriteLine(dt.Rows[z][0].ToString());

                        Syncfusion.XlsIO.IRange[] found = worksheet.FindAll(dt.Rows[z][0].ToString(), Syncfusion.XlsIO.ExcelFindType.Text, Syncfusion.XlsIO.ExcelFindOptions.MatchCase);

                        // Errors while adding a link are ignored, so the remaining names are still
                        // processed.
                        try
                        {
                            if (found != null)
                            {
                                foreach (Syncfusion.XlsIO.IRange range in found)
                                {
                                    worksheet.HyperLinks.Add(range, Syncfusion.XlsIO.ExcelHyperLinkType.File, "Documents/" + dt.Rows[z][0].ToString() + Path.GetExtension(dt.Rows[z][1].ToString()), dt.Rows[z][0].ToString());
                                }
                            }
                        }
                        catch { }
                    }

                    worksheet.UsedRange.CellStyle = normal;

                    // The file name holds the current date and the CSV's name.
                    workbook.SaveAs(inputPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Path.GetFileNameWithoutExtension(csvFile) + "_Hyperlinked Index" + ".xlsx", Syncfusion.XlsIO.ExcelSaveType.SaveAsXLS);
                }
            }

            // Reached only after every CSV has been saved; this is the success-path counterpart of
            // the restore in SetUp's catch block.
            SwiftToolkit.SwiftBank.UIChange(InputPath, true);
            SwiftToolkit.SwiftBank.UIChange(Run, true);
            SwiftToolkit.SwiftBank.UIChange(InputDirectory, true);

            SwiftToolkit.SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            // Whatever ends up in InputPath, typed or picked, is validated again when Run is
            // clicked.
            SwiftToolkit.SwiftBank.OpenFolderBrowser(InputPath);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(135, 91);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(364, 66);
            this.progressPanel1.TabIndex = 74;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(505, 91);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 73;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(617, 39);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 72;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(57, 43);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 71;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(135, 40);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 70;
            // 
            // Relativity_Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 226);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Relativity_Export";
            this.Text = "Relativity Export Formatter";
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
