// Stands in for Syncfusion.XlsIO's worksheets, ranges, styles, links and tables; ClosedXML (NuGet) does the work.
using System;
using System.Globalization;
using System.Linq;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public enum ExcelFindType
    {
        Text
    }

    public enum ExcelFindOptions
    {
        MatchCase
    }

    public enum ExcelHyperLinkType
    {
        File
    }

    /// <summary>
    /// Colours by their index in Excel's palette.
    /// </summary>
    public enum ExcelKnownColors
    {
        Black = 8,
        White = 9
    }

    public interface IWorksheet
    {
        string Name { get; }
        IRange UsedRange { get; }
        IRange[] UsedCells { get; }
        IRange Range { get; }
        IRange this[string address] { get; }
        IHyperLinks HyperLinks { get; }
        IListObjects ListObjects { get; }
        IRange[] FindAll(string findValue, ExcelFindType flags, ExcelFindOptions findOptions);
    }

    public interface IRange
    {
        string Address { get; }
        int Row { get; }
        int Column { get; }
        string Text { get; }
        string Value { set; }
        IStyle CellStyle { set; }
        bool WrapText { set; }
        IRange[] Columns { get; }
        IRange this[string address] { get; }
        IRange this[int row, int column] { get; }
        void AutofitColumns();
        void AutofitRows();
    }

    public interface IStyle
    {
        IFont Font { get; }
        System.Drawing.Color Color { get; set; }
    }

    public interface IFont
    {
        ExcelKnownColors Color { get; set; }
        string FontName { get; set; }
        double Size { get; set; }
        bool Bold { get; set; }
    }

    public interface IHyperLinks
    {
        void Add(IRange range, ExcelHyperLinkType type, string address, string screenTip);
    }

    public interface IListObjects
    {
        IListObject Create(string name, IRange range);
    }

    public interface IListObject
    {
    }

    internal class Worksheet : IWorksheet, IHyperLinks, IListObjects
    {
        private readonly IXLWorksheet sheet;

        public Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public string Name
        {
            get { return sheet.Name; }
        }

        /// <summary>
        /// From the first to the last cell with contents; A1 on an empty sheet.
        /// </summary>
        public IRange UsedRange
        {
            get { return new Range(sheet.RangeUsed() ?? sheet.Range("A1")); }
        }

        public IRange[] UsedCells
        {
            get { return sheet.CellsUsed().Select(cell => (IRange)new Range(cell.AsRange())).ToArray(); }
        }

        public IRange Range
        {
            get { return new Range(sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); }
        }

        public IRange this[string address]
        {
            get { return Range[address]; }
        }

        public IHyperLinks HyperLinks
        {
            get { return this; }
        }

        public IListObjects ListObjects
        {
            get { return this; }
        }

        /// <summary>
        /// The cells whose text holds the value, matching case; null when there are none.
        /// </summary>
        public IRange[] FindAll(string findValue, ExcelFindType flags, ExcelFindOptions findOptions)
        {
            IRange[] found = UsedCells.Where(cell => cell.Text.Contains(findValue)).ToArray();
            return found.Length == 0 ? null : found;
        }

        /// <summary>
        /// Links each cell of the range to the file at the address, relative to the workbook's folder.
        /// </summary>
        void IHyperLinks.Add(IRange range, ExcelHyperLinkType type, string address, string screenTip)
        {
            foreach (IXLCell cell in ((Range)range).Cells.Cells())
            {
                cell.SetHyperlink(new XLHyperlink(new Uri(address, UriKind.RelativeOrAbsolute), screenTip));
            }
        }

        /// <summary>
        /// Makes the range a table whose first row is its header; a name already taken in the
        /// workbook gets a number added.
        /// </summary>
        IListObject IListObjects.Create(string name, IRange range)
        {
            string tableName = name;
            for (int number = 2; sheet.Workbook.Worksheets.Any(other => other.Tables.Contains(tableName)); number++)
            {
                tableName = name + number;
            }
            ((Range)range).Cells.CreateTable(tableName);
            return new ListObject();
        }

        private class ListObject : IListObject
        {
        }
    }

    internal class Range : IRange
    {
        public readonly IXLRange Cells;

        public Range(IXLRange cells)
        {
            Cells = cells;
        }

        /// <summary>
        /// Such as "B2", or "A1:C3" for more than one cell.
        /// </summary>
        public string Address
        {
            get { return Cells.RangeAddress.FirstAddress.Equals(Cells.RangeAddress.LastAddress) ? Cells.RangeAddress.FirstAddress.ToString() : Cells.RangeAddress.ToString(); }
        }

        public int Row
        {
            get { return Cells.RangeAddress.FirstAddress.RowNumber; }
        }

        public int Column
        {
            get { return Cells.RangeAddress.FirstAddress.ColumnNumber; }
        }

        /// <summary>
        /// The first cell's value as it is shown.
        /// </summary>
        public string Text
        {
            get { return Cells.FirstCell().GetFormattedString(CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Sets every cell to the text; null leaves them blank.
        /// </summary>
        public string Value
        {
            set { Cells.Value = value == null ? Blank.Value : value; }
        }

        /// <summary>
        /// Gives every cell the style's font and fill; a style without a colour leaves no fill.
        /// </summary>
        public IStyle CellStyle
        {
            set
            {
                Cells.Style.Font.FontColor = XLColor.FromIndex((int)value.Font.Color);
                Cells.Style.Font.FontName = value.Font.FontName;
                Cells.Style.Font.FontSize = value.Font.Size;
                Cells.Style.Font.Bold = value.Font.Bold;
                Cells.Style.Fill.BackgroundColor = value.Color.IsEmpty ? XLColor.NoColor : XLColor.FromColor(value.Color);
            }
        }

        public bool WrapText
        {
            set { Cells.Style.Alignment.WrapText = value; }
        }

        public IRange[] Columns
        {
            get { return Cells.Columns().Select(column => (IRange)new Range(column.AsRange())).ToArray(); }
        }

        public IRange this[string address]
        {
            get { return new Range(Cells.Worksheet.Range(address)); }
        }

        public IRange this[int row, int column]
        {
            get { return new Range(Cells.Worksheet.Cell(row, column).AsRange()); }
        }

        /// <summary>
        /// Widens or narrows the range's columns to fit the text of its rows.
        /// </summary>
        public void AutofitColumns()
        {
            IXLRangeAddress address = Cells.RangeAddress;
            Cells.Worksheet.Columns(address.FirstAddress.ColumnNumber, address.LastAddress.ColumnNumber)
                .AdjustToContents(address.FirstAddress.RowNumber, address.LastAddress.RowNumber);
        }

        /// <summary>
        /// Sets the range's rows to the height of the text of its columns.
        /// </summary>
        public void AutofitRows()
        {
            IXLRangeAddress address = Cells.RangeAddress;
            Cells.Worksheet.Rows(address.FirstAddress.RowNumber, address.LastAddress.RowNumber)
                .AdjustToContents(address.FirstAddress.ColumnNumber, address.LastAddress.ColumnNumber);
        }
    }

    internal class Style : IStyle
    {
        public IFont Font { get; } = new StyleFont();

        public System.Drawing.Color Color { get; set; }

        /// <summary>
        /// Excel's normal font until it is set.
        /// </summary>
        private class StyleFont : IFont
        {
            public ExcelKnownColors Color { get; set; } = ExcelKnownColors.Black;

            public string FontName { get; set; } = "Calibri";

            public double Size { get; set; } = 11;

            public bool Bold { get; set; }
        }
    }
}
