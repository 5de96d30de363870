/*
 * Builds the program's launcher window, in which a panel filling the form holds one fixed-size
 * button per tool, in the order of the calls below. Each button keeps a factory for its tool's
 * form. Each click builds and shows a new, modeless instance, so several windows of one tool can
 * be open at once. The panel is added to the form only after all its buttons are in it.
 */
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
        /// <summary>
        /// Lays the buttons out left to right and wraps them onto new rows when the window is too
        /// narrow for one row.
        /// </summary>
        private readonly FlowLayoutPanel toolPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };

        public MainWindow()
        {
            Text = "Swift Toolkit";
            ClientSize = new System.Drawing.Size(720, 420);
            // The text given here is both the button's caption and its Name, underscores included.
            AddTool("BatchFiles", () => new BatchFiles());
            AddTool("CopyByMD5", () => new CopyByMD5());
            AddTool("Copy_By_File_Name", () => new Copy_By_File_Name());
            AddTool("Copy_By_Folder_Path", () => new Copy_By_Folder_Path());
            AddTool("Copy_Into_Discovery_Folder_Structure", () => new Copy_Into_Discovery_Folder_Structure());
            AddTool("Assign_Document_IDs", () => new Assign_Document_IDs());
            AddTool("RoboCopy", () => new RoboCopy());
            AddTool("Resize_PDFs", () => new Resize_PDFs());
            AddTool("Stamp_PDFs", () => new Stamp_PDFs());
            AddTool("WatermarkPDFs", () => new WatermarkPDFs());
            AddTool("Flatten_PDFs", () => new Flatten_PDFs());
            AddTool("ConvertCSVToExcel", () => new ConvertCSVToExcel());
            AddTool("Format_Excels", () => new Format_Excels());
            AddTool("HyperlinkExcel", () => new HyperlinkExcel());
            AddTool("Relativity_Export", () => new Relativity_Export());
            AddTool("HyperlinkWord", () => new HyperlinkWord());
            AddTool("Word_Find_and_Format", () => new Word_Find_and_Format());
            AddTool("Word_Find_and_Replace", () => new Word_Find_and_Replace());
            AddTool("Word_Extract_Table", () => new Word_Extract_Table());
            AddTool("Deduplication", () => new Deduplication());
            AddTool("Delete_By_File_Name", () => new Delete_By_File_Name());
            AddTool("Flatten_Folder_Structure", () => new Flatten_Folder_Structure());
            AddTool("Organise_Files", () => new Organise_Files());
            AddTool("Rename_Files", () => new Rename_Files());
            AddTool("SplitByBookmarks", () => new SplitByBookmarks());
            AddTool("HyperlinkPDF", () => new HyperlinkPDF());
            AddTool("Regex_Search", () => new Regex_Search());
            AddTool("OCR_PDFs", () => new OCR_PDFs());
            AddTool("Create_Placeholders", () => new Create_Placeholders());
            AddTool("ExtractText", () => new ExtractText());
            AddTool("Extract_Attachments", () => new Extract_Attachments());
            Controls.Add(toolPanel);
        }

        /// <summary>
        /// createTool runs on each click, not here, so no tool form exists until its button is
        /// pressed.
        /// </summary>
        private void AddTool(string name, Func<Form> createTool)
        {
            SimpleButton button = new SimpleButton { Name = name, Text = name, Size = new System.Drawing.Size(224, 30) };
            // Show is modeless, so the main window stays usable, and no reference to the new form
            // is kept here.
            button.Click += (sender, e) => createTool().Show();
            toolPanel.Controls.Add(button);
        }
    }
}
