// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel), which can't be had here.
// Only the members the add-in calls, over a real .xlsx workbook read and written with ClosedXML.
namespace Microsoft.Office.Interop.Excel
{
    using System.Collections.Generic;
    using System.Linq;
    using ClosedXML.Excel;

    public enum XlCellType { xlCellTypeVisible = 12 }

    public class _Application
    {
        internal const string AddinsKey = @"Software\Microsoft\Office\Excel\Addins";
        internal readonly List<AddinExpress.MSO.ADXAddinModule> AddIns = new List<AddinExpress.MSO.ADXAddinModule>();
        /// <summary>What Range.Copy put on the clipboard: rows of cell values and number formats.</summary>
        internal List<(object Value, string Format)[]> Clipboard;
        public Workbook ActiveWorkbook { get; set; }
        public bool ScreenUpdating { get; set; } = true;
        public object Selection => (ActiveWorkbook?.ActiveSheet as Worksheet)?.Selection;
    }

    public class Workbook
    {
        internal readonly _Application App;
        internal readonly XLWorkbook Book;
        public Workbook(_Application app, string path)
        {
            App = app;
            Book = new XLWorkbook(path);
            Worksheets = Book.Worksheets.Select(w => new Worksheet(this, w)).ToList();
            ActiveSheet = Worksheets[0];
        }
        public List<Worksheet> Worksheets { get; }
        public object ActiveSheet { get; set; }
    }

    public class Worksheet
    {
        internal readonly Workbook Book;
        internal readonly IXLWorksheet Ws;
        internal Range Selection;
        public Worksheet(Workbook book, IXLWorksheet ws)
        {
            Book = book;
            Ws = ws;
            Selection = get_Range("A1", null);
        }
        public string Name => Ws.Name;
        public Range Cells => new Range(this, new[] { Ws.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber) });
        public Range Rows => Cells.Rows;
        public Range Columns => Cells.Columns;
        public Range UsedRange => new Range(this, new[] { Ws.RangeUsed() ?? Ws.Range("A1") });
        /// <summary>An address such as "A1" or "D1:E1,G1", or the rectangle from one Range to another.</summary>
        public Range get_Range(object Cell1, object Cell2) => Cells.get_Range(Cell1, Cell2);

