/*
 * Lets the user pick a folder, then on a background thread walks every file under it, passes each
 * .msg or .eml file with the chosen naming profile and KB minimum to
 * SwiftBank.ExtractAttachmentFromEmail, and writes one row per email to a CSV in that folder.
 * Run_Click checks the path and starts the thread, SetUp reads the form's inputs and lists the
 * files, and Start builds the table and saves it. While the work runs, the path box and both
 * buttons are switched off and the progress panel is shown. They are switched back on when Start
 * finishes or when SetUp catches an exception.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public partial class Extract_Attachments : DevExpress.XtraEditors.XtraForm
    {
        public Extract_Attachments()
        {
            InitializeComponent();
        }

        private void InputDirectory_Click(object sender, EventArgs e)
        {
            SwiftBank.OpenFolderBrowser(InputPath);
        }

        private void Run_Click(object sender, EventArgs e)
        {
            bool inputPathValid = SwiftBank.CheckIfPathIsValid(InputPath);
            if (inputPathValid == false) { SwiftBank.CustomErrorMessage("Error", "Input path not found."); SwiftBank.CustomErrorMessage("Error", InputPath.Text); return; }
            if (inputPathValid == true)
            {
                // The work runs off the UI thread, and as a background thread it does not keep the
                // process alive if the application exits.
                Thread thread = new Thread(SetUp);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SetUp()
        {
            SwiftBank.UIChange(InputPath, false); SwiftBank.UIChange(Run, false); SwiftBank.UIChange(InputDirectory, false);
            SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", true);

            string inputPath = SwiftBank.GetStringFromTextBox(InputPath);
            string namingProfile = SwiftBank.GetStringFromComboBox(NamingProfile);

            int kbLimit = SwiftBank.GetIntFromSpinEdit(KBLimit);
            string[] fileArray = null;

            try
            {
                // Any exception from here or from Start, even one thrown partway through, lands in
                // the catch below, which restores the controls.
                fileArray = Directory.GetFiles(inputPath, "*.*", SearchOption.AllDirectories);
                Start(inputPath, fileArray, kbLimit, namingProfile);

            }
            catch (Exception e)
            {
                SwiftBank.CustomErrorMessage("Error", e.Message);
                SwiftBank.UIChange(InputPath, true); SwiftBank.UIChange(Run, true); SwiftBank.UIChange(InputDirectory, true);
                SwiftBank.ProgressSpinnerManager(progressPanel1, "Setting Up", "", false);
            }
        }

        private void Start(string inputPath, string[] fileArray, int kbLimit, string namingProfile)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Attachment Name");
            dt.Columns.Add("Attachment Output Path");
            dt.Columns.Add("Original Email Name");
            dt.Columns.Add("Original Email Path");

            foreach (string file in fileArray)
            {
                // Lowercasing makes the extension test case-insensitive, so "Mail.MSG" gives
                // ".msg" and is processed.
                string extension = Path.GetExtension(file); extension = extension.ToLower();

                if (extension == ".msg" || extension == ".eml")
                {
                    SwiftBank.ProgressSpinnerManager(progressPanel1, "Extracting Attachments", Path.GetFileName(file), true);

                    DataRow dr = dt.NewRow();
                    SwiftBank.ExtractAttachmentFromEmail(file, namingProfile, kbLimit, dr);
                    dt.Rows.Add(dr);
                }
            }

            SwiftBank.SaveAsCSV(dt, inputPath + "\\Extract Attachments.csv");
            SwiftBank.ProgressSpinnerManager(progressPanel1, "", "", false);
            SwiftBank.UIChange(InputPath, true); SwiftBank.UIChange(Run, true); SwiftBank.UIChange(InputDirectory, true);
        }
    }
}
