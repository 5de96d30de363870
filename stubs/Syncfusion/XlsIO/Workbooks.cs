// Stands in for Syncfusion.XlsIO's engine, workbooks and worksheet lists; ClosedXML (NuGet) does the work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion
    {
        Xlsx
    }

    public enum ExcelOpenType
    {
        Automatic,
        ForceOpen
    }

    public enum ExcelSaveType
    {
        SaveAsXLS
    }

    /// <summary>
    /// Keeps the workbooks that its application opens or creates and closes them when disposed.
    /// </summary>
    public class ExcelEngine : IDisposable
    {
        private readonly Application application = new Application();

        public IApplication Excel
        {
            get { return application; }
        }

        public void Dispose()
        {
            application.Books.Dispose();
        }
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Open(string path);
        IWorkbook Open(string path, ExcelOpenType openType);
        IWorkbook Create();
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        IStyles Styles { get; }
        void Save();
        void SaveAs(string path, ExcelSaveType saveType);
    }

    public interface IWorksheets : IEnumerable<IWorksheet>
    {
        int Count { get; }
        IWorksheet this[int index] { get; }
        IWorksheet Create();
    }

    public interface IStyles
    {
        IStyle Add(string name);
    }

    internal class Application : IApplication
    {
        public readonly Workbooks Books = new Workbooks();

        /// <summary>
        /// Workbooks are always written as .xlsx.
        /// </summary>
        public ExcelVersion DefaultVersion { get; set; }

        public IWorkbooks Workbooks
        {
            get { return Books; }
        }
    }

    internal class Workbooks : IWorkbooks, IDisposable
    {
        private readonly List<XLWorkbook> opened = new List<XLWorkbook>();

        public IWorkbook Open(string path)
        {
            return Open(path, ExcelOpenType.Automatic);
        }

        /// <summary>
        /// Opens an Excel workbook, or a .csv file as a workbook of one sheet holding its fields as text.
        /// </summary>
        public IWorkbook Open(string path, ExcelOpenType openType)
        {
            if (!Path.GetExtension(path).Equals(".csv", StringComparison.OrdinalIgnoreCase))
            {
                return new Workbook(Keep(new XLWorkbook(path)), path);
            }
            XLWorkbook workbook = Keep(new XLWorkbook());
            ReadCsv(File.ReadAllText(path), workbook.Worksheets.Add("Sheet1"));
            return new Workbook(workbook);
        }

        /// <summary>
        /// A new workbook with three empty sheets.
        /// </summary>
        public IWorkbook Create()
        {
            XLWorkbook workbook = Keep(new XLWorkbook());
            for (int i = 0; i < 3; i++)
            {
                workbook.Worksheets.Add();
            }
            return new Workbook(workbook);
        }

        private XLWorkbook Keep(XLWorkbook workbook)
        {
            opened.Add(workbook);
            return workbook;
        }

        /// <summary>
        /// Puts each field into its cell: fields are split on commas and rows on line breaks outside
        /// double quotes, and a doubled quote inside quotes stands for one quote. A quote opens a
        /// quoted field only at the field's start; elsewhere it is a plain character.
        /// </summary>
        private static void ReadCsv(string text, IXLWorksheet sheet)
        {
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            int row = 1;
            int column = 1;
            for (int i = 0; i <= text.Length; i++)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                {
                    field.Append(c);
                    i++;
                }
                else if (c == '"' && (quoted || i == 0 || text[i - 1] == ',' || text[i - 1] == '\r' || text[i - 1] == '\n'))
                {
                    quoted = !quoted;
                }
                else if (quoted || (c != ',' && c != '\r' && c != '\n'))
                {
                    field.Append(c);
                }
                else if (c != '\n' || i == 0 || text[i - 1] != '\r')
                {
                    if (field.Length > 0)
                    {
                        sheet.Cell(row, column).Value = field.ToString();
                        field.Clear();
                    }
                    column++;
                    if (c != ',')
                    {
                        row++;
                        column = 1;
                    }
                }
            }
        }

        public void Dispose()
        {
            opened.ForEach(workbook => workbook.Dispose());
            opened.Clear();
        }
    }

    internal class Workbook : IWorkbook
    {
        private readonly XLWorkbook workbook;
        private readonly string path;

        public Workbook(XLWorkbook workbook, string path = null)
        {
            this.workbook = workbook;
            this.path = path;
            Worksheets = new Worksheets(workbook);
        }

        public IWorksheets Worksheets { get; }

        public IStyles Styles { get; } = new Styles();

        public void Save()
        {
            SaveAs(path, ExcelSaveType.SaveAsXLS);
        }

        /// <summary>
        /// Writes the workbook as .xlsx. It is written in memory first, so that a save that fails
        /// leaves the file as it was.
        /// </summary>
        public void SaveAs(string path, ExcelSaveType saveType)
        {
            MemoryStream stream = new MemoryStream();
            workbook.SaveAs(stream);
            File.WriteAllBytes(path, stream.ToArray());
        }
    }

    internal class Worksheets : IWorksheets
    {
        private readonly XLWorkbook workbook;

        public Worksheets(XLWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return workbook.Worksheets.Count; }
        }

        public IWorksheet this[int index]
        {
            get { return new Worksheet(workbook.Worksheet(index + 1)); }
        }

        public IWorksheet Create()
        {
            return new Worksheet(workbook.Worksheets.Add());
        }

        public IEnumerator<IWorksheet> GetEnumerator()
        {
            return workbook.Worksheets.Select(sheet => (IWorksheet)new Worksheet(sheet)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Styles are not kept by name: each one is applied to the cells it is given.
    /// </summary>
    internal class Styles : IStyles
    {
        public IStyle Add(string name)
        {
            return new Style();
        }
    }
}
