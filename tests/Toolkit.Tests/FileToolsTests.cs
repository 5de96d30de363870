/*
 * Checks six file-handling tools end to end: ID assignment, deduplication, deletion by name,
 * flattening, sorting by file type and renaming from a list. Each test builds files in fresh
 * temporary folders, drives the tool window through FormDriver, and then checks the resulting
 * folder tree and the tool's CSV log. Files lists every file below a folder as a relative path in
 * ordinal order, and most assertions compare against that list. WritePdf makes PDFs with a chosen
 * number of pages for the ID test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Toolkit.Tests
{
    public class FileToolsTests
    {
        private static void WritePdf(string path, int pages)
        {
            // Page n carries the text 'Page n', so 3 gives 'Page 1', 'Page 2' and 'Page 3'.
            FormDriver.WritePdf(path, Enumerable.Range(1, pages).Select(page => "Page " + page).ToArray());
        }

        private static string[] Files(string folder)
        {
            // Substring drops the folder and the one separator after it, so folder must not end in
            // a separator. For example, input/sub/a.txt becomes sub/a.txt.
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .Select(file => file.Substring(folder.Length + 1)).OrderBy(file => file, System.StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void AssignDocumentIDsNumbersByPdfPagesAndPreviewsTheRange()
        {
            string input = FormDriver.NewFolder();
            string output = FormDriver.NewFolder();
            WritePdf(Path.Combine(input, "a.pdf"), 3);
            Directory.CreateDirectory(Path.Combine(input, "sub"));
            WritePdf(Path.Combine(input, "sub", "b.pdf"), 2);
            FormDriver.WriteFile(input, "c.txt", "c");
            FormDriver.WriteFile(input, "d.txt", "d");
            Form form = FormDriver.OpenTool("Assign_Document_IDs");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "OutputPath", output);
            // The preview is read right after this click, with no run started.
            FormDriver.Find<Button>(form, "simpleButton1").PerformClick();
            Assert.Equal("ABC.5000.0001.0001 - ABC.9999.9999.9999", FormDriver.Find<Control>(form, "Preview").Text);
            // Format index 3 is a prefix and one number, as the preview 'ABC.7 - ABC.0' shows.
            FormDriver.Find<ComboBox>(form, "AssignIDFormat").SelectedIndex = 3;
            // The boxes take digits only, and an emptied one reads 0.
            FormDriver.SetText(form, "Page1", "7x");
            FormDriver.SetText(form, "Page2", "");
            FormDriver.Find<Button>(form, "simpleButton1").PerformClick();
            Assert.Equal("ABC.7 - ABC.0", FormDriver.Find<Control>(form, "Preview").Text);
            // Numbering starts at 1 and is written four digits wide, up to 9999.
            FormDriver.SetText(form, "Page1", "0001");
            FormDriver.SetText(form, "Page2", "9999");

            FormDriver.Click(form);

            // A file that is not a PDF takes one page number.
            Dictionary<string, int> pages = new Dictionary<string, int> { { "a.pdf", 3 }, { "b.pdf", 2 }, { "c.txt", 1 }, { "d.txt", 1 } };
            List<string[]> rows = FormDriver.ReadCsv(Path.Combine(output, "Asign Document IDs.csv"));
            // The header plus one row for each of the four files, whether it is a PDF or not.
            Assert.Equal(5, rows.Count);
            // IDs advance by the page count of each row's file, in log order. If a.pdf comes first
            // it takes ABC.0001 and its 3 pages, so the next file starts at ABC.0004. A following
            // b.pdf adds 2, giving ABC.0006.
            int page = 1;
            foreach (string[] row in rows.Skip(1))
            {
                Assert.Equal("ABC." + page.ToString("D4"), row[2]);
                // The fourth column is the output file's path relative to the output folder, and
                // that file must exist.
                Assert.True(File.Exists(Path.Combine(output, row[3])));
                page += pages[row[0]];
            }

            // Box, folder and page, by page: the two text files get IDs of their own too.
            FormDriver.Find<ComboBox>(form, "AssignIDFormat").SelectedIndex = 1;
            string boxOutput = FormDriver.NewFolder();
            FormDriver.SetText(form, "OutputPath", boxOutput);
            FormDriver.Click(form);
            rows = FormDriver.ReadCsv(Path.Combine(boxOutput, "Asign Document IDs.csv"));
            // Empty IDs are left out of the count; four distinct IDs mean that no two files share
            // one.
            Assert.Equal(4, rows.Skip(1).Select(row => row[2]).Distinct().Count(id => id != ""));
            // The four numbered files plus the log sit directly in the output folder.
            Assert.Equal(5, Directory.GetFiles(boxOutput).Length);

            // With no output folder the run does not start.
            FormDriver.SetText(form, "OutputPath", "");
            FormDriver.Click(form);
            // Messages was cleared by this click, so its first entry is the warning about the
            // missing output folder.
            Assert.Equal("Output path not found.", FormDriver.Messages.First());
            form.Close();
        }

        [Fact]
        public void DeduplicationSplitsOriginalsFromDuplicates()
        {
            string input = FormDriver.NewFolder();
            string output = FormDriver.NewFolder();
            // a.txt and sub/b.txt have the same content, so one becomes the original and the other
            // its duplicate; c.txt differs.
            FormDriver.WriteFile(input, "a.txt", "same");
            FormDriver.WriteFile(input, "sub/b.txt", "same");
            FormDriver.WriteFile(input, "sub/c.txt", "other");
            Form form = FormDriver.OpenTool("Deduplication");
            // A folder typed with a separator at its end.
            FormDriver.SetText(form, "InputPath", input + Path.DirectorySeparatorChar);
            FormDriver.SetText(form, "OutputPath", output);

            FormDriver.Click(form);

            // Originals keep their subfolder path, as sub/c.txt shows.
            Assert.Equal(2, Files(Path.Combine(output, "Originals")).Length);
            Assert.Contains(Path.Combine("sub", "c.txt"), Files(Path.Combine(output, "Originals")));
            Assert.Single(Files(Path.Combine(output, "Duplicates")));
            List<string[]> rows = FormDriver.ReadCsv(Path.Combine(output, "Results.csv"));
            // Descending order puts both 'Original' values before 'Duplicate', whichever file the
            // tool took as the original.
            Assert.Equal(new[] { "Original", "Original", "Duplicate" }, rows.Skip(1).Select(r => r[2]).OrderByDescending(r => r));

            // Again into the same folder: each copy that fails is noted on its row, and the run ends.
            FormDriver.Click(form);
            rows = FormDriver.ReadCsv(Path.Combine(output, "Results.csv"));
            // The fifth column of every row must now hold a note.
            Assert.All(rows.Skip(1), r => Assert.NotEqual("", r[4]));
            form.Close();
        }

        [Fact]
        public void DeleteByFileNameDeletesFilesNamedByAnyTerm()
        {
            string input = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "keep.txt", "k");
            FormDriver.WriteFile(input, "old_a.txt", "a");
            FormDriver.WriteFile(input, "sub/draft_b.doc", "b");
            Form form = FormDriver.OpenTool("Delete_By_File_Name");
            FormDriver.SetText(form, "InputPath", input);
            // One term per line; a file is deleted when its name holds either term, at any depth.
            FormDriver.SetText(form, "NameList", "old\r\ndraft");

            FormDriver.Click(form);

            // Only keep.txt and the log remain; the now-empty sub folder is not listed, because
            // Files lists files only.
            Assert.Equal(new[] { "Delete By File Name.csv", "keep.txt" }, Files(input));
            // The header plus one row for each of the two deleted files.
            Assert.Equal(3, FormDriver.ReadCsv(Path.Combine(input, "Delete By File Name.csv")).Count);
            form.Close();
        }

        [Fact]
        public void FlattenFolderStructureSkipsClashesUnlessRenameIsTicked()
        {
            string input = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "a.txt", "top");
            FormDriver.WriteFile(input, "sub/a.txt", "sub");
            FormDriver.WriteFile(input, "sub/deep/b.txt", "b");
            Form form = FormDriver.OpenTool("Flatten_Folder_Structure");
            FormDriver.SetText(form, "InputPath", input);
            // With renaming off, sub/a.txt clashes with the top-level a.txt and stays where it is.
            FormDriver.Find<CheckBox>(form, "RenameFilesBox").Checked = false;

            FormDriver.Click(form);

            // The single message counts that one skipped clash as an error.
            Assert.Equal("Process completed with 1 error(s).", FormDriver.Messages.Single());
            // b.txt came up from two levels down, while the clashing file is still in sub.
            Assert.Equal(new[] { "a.txt", "b.txt", Path.Combine("sub", "a.txt") }, Files(input));
            FormDriver.Find<CheckBox>(form, "RenameFilesBox").Checked = true;

            FormDriver.Click(form);

            // Renaming adds the suffix _(1) before the extension of the clashing file.
            Assert.Equal(new[] { "a.txt", "a_(1).txt", "b.txt" }, Files(input));
            // The renamed file holds the subfolder's text, so the top-level a.txt kept its own
            // name and content.
            Assert.Equal("sub", File.ReadAllText(Path.Combine(input, "a_(1).txt")));
            form.Close();
        }

        [Fact]
        public void OrganiseFilesMovesFilesIntoCategoryFolders()
        {
            string input = FormDriver.NewFolder();
            // Each file holds its own name as text, and sub/a.docx clashes by name with a.docx.
            foreach (string name in new[] { "a.docx", "b.xlsx", "c.pdf", "d.PNG", "e.accdb", "f.xyz", "sub/a.docx" })
            {
                FormDriver.WriteFile(input, name, name);
            }
            Form form = FormDriver.OpenTool("Organise_Files");
            FormDriver.SetText(form, "InputPath", input);

            FormDriver.Click(form);

            // Upper-case .PNG still counts as an image and the unknown .xyz goes to Miscellaneous.
            // The clashing docx becomes a_(1).docx, and sub is absent because it has no files
            // left.
            string[] expected = { "Image/d.PNG", "Microsoft Access/e.accdb", "Microsoft Excel/b.xlsx", "Microsoft Word/a.docx",
                "Microsoft Word/a_(1).docx", "Miscellaneous/f.xyz", "Organise Files.csv", "PDF Document/c.pdf" };
            Assert.Equal(expected.Select(e => e.Replace('/', Path.DirectorySeparatorChar)), Files(input));
            // The header plus one row for each of the seven files.
            Assert.Equal(8, FormDriver.ReadCsv(Path.Combine(input, "Organise Files.csv")).Count);

            // A second run leaves the sorted files where they are.
            FormDriver.Click(form);
            // Paths starting with CSV are left out before comparing, so only the sorted files and
            // the top-level log are checked.
            Assert.Equal(expected.Select(e => e.Replace('/', Path.DirectorySeparatorChar)), Files(input).Where(f => !f.StartsWith("CSV")));
            form.Close();
        }

        [Fact]
        public void RenameFilesCopiesEachListedFileUnderItsNewName()
        {
            string input = FormDriver.NewFolder();
            string output = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "a.txt", "a");
            FormDriver.WriteFile(input, "sub/b.txt", "b");
            Form form = FormDriver.OpenTool("Rename_Files");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "OutputPath", output);
            // Each line is 'old path|new name', with old paths relative to the input folder. The
            // second line has no separator, and the fourth names a file that does not exist.
            FormDriver.SetText(form, "NameList", "a.txt|one.txt\r\nno separator\r\nsub\\b.txt|two.txt\r\nmissing.txt|three.txt");

            FormDriver.Click(form);

            // The output is flat: sub\b.txt arrives as two.txt directly in the output folder.
            Assert.Equal(new[] { "Rename Files.csv", "one.txt", "two.txt" }, Files(output));
            Assert.Equal("b", File.ReadAllText(Path.Combine(output, "two.txt")));
            List<string[]> rows = FormDriver.ReadCsv(Path.Combine(output, "Rename Files.csv"));
            // The fifth column is empty on success. Failed rows show their first column, so the
            // two failures appear in list order between two blanks.
            Assert.Equal(new[] { "", "no separator", "", "missing.txt" }, rows.Skip(1).Select(r => r[4] == "" ? "" : r[0]));
            form.Close();
        }
    }
}
