using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Toolkit.Tests
{
    /// <summary>
    /// Drives the tool windows as a user does: opens a tool from the main window, fills its boxes,
    /// clicks Run and pumps messages until the run ends. Message boxes are closed as they come up,
    /// and their text is kept in Messages.
    /// </summary>
    internal static class FormDriver
    {
        public static readonly List<string> Messages = new List<string>();
        private static Swift_Toolkit.MainWindow mainWindow;

        public static Form OpenTool(string name)
        {
            if (mainWindow == null || mainWindow.IsDisposed)
            {
                mainWindow = new Swift_Toolkit.MainWindow();
                mainWindow.Show();
            }
            ((Button)mainWindow.Controls.Find(name, true).Single()).PerformClick();
            Form tool = Application.OpenForms.Cast<Form>().Last();
            Assert.Equal(name, tool.GetType().Name);
            Pump(200);
            return tool;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void SetText(Form form, string name, string text)
        {
            Find<Control>(form, name).Text = text;
        }

        /// <summary>
        /// Clicks the button and pumps until the run it starts has ended: the button has been
        /// disabled and enabled again, or a message box has come up and the button is enabled.
        /// </summary>
        public static void Click(Form form, string name = "Run", int timeoutSeconds = 120)
        {
            Messages.Clear();
            Button run = Find<Button>(form, name);
            bool disabled = false;
            // A quick run may disable and enable the button between two looks at it.
            EventHandler noteDisabled = (sender, e) => disabled |= !run.Enabled;
            run.EnabledChanged += noteDisabled;
            Stopwatch watch = Stopwatch.StartNew();
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += (sender, e) => CloseMessageBoxes();
                closer.Start();
                run.PerformClick();
                while (true)
                {
                    Pump(50);
                    if (run.Enabled && (disabled || Messages.Count > 0))
                    {
                        Pump(300);
                        if (run.Enabled)
                        {
                            break;
                        }
                    }
                    if (watch.Elapsed.TotalSeconds > timeoutSeconds)
                    {
                        throw new TimeoutException(name + " did not finish; messages: " + string.Join(" | ", Messages));
                    }
                }
            }
            run.EnabledChanged -= noteDisabled;
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                CloseMessageBoxes();
                Thread.Sleep(10);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        private static void CloseMessageBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                string text = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(field => field.FieldType == typeof(string))
                    .Select(field => (string)field.GetValue(box))
                    .FirstOrDefault(value => !string.IsNullOrEmpty(value) && value != box.Text);
                Messages.Add(text);
                box.Close();
            }
        }

        /// <summary>
        /// A new empty folder for a test's files.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "toolkit-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string WriteFile(string folder, string relativePath, string text)
        {
            string path = Path.Combine(folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Writes a PDF with one paragraph of text on each page.
        /// </summary>
        public static void WritePdf(string path, params string[] pages)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
            {
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
                document.Open();
                foreach (string page in pages)
                {
                    document.NewPage();
                    document.Add(new iTextSharp.text.Paragraph(page));
                }
                document.Close();
            }
        }

        /// <summary>
        /// The rows of a CSV file that the tools wrote, header first, split on commas outside quotes.
        /// </summary>
        public static List<string[]> ReadCsv(string path)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(path))
            {
                List<string> fields = new List<string>();
                string field = "";
                bool quoted = false;
                for (int i = 0; i < line.Length; i++)
                {
                    char c = line[i];
                    if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        field += '"';
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = !quoted;
                    }
                    else if (c == ',' && !quoted)
                    {
                        fields.Add(field);
                        field = "";
                    }
                    else
                    {
                        field += c;
                    }
                }
                fields.Add(field);
                rows.Add(fields.ToArray());
            }
            return rows;
        }
    }
}
