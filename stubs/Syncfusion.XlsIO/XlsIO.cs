// Stand-in for Syncfusion.XlsIO (paid, not served): the workbook, sheet, range, style and font members
// that the Web site calls, handed on to a ClosedXML workbook.
namespace Syncfusion.XlsIO
{
    using ClosedXML.Excel;

    public enum ExcelKnownColors
    {
        Blue = 12
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
    }

    public interface IWorksheet
    {
        IRange Range { get; }

        void InsertRow(int iRowIndex, int iRowCount);
    }

    public interface IRange
    {
        IRange this[string name] { get; }

        string Text { set; }

        IStyle CellStyle { get; }
    }

    public interface IStyle
    {
        IFont Font { get; }
    }

    public interface IFont
    {
        bool Bold { set; }

        ExcelKnownColors Color { set; }

        double Size { set; }
    }

    /// <summary>
    /// Wraps a ClosedXML workbook; the caller opens and saves it through ClosedXML.
    /// </summary>
    public class Workbook : IWorkbook, IWorksheets
    {
        private readonly XLWorkbook book;

        public Workbook(XLWorkbook book)
        {
            this.book = book;
        }

        public IWorksheets Worksheets
        {
            get { return this; }
        }

        /// <summary>
        /// Zero-based, as in XlsIO; ClosedXML counts sheets from one.
        /// </summary>
        public IWorksheet this[int index]
        {
            get { return new Worksheet(this.book.Worksheet(index + 1)); }
        }
    }

    internal class Worksheet : IWorksheet
    {
        private readonly IXLWorksheet sheet;

        public Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public IRange Range
        {
            get { return new Range(this.sheet, null); }
        }

        /// <summary>
        /// Rows at and below iRowIndex (one-based) move down by iRowCount.
        /// </summary>
        public void InsertRow(int iRowIndex, int iRowCount)
        {
            this.sheet.Row(iRowIndex).InsertRowsAbove(iRowCount);
        }
    }

    /// <summary>
    /// A range of cells; its style and font act on every cell of the range.
    /// </summary>
    internal class Range : IRange, IStyle, IFont
    {
        private readonly IXLWorksheet sheet;
        private readonly IXLRange range;

        public Range(IXLWorksheet sheet, IXLRange range)
        {
            this.sheet = sheet;
            this.range = range;
        }

        public IRange this[string name]
        {
            get { return new Range(this.sheet, this.sheet.Range(name)); }
        }

        public string Text
        {
            set { this.range.Value = value; }
        }

        public IStyle CellStyle
        {
            get { return this; }
        }

        public IFont Font
        {
            get { return this; }
        }

        public bool Bold
        {
            set { this.range.Style.Font.Bold = value; }
        }

        public ExcelKnownColors Color
        {
            set { this.range.Style.Font.FontColor = XLColor.FromName(value.ToString()); }
        }

        public double Size
        {
            set { this.range.Style.Font.FontSize = value; }
        }
    }
}
