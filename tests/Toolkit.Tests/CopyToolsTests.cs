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

            Assert.Equal(2, Directory.GetFiles(Path.Combine(output, "Batch 0001")).Length);
            Assert.Single(Directory.GetFiles(Path.Combine(output, "Batch 0002")));
            var rows = FormDriver.ReadCsv(Path.Combine(output, "Batch Files.csv"));
            Assert.Equal(new[] { "File Name", "File Path", "Batch", "Output Path" }, rows[0]);
            Assert.Equal(5, rows.Count);
            Assert.Equal("", rows.Single(r => r[0] == "skip.txt")[2]);
            form.Close();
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
