using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Toolkit.Tests
{
    public class CopyToolsTests
    {
        [Fact]
        public void BatchFilesCopiesFilesIntoNumberedBatchesAndLogsThem()
        {
            string input = FormDriver.NewFolder();
            string output = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "a.doc", "a");
            FormDriver.WriteFile(input, "sub/b.pdf", "b");
            FormDriver.WriteFile(input, "sub/deeper/c.xls", "c");
            FormDriver.WriteFile(input, "sub/skip.txt", "t");
            Form form = FormDriver.OpenTool("BatchFiles");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "OutputPath", output);
            FormDriver.Find<NumericUpDown>(form, "BatchSize").Value = 2;

            FormDriver.Click(form);

            // Three files take batches: with a batch size of 2 they fill Batch 0001 with two and
            // Batch 0002 with one, and skip.txt gets none.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(output, "Batch 0001")).Length);
            Assert.Single(Directory.GetFiles(Path.Combine(output, "Batch 0002")));
            var rows = FormDriver.ReadCsv(Path.Combine(output, "Batch Files.csv"));
            Assert.Equal(new[] { "File Name", "File Path", "Batch", "Output Path" }, rows[0]);
            // The header plus one row for each of the four files, skip.txt included with an empty
            // Batch column.
            Assert.Equal(5, rows.Count);
            Assert.Equal("", rows.Single(r => r[0] == "skip.txt")[2]);
            form.Close();
        }

        [Fact]
        public void CopyByMD5CopiesTheFilesWhoseHashIsListed()
        {
            string input = FormDriver.NewFolder();
            string output = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "one.txt", "one");
            FormDriver.WriteFile(input, "sub/two.txt", "two");
            FormDriver.WriteFile(input, "sub/deeper/three.txt", "three");
            Form form = FormDriver.OpenTool("CopyByMD5");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "OutputPath", output);
            // The MD5 sums of "two" and "three", the first in capitals with spaces around it.
            FormDriver.SetText(form, "MD5List", " B8A9F715DBB64FD5C56E7783C6820A61 \r\n\r\n35d6d33467aae9a2e3dccb4b6b027878");

            FormDriver.Click(form);

            Assert.Equal("two", File.ReadAllText(Path.Combine(output, "sub", "two.txt")));
            Assert.Equal("three", File.ReadAllText(Path.Combine(output, "sub", "deeper", "three.txt")));
            Assert.False(File.Exists(Path.Combine(output, "one.txt")));
            var rows = FormDriver.ReadCsv(Path.Combine(output, "Copy By MD5.csv"));
            // Sorted because the search order is not fixed: one.txt is logged with a blank here
            // and the two listed files with YES.
            Assert.Equal(new[] { "", "YES", "YES" }, rows.Skip(1).Select(r => r[3]).OrderBy(m => m));

            // Flat, with "two.txt" already there: skipped with rename off, then renamed with it on.
            FormDriver.WriteFile(output, "two.txt", "old");
            FormDriver.Find<CheckBox>(form, "RetainSubFolders").Checked = false;
            FormDriver.Find<CheckBox>(form, "RenameFilesBox").Checked = false;
            FormDriver.Click(form);
            Assert.Equal("three", File.ReadAllText(Path.Combine(output, "three.txt")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(output, "two.txt")));
            rows = FormDriver.ReadCsv(Path.Combine(output, "Copy By MD5.csv"));
            // Single also shows that this run's log replaced the first run's, which had its own
            // row for two.
            Assert.Equal("Duplicate file name, file skipped.", rows.Single(r => r[0] == "two")[4]);
            FormDriver.Find<CheckBox>(form, "RenameFilesBox").Checked = true;
            FormDriver.Click(form);
            // The renamed copy takes _(1) before the extension.
            Assert.Equal("two", File.ReadAllText(Path.Combine(output, "two_(1).txt")));
            form.Close();
        }

        [Fact]
        public void CopyByFileNameRenamesClashesWhenFlattening()
        {
            string input = FormDriver.NewFolder();
            string output = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "a/report.pdf", "a");
            FormDriver.WriteFile(input, "b/c/report.pdf", "b");
            FormDriver.WriteFile(input, "b/other.pdf", "o");
            Form form = FormDriver.OpenTool("Copy_By_File_Name");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "OutputPath", output);
            // Each report matches both terms, and is copied once, under the first.
            FormDriver.SetText(form, "NameList", "report\nrep");
            FormDriver.Find<CheckBox>(form, "RetainSubFolders").Checked = false;

            FormDriver.Click(form);

            // Sorted because which of the two reports keeps its name depends on search order;
            // other.pdf matches neither term.
            Assert.Equal(new[] { "report.pdf", "report_(1).pdf" }, Directory.GetFiles(output, "*.pdf").Select(Path.GetFileName).OrderBy(n => n));
            var rows = FormDriver.ReadCsv(Path.Combine(output, "Copy By File Name.csv"));
            // Two rows, both under the first term: other.pdf is not logged and no report is logged
            // twice.
            Assert.Equal(new[] { "report", "report" }, rows.Skip(1).Select(r => r[0]));
        }

        [Fact]
        public void CopyByFolderPathSkipsClashesWhenRenameIsOff()
        {
            string input = FormDriver.NewFolder();
            string output = FormDriver.NewFolder();
            string first = FormDriver.WriteFile(input, "a/x.doc", "a");
            string second = FormDriver.WriteFile(input, "b/x.doc", "b");
            Form form = FormDriver.OpenTool("Copy_By_Folder_Path");
            FormDriver.SetText(form, "OutputPath", output);
            FormDriver.SetText(form, "NameList", first + "\r\n" + second);
            FormDriver.Find<CheckBox>(form, "RenameFilesBox").Checked = false;

            FormDriver.Click(form);

            // The first path listed is copied, and the second clashes with it in the flat output.
            Assert.Equal("a", File.ReadAllText(Path.Combine(output, "x.doc")));
            var rows = FormDriver.ReadCsv(Path.Combine(output, "Copy By Folder Path.csv"));
            // Row 2 is the second listed path, after the header and the first.
            Assert.Equal("Duplicate file name, file skipped.", rows[2][2]);
        }

        [Fact]
        public void CopyIntoDiscoveryFolderStructureMovesEachFileIntoItsIdFolders()
        {
            string input = FormDriver.NewFolder();
            FormDriver.WriteFile(input, "in/ABC.0001.0002.0003.pdf", "x");
            Form form = FormDriver.OpenTool("Copy_Into_Discovery_Folder_Structure");
            FormDriver.SetText(form, "InputPath", input);

            FormDriver.Click(form);

            // The first three dot-separated parts become folders under the input path, and the
            // last part does not.
            Assert.True(File.Exists(Path.Combine(input, "ABC", "0001", "0002", "ABC.0001.0002.0003.pdf")));
            // The file is moved, not copied.
            Assert.False(File.Exists(Path.Combine(input, "in", "ABC.0001.0002.0003.pdf")));
        }

        [Fact]
        public void AToolRefusesAnEmptyInputPath()
        {
            Form form = FormDriver.OpenTool("BatchFiles");

            FormDriver.Click(form);

            Assert.Equal("Input path not found.", FormDriver.Messages.First());
            form.Close();
        }
    }
}
