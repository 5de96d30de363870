/*
 * Searches every file under a chosen folder, including subfolders, against a list of regular
 * expressions and writes each hit to a CSV in that folder. Run_Click checks the path and starts
 * SetUp on a background thread. SetUp locks the inputs, reads the folder and the
 * one-pattern-per-line list, enumerates the files and hands them to Start. Start picks a reader by
 * file extension (PDF, Excel, Word or plain text), adds one table row per hit or per failed file,
 * then saves the table and re-enables the inputs. The Profiles button opens Regex_Search_Profiles,
 * and the patterns chosen there are appended to the pattern box when that window closes.
 */
using DevExpress.XtraEditors;
using Syncfusion.DocIO.DLS;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public partial class Regex_Search : XtraForm
    {
        public Regex_Search()
        {
            InitializeComponent();
        }

        private void Run_Click(object sender, EventArgs e)
        {
            // Only this path check runs on the UI thread; if it fails, the search is never
            // started.
            bool ExistFolder = SwiftBank.CheckIfPathIsValid(InputPath);
            if (!ExistFolder)
            {
                SwiftBank.CustomErrorMessage("Error", "Input path not found.");
                SwiftBank.CustomErrorMessage("Error", InputPath.Text);
            }
            else if (ExistFolder == true)
            {
                // The search runs off the UI thread so the form stays responsive, and as a
                // background thread it does not keep the process alive if the form is closed
                // mid-run.
                Thread thread = new Thread(new ThreadStart(SetUp));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SetUp()
        {
            // Inputs are locked before their values are read so they cannot change during the run;
            // Start re-enables them when it finishes, and the catch below does so if an exception
            // escapes.
            SwiftBank.UIChange(InputPath, false);
            SwiftBank.UIChange(Run, false);
            SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.UIChange(RegexProfiles, false);
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);
            // Each line of the pattern box is treated as one pattern, and the same array is
            // applied to every file.
            string[] regexArray = SwiftBank.GetStringArrayFromRichText(RegexProfiles);

            string[] fileArray = null;
            try
            {
                // An inaccessible folder or subfolder makes GetFiles throw, so no file is searched
                // at all; a failure inside Start that is not caught per file, such as the CSV
                // save, also ends up in the catch below.
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);
                Start(inputPath, fileArray, regexArray);
            }
            catch (Exception ex)
            {
                // Start did not reach its own cleanup, so the error is shown and the controls and
                // spinner are restored here.
                SwiftBank.CustomErrorMessage("Error", ex.Message);
                SwiftBank.UIChange(InputPath, true);
                SwiftBank.UIChange(Run, true);
                SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.UIChange(RegexProfiles, true);
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void Start(string inputPath, string[] fileArray, string[] regexArray)
        {
            // Each row holds the full path, the name without extension, the pattern and the text
            // reported for the hit; a failed file uses the last two columns for its error message.
            DataTable schemaDatatable = new DataTable();
            schemaDatatable.Columns.Add("File Name");
            schemaDatatable.Columns.Add("File Name Without Extension");
            schemaDatatable.Columns.Add("Regex");
            schemaDatatable.Columns.Add("Responsive Text");
            foreach (var file in fileArray)
            {
                // Lower-casing lets .PDF and .pdf take the same branch; the other formats are
                // chosen with Contains, so .xls, .xlsx, .docx and similar extensions all qualify.
                string extension = Path.GetExtension(file);
                extension = extension.ToLower();

                SwiftBank.ProgressSpinnerManager(progressPanel1, "Searching Files", Path.GetFileName(file), true);
                // Declared outside the try so that the catch can close whichever document was open
                // when an error occurred.
                PdfLoadedDocument pdf = null;
                WordDocument doc = null;
                try
                {
                    //PDF
                    if (extension == ".pdf")
                    {
                        pdf = new PdfLoadedDocument(file);
                        PdfLoadedPageCollection pages = pdf.Pages;
                        foreach (PdfLoadedPage page in pages)
                        {
                            TextLines textLines = new TextLines();
                            // The word collections filled into textLines are what get searched, so
                            // each pattern is tested against one extracted word at a time rather
                            // than against the whole page text.
                            String text = page.ExtractText(out textLines);
                            foreach (var item in textLines)
                            {
                                List<TextWord> wordCollection = item.WordCollection;
                                foreach (TextWord word in wordCollection)
                                {
                                    foreach (string filter in regexArray)
                                    {
                                        // Match only checks whether the word contains a hit. The
                                        // whole word is recorded rather than the matched part, and
                                        // at most one row is added per word and pattern.
                                        Match m = Regex.Match(word.Text, filter);
                                        if (m.Success)
                                        {
                                            DataRow dr = schemaDatatable.NewRow();
                                            dr[0] = file;
                                            dr[1] = Path.GetFileNameWithoutExtension(file);
                                            dr[2] = filter;
                                            dr[3] = word.Text;
                                            schemaDatatable.Rows.Add(dr);
                                        }

                                    }
                                }
                            }
                        }
                        // This is reached only when every page was read; after an earlier failure
                        // the catch closes the document instead.
                        pdf.Close(true);
                    }

                    //Excel
                    if (extension.Contains(".xl"))
                    {
                        // The using block disposes the engine even when opening or reading throws,
                        // and only the first worksheet is searched.
                        using (ExcelEngine excelEngine = new ExcelEngine())
                        {
                            //Instantiate the spreadsheet creation engine.
                            IApplication application = excelEngine.Excel;

                            //Open the existing workbook. 
                            IWorkbook workbook = application.Workbooks.Open(file);

                            //Accessing the first worksheet in the workbook
                            IWorksheet worksheet = workbook.Worksheets[0];
                            foreach (IRange cell in worksheet.UsedCells)
                            {
                                foreach (string filter in regexArray)
                                {
                                    // As with PDF words, each cell gets at most one row per
                                    // pattern, and the row holds the full cell text.
                                    Match m = Regex.Match(cell.Text, filter);
                                    if (m.Success)
                                    {
                                        DataRow dr = schemaDatatable.NewRow();
                                        dr[0] = file;
                                        dr[1] = Path.GetFileNameWithoutExtension(file);
                                        dr[2] = filter;
                                        dr[3] = cell.Text;
                                        schemaDatatable.Rows.Add(dr);
                                    }

                                }
                            }
                        }
                    }

                    //Word
                    if (extension.Contains(".doc"))
                    {
                        doc = new WordDocument(file);

                        //Find all occurence of the regular expression
                        foreach (string filter in regexArray)
                        {
                            // An invalid pattern throws at this point, and the catch below then
                            // closes the file and records an error row for it instead of any
                            // matches.
                            Regex regex = new Regex(filter);

                            // FindAll returns every occurrence in the document, and each one is
                            // recorded with its own matched text; a null result means this pattern
                            // had no hits.
                            TextSelection[] textSel = doc.FindAll(regex);
                            if (textSel != null)
                            {
                                foreach (TextSelection text in textSel)
                                {
                                    WTextRange textRange = text.GetAsOneRange();
                                    DataRow dr = schemaDatatable.NewRow();
                                    dr[0] = file;
                                    dr[1] = Path.GetFileNameWithoutExtension(file);
                                    dr[2] = filter;
                                    dr[3] = textRange.Text;
                                    schemaDatatable.Rows.Add(dr);
                                }
                            }
                        }
                        doc.Close();
                    }

                    //Powerpoint
                    if (extension.Contains(".ppt"))
                    {

                    }

                    //TXT
                    if (extension.Contains(".txt"))
                    {
                        // ReadLines streams the file one line at a time, so a match cannot span a
                        // line break.
                        var lines = File.ReadLines(file);

                        foreach (var line in lines)
                        {
                            foreach (string filter in regexArray)
                            {
                                // Unlike the other formats, every match in the line gets its own
                                // row holding only the matched text; for example, one pattern
                                // finding two email addresses on a line gives two rows.
                                foreach (Match m in Regex.Matches(line, filter))
                                {
                                    DataRow dr = schemaDatatable.NewRow();
                                    dr[0] = file;
                                    dr[1] = Path.GetFileNameWithoutExtension(file);
                                    dr[2] = filter;
                                    dr[3] = m.Value;
                                    schemaDatatable.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A PDF or Word file that failed while open skipped its Close above.
                    pdf?.Close(true);
                    doc?.Close();

                    // The failing file still appears in the CSV, with the exception message in
                    // both the Regex and Responsive Text columns. Rows already added for it before
                    // the error are kept, and the loop moves on to the next file.
                    DataRow dr = schemaDatatable.NewRow();
                    dr[0] = file;
                    dr[1] = Path.GetFileNameWithoutExtension(file);
                    dr[2] = ex.Message;
                    dr[3] = ex.Message;
                    schemaDatatable.Rows.Add(dr);
                }
            }

            // The CSV is written into the searched folder itself; for a folder X this gives
            // X\Regex Search.csv.
            SwiftBank.SaveAsCSV(schemaDatatable, inputPath + @"\Regex Search.csv");
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);

            SwiftBank.UIChange(InputPath, true);
            SwiftBank.UIChange(Run, true);
            SwiftBank.UIChange(InputDirectory, true);
            SwiftBank.UIChange(RegexProfiles, true);
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The profiles window is modeless, and nothing is read from it until it closes.
            Regex_Search_Profiles rsp = new Regex_Search_Profiles();
            rsp.Show();
            // This handler is added after the window's own FormClosed handler, which its
            // constructor wired up, so ReturnText is already set when ProfilesFormClosed runs.
            rsp.FormClosed += new FormClosedEventHandler(ProfilesFormClosed);
        }

        private void ProfilesFormClosed(object sender, System.EventArgs e)
        {
            Regex_Search_Profiles rsp = (Regex_Search_Profiles)sender;
            // The chosen patterns are appended after whatever the box already holds; ReturnText
            // begins with a line break, so the first added pattern starts on its own line.
            RegexProfiles.AppendText(rsp.ReturnText);
            // The closed window is disposed here because this form keeps no other reference to it.
            rsp.Dispose();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }
    }
}
