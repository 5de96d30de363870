using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Swift_Toolkit
{
    /// <summary>
    /// The main window: one button for each tool; a click opens a new window of that tool.
    /// </summary>
    public class MainWindow : XtraForm
    {
        private readonly FlowLayoutPanel toolPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };

        public MainWindow()
        {
            Text = "Swift Toolkit";
            ClientSize = new System.Drawing.Size(720, 420);
            AddTool("BatchFiles", () => new BatchFiles());
            AddTool("CopyByMD5", () => new CopyByMD5());
            AddTool("Copy_By_File_Name", () => new Copy_By_File_Name());
            AddTool("Copy_By_Folder_Path", () => new Copy_By_Folder_Path());
            AddTool("Copy_Into_Discovery_Folder_Structure", () => new Copy_Into_Discovery_Folder_Structure());
            AddTool("Assign_Document_IDs", () => new Assign_Document_IDs());
            AddTool("OCR_PDFs", () => new OCR_PDFs());
            AddTool("Create_Placeholders", () => new Create_Placeholders());
            Controls.Add(toolPanel);
        }

        private void AddTool(string name, Func<Form> createTool)
        {
            SimpleButton button = new SimpleButton { Name = name, Text = name, Size = new System.Drawing.Size(224, 30) };
            button.Click += (sender, e) => createTool().Show();
            toolPanel.Controls.Add(button);
        }
    }
}
