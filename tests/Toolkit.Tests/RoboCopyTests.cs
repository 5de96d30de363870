/*
 * Runs the RoboCopy tool twice on one form, changing one file between the runs, and checks both
 * the copy and its log. Files at every depth and an empty folder must reach the output, the
 * changed file's new content must arrive, and Copy Log.txt in the output must end with a started
 * line and a line naming the changed source file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Toolkit.Tests
{
    public class RoboCopyTests
    {
        [Fact]
        public void RoboCopyCopiesTheTreeThenOnlyTheChangedFile()
        {
            string input = FormDriver.NewFolder();
            // The "Copy" folder does not exist yet, so the tool must create it.
            string output = Path.Combine(FormDriver.NewFolder(), "Copy");
            FormDriver.WriteFile(input, "a.txt", "a");
            FormDriver.WriteFile(input, "sub/b.txt", "b");
            FormDriver.WriteFile(input, "sub/deeper/c.txt", "c");
            Directory.CreateDirectory(Path.Combine(input, "sub/empty"));
            Form form = FormDriver.OpenTool("RoboCopy");
            FormDriver.SetText(form, "InputPath", input);
            FormDriver.SetText(form, "OutputPath", output);

            FormDriver.Click(form);
            FormDriver.WriteFile(input, "sub/b.txt", "b changed");
            FormDriver.Click(form);

            Assert.Equal("Check Copy Log.txt for any errors or issues.", FormDriver.Messages.Single());
            Assert.Equal("c", File.ReadAllText(Path.Combine(output, "sub/deeper/c.txt")));
            Assert.Equal("b changed", File.ReadAllText(Path.Combine(output, "sub/b.txt")));
            Assert.True(Directory.Exists(Path.Combine(output, "sub/empty")));
            string[] log = File.ReadAllLines(Path.Combine(output, "Copy Log.txt"));
            // Six lines in all: the fifth starts with "Started" and the last names only sub/b.txt,
            // the one file changed before the second run.
            Assert.Equal(6, log.Length);
            Assert.StartsWith("Started", log[4]);
            Assert.EndsWith(Path.Combine(input, "sub/b.txt"), log[5]);
            form.Close();
        }
    }
}
