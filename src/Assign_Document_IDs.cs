/*
 * Copies every file found under an input folder tree into one output folder, renaming each copy to
 * a generated document ID built from a prefix, a delimiter and box, folder and page counters.
 * Run_Click checks both paths and starts SetUp on a background thread. SetUp disables the
 * controls, reads their text once, lists the files and hands everything to AssignIDs. AssignIDs
 * advances the counters file by file, copies each file, records one row per file and writes those
 * rows as a CSV in the output folder before re-enabling the controls. simpleButton1_Click previews
 * the first and last IDs of the configured ranges from the same fields.
 */
namespace Swift_Toolkit
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using SwiftToolkit;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// All settings live in the controls; the counters are locals of AssignIDs, so each run starts
    /// again from the start values shown in the boxes.
    /// </summary>
    public class Assign_Document_IDs : XtraForm
    {
        private SimpleButton OutputDirectory;
        private SimpleButton InputDirectory;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private TextEdit OutputPath;
        private TextEdit InputPath;
        private LabelControl labelControl3;
        /// <summary>
        /// AssignIDs compares the selected item's text with four exact strings, and the preview
        /// tests indexes 0 to 3, so item wording and order must stay in step with both.
        /// </summary>
        private ComboBoxEdit AssignIDFormat;
        private PanelControl panelControl1;
        private LabelControl labelControl14;
        private LabelControl labelControl13;
        private LabelControl labelControl12;
        private LabelControl labelControl11;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        /// <summary>
        /// Box1, Folder1 and Page1 hold start values, and each counter resets to its start value
        /// when it rolls over.
        /// </summary>
        private TextEdit Box1;
        private TextEdit Delimit;
        private TextEdit Prefix;
        private TextEdit Preview;
        private SimpleButton simpleButton1;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private SimpleButton Run;
        /// <summary>
        /// Page2, Folder2 and Box2 hold end values, and the text length of each end value sets the
        /// zero-padding width for that part of every ID.
        /// </summary>
        private TextEdit Page2;
        private TextEdit Folder2;
        private TextEdit Page1;
        private TextEdit Folder1;
        private TextEdit Box2;
        private IContainer components = null;

        public Assign_Document_IDs()
        {
            this.InitializeComponent();
        }

        private void Run_Click(object sender, EventArgs e)
        {
            bool InputPathValid = SwiftBank.CheckIfPathIsValid(InputPath);

            if (!InputPathValid)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (!SwiftBank.CheckIfPathIsValid(OutputPath))
            {
                SwiftBank.CustomErrorMessage("Error", "Output path not found.");
                SwiftBank.CustomErrorMessage("Error", OutputPath.Text);
            }
            else if (InputPathValid == true)
            {
                // The copy work runs off the UI thread so the form keeps responding. Because it is
                // a background thread, it does not keep the process alive after the form closes.
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void OutputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(OutputPath);
        }

        /// <summary>
        /// Each field used here must hold numeric text, because Convert.ToInt64 throws on anything
        /// else. With the defaults the preview reads ABC.5000.0001.0001 - ABC.9999.9999.9999.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (AssignIDFormat.SelectedIndex == 0 || AssignIDFormat.SelectedIndex == 1)
            {
                string prefix = Prefix.Text;
                string delimit = Delimit.Text;
                long box1val = Convert.ToInt64(Box1.Text);
                long box2val = Convert.ToInt64(Box2.Text);
                // Padding never truncates: with an end value of "99", a start value of 123 still
                // prints as 123 under format D2.
                int box2lenval = Box2.Text.Length;

                long folder1val = Convert.ToInt64(Folder1.Text);
                long folder2val = Convert.ToInt64(Folder2.Text);
                int folder2lenval = Folder2.Text.Length;

                long page1val = Convert.ToInt64(Page1.Text);
                long page2val = Convert.ToInt64(Page2.Text);
                int page2lenval = Page2.Text.Length;

                string fp1 = prefix + delimit + box1val.ToString("D" + box2lenval.ToString()) + delimit + folder1val.ToString("D" + folder2lenval.ToString()) + delimit + page1val.ToString("D" + page2lenval.ToString());
                string fp2 = prefix + delimit + box2val.ToString("D" + box2lenval.ToString()) + delimit + folder2val.ToString("D" + folder2lenval.ToString()) + delimit + page2val.ToString("D" + page2lenval.ToString());

                // This shows the first ID and the end-of-range ID, not the IDs a run will give to
                // actual files.
                Preview.Text = fp1 + " - " + fp2;
            }

            // The two numbering profiles use only the page fields, so box and folder values are
            // ignored here.
            if (AssignIDFormat.SelectedIndex == 2 || AssignIDFormat.SelectedIndex == 3)
            {
                string prefix = Prefix.Text;
                string delimit = Delimit.Text;
                long page1val = Convert.ToInt64(Page1.Text);
                long page2val = Convert.ToInt64(Page2.Text);
                int page2lenval = Page2.Text.Length;

                string fp1 = prefix + delimit + page1val.ToString("D" + page2lenval.ToString());
                string fp2 = prefix + delimit + page2val.ToString("D" + page2lenval.ToString());

                Preview.Text = fp1 + " - " + fp2;

            }
        }

        /// <summary>
        /// Runs on the worker thread. The profile combo is not among the disabled controls, and its
        /// value is read only once below.
        /// </summary>
        private void SetUp()
        {
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.UIChange(OutputPath, false);
            SwiftBank.UIChange(OutputDirectory, false);
            SwiftBank.UIChange(Prefix, false);
            SwiftBank.UIChange(Delimit, false);
            SwiftBank.UIChange(Box1, false);
            SwiftBank.UIChange(Box2, false);
            SwiftBank.UIChange(Folder1, false);
            SwiftBank.UIChange(Folder2, false);
            SwiftBank.UIChange(Page1, false);
            SwiftBank.UIChange(Page2, false);
            SwiftBank.UIChange(simpleButton1, false);
            SwiftBank.UIChange(Preview, false);
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            // These strings are a snapshot taken before any work starts, and AssignIDs uses only
            // these values, never the controls.
            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);
            string outputPath = SwiftBank.GetStringFromTextBox(OutputPath);
            string format = SwiftBank.GetStringFromComboBox(AssignIDFormat);
            string prefix = SwiftBank.GetStringFromTextBox(Prefix);
            string delimit = SwiftBank.GetStringFromTextBox(Delimit);
            string box1 = SwiftBank.GetStringFromTextBox(Box1);
            string box2 = SwiftBank.GetStringFromTextBox(Box2);
            string folder1 = SwiftBank.GetStringFromTextBox(Folder1);
            string folder2 = SwiftBank.GetStringFromTextBox(Folder2);
            string page1 = SwiftBank.GetStringFromTextBox(Page1);
            string page2 = SwiftBank.GetStringFromTextBox(Page2);


            string[] fileArray = null;

            try
            {
                // AllDirectories includes files in every subfolder, but all copies land directly
                // in the output folder. The order GetFiles returns decides which file gets which
                // ID.
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);
                AssignIDs(inputPath, outputPath, fileArray, format, prefix, delimit, box1, box2, folder1,folder2,page1,page2);

            }
            catch (Exception ex)
            {
                // Reached when listing fails, or when AssignIDs throws outside its per-file
                // handlers, for example while converting a start value. After a normal run,
                // AssignIDs re-enables the controls itself.
                SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.UIChange(OutputPath, true);
                SwiftBank.UIChange(OutputDirectory, true);
                SwiftBank.UIChange(Prefix, true);
                SwiftBank.UIChange(Delimit, true);
                SwiftBank.UIChange(Box1, true);
                SwiftBank.UIChange(Box2, true);
                SwiftBank.UIChange(Folder1, true);
                SwiftBank.UIChange(Folder2, true);
                SwiftBank.UIChange(Page1, true);
                SwiftBank.UIChange(Page2, true);
                SwiftBank.UIChange(simpleButton1, true);
                SwiftBank.UIChange(Preview, true);
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);

            }
        }

        /// <summary>
        /// Walks the files in order, and each file passes through at most one profile block chosen
        /// by the format string. The counters change only there, so each ID depends on every file
        /// copied before it.
        /// </summary>
        private void AssignIDs(string inputPath, string outputPath, string[] fileArray, string format, string prefix, string delimit, string box1, string box2,string folder1,string folder2, string page1,string page2)
        {
            // Row columns by index: 0 name, 1 source path, 2 ID, 3 output name, 4 output path, 5
            // error text.
            System.Data.DataTable OutputCSV = new System.Data.DataTable();
            OutputCSV.Columns.Add("File Name");
            OutputCSV.Columns.Add("Original Path");
            OutputCSV.Columns.Add("Document ID");
            OutputCSV.Columns.Add("Output Name");
            OutputCSV.Columns.Add("Output Path");
            OutputCSV.Columns.Add("Errors");

            // Counts caught exceptions rather than files.
            int errorCount = 0;

            long box1val = Convert.ToInt64(box1);
            long box2val = Convert.ToInt64(box2);
            // Widths come from the end-value strings, matching the preview's padding.
            int box2lenval = box2.Length;

            long folder1val = Convert.ToInt64(folder1);
            long folder2val = Convert.ToInt64(folder2);
            int folder2lenval = folder2.Length;

            long page1val = Convert.ToInt64(page1);
            long page2val = Convert.ToInt64(page2);
            int page2lenval = page2.Length;


            // These three counters carry state from one file to the next for the whole run.
            long page1valCycle = page1val;
            long folder1valCycle = folder1val;
            long box1valCycle = box1val;

            // If the format matches none of the four strings, no block runs and the row is never
            // added to the table.
            foreach (string file in fileArray)
            {
                string fileName = Path.GetFileName(file);
                string fileExtension = Path.GetExtension(file);

                DataRow row = OutputCSV.NewRow();
                row[0] = fileName;
                row[1] = file;

                // Each file uses one page number. Trace with page 1–3, folder 1–2 and box 5000:
                // the IDs use pages 1, 2 and 3, then page resets and folder goes to 2. Because
                // folder equals folder2 it resets at once and the box becomes 5001, so page2
                // appears in IDs but folder2 never does.
                if (format == "Prefix, Box, Folder, Page - Increment by Document")
                {
                    try
                    {
                        // The ID is built before the counters move, so this file gets the current
                        // values.
                        string fullprefix = prefix + delimit + box1valCycle.ToString("D" + box2lenval.ToString()) + delimit + folder1valCycle.ToString("D" + folder2lenval.ToString()) + delimit + page1valCycle.ToString("D" + page2lenval.ToString());
                        SwiftBank.ProgressSpinnerManager(progressPanel1, "Assigning Document ID", fileName, true);

                        // The page counter checks its end before incrementing, so page2 itself is
                        // used once per folder.
                        if (page1valCycle == page2val)
                        {
                            page1valCycle = page1val;
                            folder1valCycle++;
                        }
                        else
                        {
                            page1valCycle++;
                        }

                        if (folder1valCycle == folder2val)
                        {
                            folder1valCycle = folder1val;
                            box1valCycle++;
                        }

                        // This only shows a message; the loop goes on and the box keeps counting
                        // past box2. The message fires once, on the file that moves the box onto
                        // box2 (folder and page are back at their starts then), and later IDs use
                        // box values at or above box2.
                        if (box1valCycle == box2val && folder1valCycle == folder1val && page1valCycle == page1val)
                        {
                            SwiftBank.CustomErrorMessage("Error", "Box value has been exceded!");
                        }

                        // The output folder is joined with a backslash and never created here;
                        // Run_Click has checked that it exists.
                        string outputFileNameFull = outputPath + @"\" + fullprefix + fileExtension;

                        // File.Copy without overwrite throws when the target exists, for example
                        // on a repeated ID or a rerun into the same folder. The counters have
                        // already advanced, so a failed copy still uses up its ID.
                        File.Copy(file, outputFileNameFull);

                        row[2] = fullprefix;
                        row[3] = Path.GetFileName(outputFileNameFull);
                        row[4] = outputFileNameFull;

                        OutputCSV.Rows.Add(row);

                    }
                    catch (Exception ex)
                    {
                        // On failure, columns 2–4 stay empty. The row is added once, either here
                        // or in the try block.
                        row[5] = ex.Message;

                        errorCount++;

                        OutputCSV.Rows.Add(row);
                    }
                }

                // The same rollover scheme as the document profile, except that the page counter
                // advances by the file's page count.
                if (format == "Prefix, Box, Folder, Page - Increment by Page")
                {
                    try
                    {
                        string fullprefix = prefix + delimit + box1valCycle.ToString("D" + box2lenval.ToString()) + delimit + folder1valCycle.ToString("D" + folder2lenval.ToString()) + delimit + page1valCycle.ToString("D" + page2lenval.ToString());
                        SwiftBank.ProgressSpinnerManager(progressPanel1, "Assigning Document ID", fileName, true);

                        // A file that is not a PDF, or a PDF whose count fails, takes one page number.
                        int pageCount = 1;

                        // Only the exact spellings .pdf and .PDF are counted, so a file ending in
                        // .Pdf takes one page.
                        if (Path.GetExtension(file) == ".pdf" || Path.GetExtension(file) == ".PDF")
                        {
                            try
                            {
                                pageCount = SwiftBank.GetPDFPageCount(file);
                            }
                            catch (Exception ex)
                            {
                                // The copy below still runs with pageCount 1. If it also fails,
                                // the outer handler overwrites this message.
                                row[5] = ex.Message;

                                errorCount++;
                            }
                        }

                        // A PDF adds its page count to the page counter; any other file, or a PDF
                        // whose count fails to read, adds one. The counter also resets and the
                        // folder advances as soon as the next value would reach page2, so the last
                        // numbers before page2 are never used. Example: page1=1, page2=10, counter
                        // 8 and a 3-page PDF gives 8+3=11 ≥ 10, so the next ID starts again at page
                        // 1 in the next folder.
                        if (page1valCycle == page2val || (page1valCycle+pageCount) >= page2val)
                        {
                            page1valCycle = page1val;
                            folder1valCycle++;
                        }
                        else
                        {
                            page1valCycle+=pageCount;
                        }

                        // Folder rollover works as in the document profile, with folder2 itself
                        // never used.
                        if(folder1valCycle == folder2val)
                        {
                            folder1valCycle = folder1val;
                            box1valCycle++;
                        }

                        if(box1valCycle == box2val && folder1valCycle == folder1val && page1valCycle == page1val)
                        {
                            SwiftBank.CustomErrorMessage("Error", "Box value has been exceded!");
                        }

                        // Joined with a backslash like the other profiles.
                        string outputFileNameFull = outputPath + @"\" + fullprefix + fileExtension;

                        File.Copy(file, outputFileNameFull);

                        row[2] = fullprefix;
                        row[3] = Path.GetFileName(outputFileNameFull);
                        row[4] = outputFileNameFull;

                        OutputCSV.Rows.Add(row);

                    }
                    catch (Exception ex)
                    {
                        row[5] = ex.Message;
                        OutputCSV.Rows.Add(row);

                        errorCount++;
                    }
                }

                // The ID is prefix, delimiter and the padded page counter only. Box and folder do
                // not take part.
                if (format == "Prefix with Numbering - Increment by Document")
                {
                    try
                    {
                        string fullprefix = prefix + delimit + page1valCycle.ToString("D" + page2lenval.ToString());   
                        SwiftBank.ProgressSpinnerManager(progressPanel1, "Assigning Document ID", fileName, true);

                        // At page2 the counter stops, and the message repeats for every later
                        // file. With page 1–3, files get 1, 2, 3, and the fourth gets 3 again, so
                        // its copy fails as an existing file.
                        if (page1valCycle == page2val)
                        {
                            SwiftBank.CustomErrorMessage("Error", "Page value has been exceded!");
                        }
                        else
                        {
                            page1valCycle++;
                        }

                        string outputFileNameFull = outputPath + @"\" + fullprefix + fileExtension;
                        // The same duplicate-name rule applies here as in the other profiles.
                        File.Copy(file, outputFileNameFull);

                        row[2] = fullprefix;
                        row[3] = Path.GetFileName(outputFileNameFull);
                        row[4] = outputFileNameFull;

                        OutputCSV.Rows.Add(row);

                    }
                    catch (Exception ex)
                    {
                        row[5] = ex.Message;

                        errorCount++;
                        OutputCSV.Rows.Add(row);
                    }
                }

                if (format == "Prefix with Numbering - Increment by Page")
                {
                    try
                    {
                        // Example with page 1–9999: a 12-page PDF at counter 1 gets ID …0001, and
                        // the next file gets …0013.
                        string fullprefix = prefix + delimit + page1valCycle.ToString("D" + page2lenval.ToString());
                        SwiftBank.ProgressSpinnerManager(progressPanel1, "Assigning Document ID", fileName, true);

                        // As in the other page profile, a file that is not a PDF, or a PDF whose
                        // count fails, takes one page number.
                        int pageCount = 1;

                        if(Path.GetExtension(file) == ".pdf" || Path.GetExtension(file) == ".PDF")
                        {
                            try
                            {
                                pageCount = SwiftBank.GetPDFPageCount(file);

                            }
                            catch(Exception ex)
                            {
                                row[5] = ex.Message;

                                errorCount++;
                            }
                        }

                        // On overflow the counter does not move, so later files reuse this ID and
                        // their copies fail as duplicates.
                        if (page1valCycle == page2val || (page1valCycle +pageCount)>=page2val)
                        {
                            SwiftBank.CustomErrorMessage("Error", "Page value has been exceded!");
                        }
                        else
                        {
                            // Reached only when the sum stays below page2, so the counter never
                            // equals or passes it here.
                            page1valCycle += pageCount;
                        }

                        string outputFileNameFull = outputPath + @"\" + fullprefix + fileExtension;
                        // Any copy failure here lands in the handler below.
                        File.Copy(file, outputFileNameFull);

                        row[2] = fullprefix;
                        row[3] = Path.GetFileName(outputFileNameFull);
                        row[4] = outputFileNameFull;

                        OutputCSV.Rows.Add(row);

                    }
                    catch (Exception ex)
                    {
                        row[5] = ex.Message;
                        errorCount++;

                        OutputCSV.Rows.Add(row);
                    }
                }
            }

            // One summary message follows the loop instead of one message per failed file.
            if (errorCount>0)
            {
                SwiftBank.CustomErrorMessage("Error", "Process completed with " + errorCount.ToString() + " error(s). Please refer to CSV file.");
            }

            // The CSV is written whether or not errors occurred, using the same backslash join as
            // the copies.
            SwiftBank.SaveAsCSV(OutputCSV, outputPath+@"\Asign Document IDs.csv");
            // This is the normal path's re-enable, mirroring the list SetUp disabled.
            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
            SwiftBank.UIChange(OutputPath, true);
            SwiftBank.UIChange(OutputDirectory, true);
            SwiftBank.UIChange(Prefix, true);
            SwiftBank.UIChange(Delimit, true);
            SwiftBank.UIChange(Box1, true);
            SwiftBank.UIChange(Box2, true);
            SwiftBank.UIChange(Folder1, true);
            SwiftBank.UIChange(Folder2, true);
            SwiftBank.UIChange(Page1, true);
            SwiftBank.UIChange(Page2, true);
            SwiftBank.UIChange(simpleButton1, true);
            SwiftBank.UIChange(Preview, true);
            // The last argument false hides the spinner that SetUp showed.
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);

        }

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the layout and defaults: prefix ABC, delimiter ".", box 5000–9999, folder and page
        /// 1–9999, and the first profile selected. Typing into the profile combo is disabled, so
        /// only the four listed strings can reach AssignIDs. The range boxes use numeric masks.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Assign_Document_IDs));
            this.OutputDirectory = new SimpleButton();
            this.InputDirectory = new SimpleButton();
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.OutputPath = new TextEdit();
            this.InputPath = new TextEdit();
            this.labelControl3 = new LabelControl();
            this.AssignIDFormat = new ComboBoxEdit();
            this.panelControl1 = new PanelControl();
            this.Page2 = new TextEdit();
            this.Folder2 = new TextEdit();
            this.Page1 = new TextEdit();
            this.Folder1 = new TextEdit();
            this.Box2 = new TextEdit();
            this.labelControl14 = new LabelControl();
            this.labelControl13 = new LabelControl();
            this.labelControl12 = new LabelControl();
            this.labelControl11 = new LabelControl();
            this.labelControl10 = new LabelControl();
            this.labelControl9 = new LabelControl();
            this.labelControl8 = new LabelControl();
            this.labelControl7 = new LabelControl();
            this.labelControl6 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.labelControl4 = new LabelControl();
            this.Box1 = new TextEdit();
            this.Delimit = new TextEdit();
            this.Prefix = new TextEdit();
            this.Preview = new TextEdit();
            this.simpleButton1 = new SimpleButton();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Run = new SimpleButton();
            ((ISupportInitialize)this.OutputPath.Properties).BeginInit();
            ((ISupportInitialize)this.InputPath.Properties).BeginInit();
            ((ISupportInitialize)this.AssignIDFormat.Properties).BeginInit();
            ((ISupportInitialize)this.panelControl1).BeginInit();
            ((Control)this.panelControl1).SuspendLayout();
            ((ISupportInitialize)this.Page2.Properties).BeginInit();
            ((ISupportInitialize)this.Folder2.Properties).BeginInit();
            ((ISupportInitialize)this.Page1.Properties).BeginInit();
            ((ISupportInitialize)this.Folder1.Properties).BeginInit();
            ((ISupportInitialize)this.Box2.Properties).BeginInit();
            ((ISupportInitialize)this.Box1.Properties).BeginInit();
            ((ISupportInitialize)this.Delimit.Properties).BeginInit();
            ((ISupportInitialize)this.Prefix.Properties).BeginInit();
            ((ISupportInitialize)this.Preview.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // OutputDirectory
            // 
            ((Control)this.OutputDirectory).Location = new System.Drawing.Point(609, 86);
            ((Control)this.OutputDirectory).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.OutputDirectory).Name = "OutputDirectory";
            ((Control)this.OutputDirectory).Size = new System.Drawing.Size(56, 22);
            ((Control)this.OutputDirectory).TabIndex = 42;
            ((Control)this.OutputDirectory).Text = ". . .";
            ((Control)this.OutputDirectory).Click += new EventHandler(this.OutputDirectory_Click);
            // 
            // InputDirectory
            // 
            ((Control)this.InputDirectory).Location = new System.Drawing.Point(609, 38);
            ((Control)this.InputDirectory).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.InputDirectory).Name = "InputDirectory";
            ((Control)this.InputDirectory).Size = new System.Drawing.Size(56, 22);
            ((Control)this.InputDirectory).TabIndex = 41;
            ((Control)this.InputDirectory).Text = ". . .";
            ((Control)this.InputDirectory).Click += new EventHandler(this.InputDirectory_Click);
            // 
            // labelControl2
            // 
            ((Control)this.labelControl2).Location = new System.Drawing.Point(40, 90);
            ((Control)this.labelControl2).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl2).Name = "labelControl2";
            ((Control)this.labelControl2).Size = new System.Drawing.Size(77, 16);
            ((Control)this.labelControl2).TabIndex = 40;
            ((Control)this.labelControl2).Text = "Output Path";
            // 
            // labelControl1
            // 
            ((Control)this.labelControl1).Location = new System.Drawing.Point(49, 42);
            ((Control)this.labelControl1).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl1).Name = "labelControl1";
            ((Control)this.labelControl1).Size = new System.Drawing.Size(70, 16);
            ((Control)this.labelControl1).TabIndex = 39;
            ((Control)this.labelControl1).Text = "Input Path";
            // 
            // OutputPath
            // 
            ((Control)this.OutputPath).Location = new System.Drawing.Point(127, 87);
            ((Control)this.OutputPath).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.OutputPath).Name = "OutputPath";
            ((Control)this.OutputPath).Size = new System.Drawing.Size(474, 22);
            ((Control)this.OutputPath).TabIndex = 38;
            // 
            // InputPath
            // 
            ((Control)this.InputPath).Location = new System.Drawing.Point(127, 39);
            ((Control)this.InputPath).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.InputPath).Name = "InputPath";
            ((Control)this.InputPath).Size = new System.Drawing.Size(474, 22);
            ((Control)this.InputPath).TabIndex = 37;
            // 
            // labelControl3
            // 
            ((Control)this.labelControl3).Location = new System.Drawing.Point(73, 140);
            ((Control)this.labelControl3).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl3).Name = "labelControl3";
            ((Control)this.labelControl3).Size = new System.Drawing.Size(49, 16);
            ((Control)this.labelControl3).TabIndex = 44;
            ((Control)this.labelControl3).Text = "Profile";
            // 
            // AssignIDFormat
            // 
            ((BaseEdit)this.AssignIDFormat).EditValue = "Prefix, Box, Folder, Page - Increment by Document";
            ((Control)this.AssignIDFormat).Location = new System.Drawing.Point(127, 137);
            ((Control)this.AssignIDFormat).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.AssignIDFormat).Name = "AssignIDFormat";
            this.AssignIDFormat.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.AssignIDFormat.Properties.Items.AddRange(new object[] {
            "Prefix, Box, Folder, Page - Increment by Document",
            "Prefix, Box, Folder, Page - Increment by Page",
            "Prefix with Numbering - Increment by Document",
            "Prefix with Numbering - Increment by Page"});
            this.AssignIDFormat.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            ((Control)this.AssignIDFormat).Size = new System.Drawing.Size(474, 22);
            ((Control)this.AssignIDFormat).TabIndex = 43;
            // 
            // panelControl1
            // 
            ((Control)this.panelControl1).Controls.Add((Control)this.Page2);
            ((Control)this.panelControl1).Controls.Add((Control)this.Folder2);
            ((Control)this.panelControl1).Controls.Add((Control)this.Page1);
            ((Control)this.panelControl1).Controls.Add((Control)this.Folder1);
            ((Control)this.panelControl1).Controls.Add((Control)this.Box2);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl14);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl13);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl12);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl11);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl10);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl9);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl8);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl7);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl6);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl5);
            ((Control)this.panelControl1).Controls.Add((Control)this.labelControl4);
            ((Control)this.panelControl1).Controls.Add((Control)this.Box1);
            ((Control)this.panelControl1).Controls.Add((Control)this.Delimit);
            ((Control)this.panelControl1).Controls.Add((Control)this.Prefix);
            ((Control)this.panelControl1).Location = new System.Drawing.Point(127, 187);
            ((Control)this.panelControl1).Name = "panelControl1";
            ((Control)this.panelControl1).Size = new System.Drawing.Size(474, 172);
            ((Control)this.panelControl1).TabIndex = 45;
            // 
            // Page2
            // 
            ((BaseEdit)this.Page2).EditValue = "9999";
            ((Control)this.Page2).Location = new System.Drawing.Point(362, 110);
            ((Control)this.Page2).Name = "Page2";
            this.Page2.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.Page2.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.Page2.Properties.MaskSettings.Set("mask", "d");
            this.Page2.Properties.UseMaskAsDisplayFormat = true;
            ((Control)this.Page2).Size = new System.Drawing.Size(80, 22);
            ((Control)this.Page2).TabIndex = 61;
            // 
            // Folder2
            // 
            ((BaseEdit)this.Folder2).EditValue = "9999";
            ((Control)this.Folder2).Location = new System.Drawing.Point(362, 82);
            ((Control)this.Folder2).Name = "Folder2";
            this.Folder2.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.Folder2.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.Folder2.Properties.MaskSettings.Set("mask", "d");
            this.Folder2.Properties.UseMaskAsDisplayFormat = true;
            ((Control)this.Folder2).Size = new System.Drawing.Size(80, 22);
            ((Control)this.Folder2).TabIndex = 60;
            // 
            // Page1
            // 
            ((BaseEdit)this.Page1).EditValue = "1";
            ((Control)this.Page1).Location = new System.Drawing.Point(192, 110);
            ((Control)this.Page1).Name = "Page1";
            this.Page1.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.Page1.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.Page1.Properties.MaskSettings.Set("mask", "d");
            this.Page1.Properties.UseMaskAsDisplayFormat = true;
            ((Control)this.Page1).Size = new System.Drawing.Size(80, 22);
            ((Control)this.Page1).TabIndex = 59;
            // 
            // Folder1
            // 
            ((BaseEdit)this.Folder1).EditValue = "1";
            ((Control)this.Folder1).Location = new System.Drawing.Point(192, 82);
            ((Control)this.Folder1).Name = "Folder1";
            this.Folder1.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.Folder1.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.Folder1.Properties.MaskSettings.Set("mask", "d");
            this.Folder1.Properties.UseMaskAsDisplayFormat = true;
            ((Control)this.Folder1).Size = new System.Drawing.Size(80, 22);
            ((Control)this.Folder1).TabIndex = 58;
            // 
            // Box2
            // 
            ((BaseEdit)this.Box2).EditValue = "9999";
            ((Control)this.Box2).Location = new System.Drawing.Point(362, 54);
            ((Control)this.Box2).Name = "Box2";
            this.Box2.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.Box2.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.Box2.Properties.MaskSettings.Set("mask", "d");
            this.Box2.Properties.UseMaskAsDisplayFormat = true;
            ((Control)this.Box2).Size = new System.Drawing.Size(80, 22);
            ((Control)this.Box2).TabIndex = 57;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("DM Mono Medium", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl14.Appearance.Options.UseFont = true;
            ((Control)this.labelControl14).Location = new System.Drawing.Point(25, 113);
            ((Control)this.labelControl14).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl14).Name = "labelControl14";
            ((Control)this.labelControl14).Size = new System.Drawing.Size(32, 16);
            ((Control)this.labelControl14).TabIndex = 56;
            ((Control)this.labelControl14).Text = "Page";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("DM Mono Medium", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl13.Appearance.Options.UseFont = true;
            ((Control)this.labelControl13).Location = new System.Drawing.Point(25, 85);
            ((Control)this.labelControl13).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl13).Name = "labelControl13";
            ((Control)this.labelControl13).Size = new System.Drawing.Size(48, 16);
            ((Control)this.labelControl13).TabIndex = 55;
            ((Control)this.labelControl13).Text = "Folder";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("DM Mono Medium", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl12.Appearance.Options.UseFont = true;
            ((Control)this.labelControl12).Location = new System.Drawing.Point(25, 57);
            ((Control)this.labelControl12).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl12).Name = "labelControl12";
            ((Control)this.labelControl12).Size = new System.Drawing.Size(24, 16);
            ((Control)this.labelControl12).TabIndex = 54;
            ((Control)this.labelControl12).Text = "Box";
            // 
            // labelControl11
            // 
            ((Control)this.labelControl11).Location = new System.Drawing.Point(317, 113);
            ((Control)this.labelControl11).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl11).Name = "labelControl11";
            ((Control)this.labelControl11).Size = new System.Drawing.Size(14, 16);
            ((Control)this.labelControl11).TabIndex = 53;
            ((Control)this.labelControl11).Text = "to";
            // 
            // labelControl10
            // 
            ((Control)this.labelControl10).Location = new System.Drawing.Point(317, 88);
            ((Control)this.labelControl10).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl10).Name = "labelControl10";
            ((Control)this.labelControl10).Size = new System.Drawing.Size(14, 16);
            ((Control)this.labelControl10).TabIndex = 52;
            ((Control)this.labelControl10).Text = "to";
            // 
            // labelControl9
            // 
            ((Control)this.labelControl9).Location = new System.Drawing.Point(317, 57);
            ((Control)this.labelControl9).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl9).Name = "labelControl9";
            ((Control)this.labelControl9).Size = new System.Drawing.Size(14, 16);
            ((Control)this.labelControl9).TabIndex = 51;
            ((Control)this.labelControl9).Text = "to";
            // 
            // labelControl8
            // 
            ((Control)this.labelControl8).Location = new System.Drawing.Point(115, 113);
            ((Control)this.labelControl8).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl8).Name = "labelControl8";
            ((Control)this.labelControl8).Size = new System.Drawing.Size(70, 16);
            ((Control)this.labelControl8).TabIndex = 50;
            ((Control)this.labelControl8).Text = "Cycle from";
            // 
            // labelControl7
            // 
            ((Control)this.labelControl7).Location = new System.Drawing.Point(115, 85);
            ((Control)this.labelControl7).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl7).Name = "labelControl7";
            ((Control)this.labelControl7).Size = new System.Drawing.Size(70, 16);
            ((Control)this.labelControl7).TabIndex = 49;
            ((Control)this.labelControl7).Text = "Cycle from";
            // 
            // labelControl6
            // 
            ((Control)this.labelControl6).Location = new System.Drawing.Point(115, 57);
            ((Control)this.labelControl6).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl6).Name = "labelControl6";
            ((Control)this.labelControl6).Size = new System.Drawing.Size(70, 16);
            ((Control)this.labelControl6).TabIndex = 48;
            ((Control)this.labelControl6).Text = "Cycle from";
            // 
            // labelControl5
            // 
            ((Control)this.labelControl5).Location = new System.Drawing.Point(292, 29);
            ((Control)this.labelControl5).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl5).Name = "labelControl5";
            ((Control)this.labelControl5).Size = new System.Drawing.Size(63, 16);
            ((Control)this.labelControl5).TabIndex = 47;
            ((Control)this.labelControl5).Text = "Delimiter";
            // 
            // labelControl4
            // 
            ((Control)this.labelControl4).Location = new System.Drawing.Point(143, 29);
            ((Control)this.labelControl4).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.labelControl4).Name = "labelControl4";
            ((Control)this.labelControl4).Size = new System.Drawing.Size(42, 16);
            ((Control)this.labelControl4).TabIndex = 46;
            ((Control)this.labelControl4).Text = "Prefix";
            // 
            // Box1
            // 
            ((BaseEdit)this.Box1).EditValue = "5000";
            ((Control)this.Box1).Location = new System.Drawing.Point(192, 54);
            ((Control)this.Box1).Name = "Box1";
            this.Box1.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.Box1.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.Box1.Properties.MaskSettings.Set("mask", "d");
            this.Box1.Properties.UseMaskAsDisplayFormat = true;
            ((Control)this.Box1).Size = new System.Drawing.Size(80, 22);
            ((Control)this.Box1).TabIndex = 2;
            // 
            // Delimit
            // 
            ((BaseEdit)this.Delimit).EditValue = ".";
            ((Control)this.Delimit).Location = new System.Drawing.Point(362, 26);
            ((Control)this.Delimit).Name = "Delimit";
            ((Control)this.Delimit).Size = new System.Drawing.Size(80, 22);
            ((Control)this.Delimit).TabIndex = 1;
            // 
            // Prefix
            // 
            ((BaseEdit)this.Prefix).EditValue = "ABC";
            ((Control)this.Prefix).Location = new System.Drawing.Point(192, 26);
            ((Control)this.Prefix).Name = "Prefix";
            ((Control)this.Prefix).Size = new System.Drawing.Size(80, 22);
            ((Control)this.Prefix).TabIndex = 0;
            // 
            // Preview
            // 
            ((Control)this.Preview).Location = new System.Drawing.Point(250, 365);
            ((Control)this.Preview).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.Preview).Name = "Preview";
            ((Control)this.Preview).Size = new System.Drawing.Size(351, 22);
            ((Control)this.Preview).TabIndex = 46;
            // 
            // simpleButton1
            // 
            ((Control)this.simpleButton1).Location = new System.Drawing.Point(127, 364);
            ((Control)this.simpleButton1).Name = "simpleButton1";
            ((Control)this.simpleButton1).Size = new System.Drawing.Size(116, 23);
            ((Control)this.simpleButton1).TabIndex = 47;
            ((Control)this.simpleButton1).Text = "Show Preview";
            ((Control)this.simpleButton1).Click += new EventHandler(this.simpleButton1_Click);
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            ((Control)this.progressPanel1).Location = new System.Drawing.Point(127, 415);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            ((Control)this.progressPanel1).Name = "progressPanel1";
            ((Control)this.progressPanel1).Size = new System.Drawing.Size(362, 66);
            ((Control)this.progressPanel1).TabIndex = 49;
            ((Control)this.progressPanel1).Text = "progressPanel1";
            ((Control)this.progressPanel1).Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
            // 
            // Run
            // 
            ((Control)this.Run).Location = new System.Drawing.Point(497, 415);
            ((Control)this.Run).Margin = new Padding(4, 3, 4, 3);
            ((Control)this.Run).Name = "Run";
            ((Control)this.Run).Size = new System.Drawing.Size(104, 22);
            ((Control)this.Run).TabIndex = 48;
            ((Control)this.Run).Text = "Run";
            ((Control)this.Run).Click += new EventHandler(this.Run_Click);
            // 
            // Assign_Document_IDs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            ((ContainerControl)this).ClientSize = new System.Drawing.Size(698, 518);
            ((Control)this).Controls.Add((Control)this.progressPanel1);
            ((Control)this).Controls.Add((Control)this.Run);
            ((Control)this).Controls.Add((Control)this.simpleButton1);
            ((Control)this).Controls.Add((Control)this.Preview);
            ((Control)this).Controls.Add((Control)this.panelControl1);
            ((Control)this).Controls.Add((Control)this.labelControl3);
            ((Control)this).Controls.Add((Control)this.AssignIDFormat);
            ((Control)this).Controls.Add((Control)this.OutputDirectory);
            ((Control)this).Controls.Add((Control)this.InputDirectory);
            ((Control)this).Controls.Add((Control)this.labelControl2);
            ((Control)this).Controls.Add((Control)this.labelControl1);
            ((Control)this).Controls.Add((Control)this.OutputPath);
            ((Control)this).Controls.Add((Control)this.InputPath);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            ((XtraForm)this).IconOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("Assign_Document_IDs.IconOptions.SvgImage");
            this.MaximizeBox = false;
            ((Control)this).Name = "Assign_Document_IDs";
            this.Text = "Assign Document IDs";
            ((ISupportInitialize)this.OutputPath.Properties).EndInit();
            ((ISupportInitialize)this.InputPath.Properties).EndInit();
            ((ISupportInitialize)this.AssignIDFormat.Properties).EndInit();
            ((ISupportInitialize)this.panelControl1).EndInit();
            ((Control)this.panelControl1).ResumeLayout(false);
            ((Control)this.panelControl1).PerformLayout();
            ((ISupportInitialize)this.Page2.Properties).EndInit();
            ((ISupportInitialize)this.Folder2.Properties).EndInit();
            ((ISupportInitialize)this.Page1.Properties).EndInit();
            ((ISupportInitialize)this.Folder1.Properties).EndInit();
            ((ISupportInitialize)this.Box2.Properties).EndInit();
            ((ISupportInitialize)this.Box1.Properties).EndInit();
            ((ISupportInitialize)this.Delimit.Properties).EndInit();
            ((ISupportInitialize)this.Prefix.Properties).EndInit();
            ((ISupportInitialize)this.Preview.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