        /// <summary>Writes the clipboard's values and number formats at the top-left of this sheet's selection.</summary>
        public void Paste(object Destination, object Link)
        {
            // Destination and Link are ignored, and the values always land at the top-left cell of
            // the sheet's selection, unlike Excel, which pastes into Destination when one is
            // given. With nothing copied, the call does nothing.
            var clip = Book.App.Clipboard;
            if (clip == null) return;
            IXLCell at = Selection.First.FirstCell();
            for (int r = 0; r < clip.Count; r++)
                for (int c = 0; c < clip[r].Length; c++)
                {
                    IXLCell cell = Ws.Cell(at.Address.RowNumber + r, at.Address.ColumnNumber + c);
                    // Only values and number formats are written, unlike Excel's paste, which also
                    // carries formulas, fonts, fills and borders.
                    cell.Value = clip[r][c].Value;
                    cell.Style.NumberFormat.Format = clip[r][c].Format;
                }
        }
    }

    public class Comment
    {
        private readonly string text;
        internal Comment(string text) { this.text = text; }
        /// <summary>
        /// All three arguments are ignored and the stored text is returned, unlike Excel, where
        /// passing Text sets the comment's text.
        /// </summary>
        public string Text(object Text, object Start, object Overwrite) => text;
    }

    public class Range
    {
        internal enum Taken { Cells, Rows, Columns }
        private readonly Worksheet sheet;
        private readonly List<IXLRange> areas;
        private readonly Taken taken;
        internal Range(Worksheet sheet, IEnumerable<IXLRange> areas, Taken taken = Taken.Cells)
        {
            this.sheet = sheet;
            this.areas = areas.ToList();
            this.taken = taken;
        }
        internal IXLRange First => areas[0];
        private int Row0 => First.RangeAddress.FirstAddress.RowNumber;
        private int Col0 => First.RangeAddress.FirstAddress.ColumnNumber;

        /// <summary>Rows, columns or cells of this range counted from 1, relative to its first area.</summary>
        private Range Part(int r1, int c1, int r2, int c2, Taken t = Taken.Cells) =>
            new Range(sheet, new[] { sheet.Ws.Range(Row0 + r1 - 1, Col0 + c1 - 1, Row0 + r2 - 1, Col0 + c2 - 1) }, t);

        /// <summary>Excel's default member: [i, Missing] is the i-th row, column or cell as the range was
        /// taken; [r, c] the cell relative to the range; ["A:B", Missing] whole columns.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                if (RowIndex is string a)
                    return new Range(sheet, new[] { sheet.Ws.Range(a.Contains(":") ? a : a + ":" + a) }, taken);
                int i = System.Convert.ToInt32(RowIndex);
                int rows = First.RowCount(), cols = First.ColumnCount();
                if (ColumnIndex is int c) return Part(i, c, i, c);
                if (taken == Taken.Rows) return Part(i, 1, i, cols, Taken.Rows);
                if (taken == Taken.Columns) return Part(1, i, rows, i, Taken.Columns);
                return Part((i - 1) / cols + 1, (i - 1) % cols + 1, (i - 1) / cols + 1, (i - 1) % cols + 1);
            }
        }
        public Range Rows => new Range(sheet, areas, Taken.Rows);
        public Range Columns => new Range(sheet, areas, Taken.Columns);
        public Range Cells => new Range(sheet, areas);
        public int Count => taken == Taken.Rows ? First.RowCount()
            : taken == Taken.Columns ? First.ColumnCount() : areas.Sum(a => a.RowCount() * a.ColumnCount());
        public int Column => Col0;
        public IEnumerable<Range> Areas => areas.Select(a => new Range(sheet, new[] { a }));
        public Range EntireColumn => new Range(sheet, areas.Select(a => sheet.Ws.Range(1,
            a.RangeAddress.FirstAddress.ColumnNumber, XLHelper.MaxRowNumber, a.RangeAddress.LastAddress.ColumnNumber)), Taken.Columns);

        /// <summary>Whole columns when taken as columns, else the rows; read from the first.</summary>
        public object Hidden
        {
            get { return taken == Taken.Columns ? sheet.Ws.Column(Col0).IsHidden : sheet.Ws.Row(Row0).IsHidden; }
            set
            {
                foreach (IXLRange a in areas)
                {
                    var ad = a.RangeAddress;
                    if (taken == Taken.Columns)
                    {
                        var cs = sheet.Ws.Columns(ad.FirstAddress.ColumnNumber, ad.LastAddress.ColumnNumber);
                        if ((bool)value) cs.Hide(); else cs.Unhide();
                    }
                    else
                    {
                        var rs = sheet.Ws.Rows(ad.FirstAddress.RowNumber, ad.LastAddress.RowNumber);
                        if ((bool)value) rs.Hide(); else rs.Unhide();
                    }
                }
            }
        }

        /// <summary>The first cell's value: null when empty, a double for a number, a string for text.</summary>
        public object Value => ValueOf(First.FirstCell());
        private static object ValueOf(IXLCell c) => c.Value as string == "" ? null : c.Value;
        private static string FormatOf(IXLCell c)
        {
            IXLNumberFormat f = c.Style.NumberFormat;
            return f.Format == "" && f.NumberFormatId == 0 ? "General" : f.Format;
        }
        public object NumberFormat
        {
            get { return FormatOf(First.FirstCell()); }
            set { foreach (IXLRange a in areas) a.Style.NumberFormat.Format = (string)value; }
        }
        public Range get_Range(object Cell1, object Cell2)
        {
            if (Cell1 is string a) return new Range(sheet, a.Split(',').Select(x => sheet.Ws.Range(x)));
            IXLRange p = ((Range)Cell1).First, q = (Cell2 as Range)?.First ?? p;
            return new Range(sheet, new[] { sheet.Ws.Range(p.FirstCell().Address, q.LastCell().Address) });
        }
        public Range SpecialCells(XlCellType Type) =>
            new Range(sheet, areas.SelectMany(a => a.Cells())
                .Where(c => !c.WorksheetRow().IsHidden && !c.WorksheetColumn().IsHidden).Select(c => c.AsRange()));

        /// <summary>Puts the cells on the clipboard as one block, rows and columns not in the range left out.</summary>
        public void Copy(object Destination)
        {
            // Destination is ignored, so the cells always go to the clipboard, unlike Excel, which
            // copies straight into Destination when one is given.
            var cells = areas.SelectMany(a => a.Cells()).ToList();
            var cols = cells.Select(c => c.Address.ColumnNumber).Distinct().OrderBy(n => n).ToList();
            sheet.Book.App.Clipboard = cells.Select(c => c.Address.RowNumber).Distinct().OrderBy(n => n)
                .Select(r => cols.Select(c => sheet.Ws.Cell(r, c)).Select(c => ((object)c.Value, FormatOf(c))).ToArray()).ToList();
        }
        public Comment Comment => First.FirstCell().HasComment ? new Comment(First.FirstCell().Comment.Text) : null;
    }
}
