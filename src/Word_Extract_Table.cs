/*
 * Walks a chosen folder and all its subfolders for Word documents, copies each table of a document
 * into its own worksheet of a new workbook saved beside that document, and logs one result row per
 * file to a CSV in the input folder. Run_Click checks the path and starts SetUp on a background
 * thread. SetUp disables the controls, lists the files and hands them to ExtractTables, which
 * handles the files one at a time and re-enables the controls when it ends normally. If listing
 * the files throws, SetUp's catch shows the message and restores the controls itself.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using SwiftToolkit;
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Threading;

namespace Swift_Toolkit
{
    public class Word_Extract_Table : DevExpress.XtraEditors.XtraForm
    {
        public Word_Extract_Table()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the InputPath box to the shared folder browser helper, which the run later reads
        /// its path from.
        /// </summary>
        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        /// <summary>
        /// The work runs on a background thread so the window stays responsive; the thread disables
        /// the controls, but Run is disabled here already, so a second click before the thread
        /// starts cannot launch a second run.
        /// </summary>
        private void Run_Click(System.Object sender, System.EventArgs e)
        {
            bool inputPathValid = SwiftBank.CheckIfPathIsValid(InputPath);

            if (inputPathValid == false)
            {
                // Two messages are shown in turn: first the general error, then the path as typed,
                // so the user can see what was rejected.
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
                return;
            }
            if (inputPathValid == true)
            {
                SwiftBank.UIChange(Run, false);
                // IsBackground lets the process exit when the window closes, even while a run is
                // still going.
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        void SetUp()
        {
            // Every input is disabled before the path is read, and the spinner shows while the
            // file list is built.
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);
            string[] fileArray = null;
            try
            {
                // The "*.doc*" pattern matches .doc and .docx, and also any other extension
                // starting with .doc; subfolders are included. The "~$" owner files that Word keeps
                // beside open documents are left out.
                fileArray = Array.FindAll(Directory.GetFiles(inputPath, "*.doc*", SearchOption.AllDirectories), file => !Path.GetFileName(file).StartsWith("~$"));
                // On its normal path ExtractTables re-enables the controls itself. The catch below
                // restores them only when listing the files throws, or when ExtractTables throws
                // outside its per-file try.
                ExtractTables(inputPath, fileArray);
            }
            catch (Exception ex)
            {
                SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }

        }

        /// <summary>
        /// Builds a three-column log with exactly one row per file, whether that file succeeded or
        /// failed.
        /// </summary>
        void ExtractTables(string inputPath, string[] fileArray)
        {
            DataTable CSVTable = new DataTable();
            CSVTable.Columns.Add("File Name");
            CSVTable.Columns.Add("File Path");
            CSVTable.Columns.Add("Result");

            int errorCount = 0;

            foreach (string file in fileArray)
            {
                // The spinner shows the name of the file being handled.
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Extracting Tables", Path.GetFileName(file), true);
                DataRow row = CSVTable.NewRow();
                row[0] = Path.GetFileName(file);
                row[1] = file;

                try
                {   
                    Syncfusion.DocIO.DLS.WordDocument doc = new Syncfusion.DocIO.DLS.WordDocument(file);

                    //Initialize Excel Engine to hold table data; it and its workbook are disposed
                    //when this file is done, even when the save throws
                    using Syncfusion.XlsIO.ExcelEngine engine = new Syncfusion.XlsIO.ExcelEngine();
                    Syncfusion.XlsIO.IApplication xlsApp = engine.Excel;

                    // A newly created workbook may already hold some sheets, and the line below
                    // reuses them before appending more.
                    Syncfusion.XlsIO.IWorkbook workbook = xlsApp.Workbooks.Create();

                    int count = 0; //Indicates table number, starts with zero per sync documentation
                    foreach (Syncfusion.DocIO.DLS.WSection section in doc.Sections)
                    {
                        foreach (Syncfusion.DocIO.DLS.WTable table in section.Tables)
                        {
                            Console.WriteLine(table.ToString());

                            // Tables map to sheets by index. With three starting sheets and five
                            // tables, tables 0 to 2 reuse sheets 0 to 2 and tables 3 and 4 get two
                            // new sheets. The count runs on across sections, so later sections
                            // never overwrite earlier sheets.
                            Syncfusion.XlsIO.IWorksheet xlsWorksheet = count < workbook.Worksheets.Count ? workbook.Worksheets[count] : workbook.Worksheets.Create();

                            // XlsIO's Range[row, col] is 1-based, so the first cell of each table
                            // lands in A1.
                            int rowNum = 1; //Indicates row number, Excel does not care about count
                            foreach (Syncfusion.DocIO.DLS.WTableRow dataRow in table.Rows)
                            {
                                int colNum = 1; //Indicates col number, Excel does not care about count
                                foreach (Syncfusion.DocIO.DLS.WTableCell cell in dataRow.Cells)
                                {
                                    // Starts as null, so a cell with no paragraphs writes null.
                                    // Paragraphs are joined with no separator: "a" then "b"
                                    // becomes "ab".
                                    string cellText = null;

                                    foreach (Syncfusion.DocIO.DLS.WParagraph paragraph in cell.Paragraphs)
                                    {
                                        cellText += paragraph.Text;
                                    }

                                    // Cells are placed by their position in the row, so a row with
                                    // fewer cells leaves its trailing columns blank.
                                    xlsWorksheet.Range[rowNum, colNum].Value = cellText;
                                    colNum++; //Next column on loop
                                }
                                rowNum++; //Next row on loop
                            }
                            count++; //Next Table (Work Sheet)
                        }
                    }
                    // The document is closed before the workbook is saved.
                    doc.Close();
                    //Save table as Excel file.
                    workbook.SaveAs(Path.GetDirectoryName(file) + @"\" + Path.GetFileNameWithoutExtension(file) + "_TABLES.xlsx", Syncfusion.XlsIO.ExcelSaveType.SaveAsXLS);
                    // The count here is the total number of tables across all sections, e.g. "2
                    // Table(s) Extracted". A document with no tables still gets a workbook saved
                    // and reports 0.
                    row[2] = count.ToString() + " Table(s) Extracted";
                }
                catch (Exception ex)
                {
                    // The exception's message becomes the Result, and the loop moves on to the
                    // next file.
                    errorCount = errorCount + 1;
                    row[2] = ex.Message;
                }

                // Runs after both the success path and the catch, so every file gets exactly one
                // row.
                CSVTable.Rows.Add(row);
            }
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Finishing", "", true);
            // One summary message is shown for all failures, rather than one per file.
            if (errorCount > 0)
            {
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + errorCount.ToString() + " error(s). Please refer to CSV file.");
            }

            try
            {
                // The log is written as "Word Extract Tables.csv" in the top input folder and then
                // opened. A failure in either step shows the same permissions message.
                SwiftBank.SaveAsCSV(CSVTable, inputPath + @"\Word Extract Tables.csv");
                SwiftBank.OpenCSV(inputPath + @"\Word Extract Tables.csv");
            }
            catch
            {
                SwiftBank.CustomErrorMessage("Error", "Issue saving CSV, please check file permissions.");
            }

            // Hides the spinner and restores the inputs that SetUp disabled.
            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);

        }

        /// <summary>
        /// components is disposed only when disposing is true and it has been set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the path box, the browse button, Run, and a progress panel that starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(614, 43);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 50;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(54, 47);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 49;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(132, 44);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 48;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(132, 94);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(4, 13, 225);
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(362, 66);
            this.progressPanel1.TabIndex = 54;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(502, 94);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 55;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // Word_Extract_Table
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 221);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Word_Extract_Table";
            this.Text = "Word Extract Table";
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
        private System.ComponentModel.IContainer components = null;
    }
}
