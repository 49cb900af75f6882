// Stand-in for Syncfusion.Pdf.Grid.PdfGrid: a table bound to a list of objects (a column per
// simple public property, a header row of the property names, a row per item), with per-cell
// fonts, paddings and formats and the GridTable4Accent1 look; drawn row by row through PDFsharp.

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Grid
{
    public enum PdfGridBuiltinStyle
    {
        /// <summary>
        /// This stub defines only GridTable4Accent1, while the library's PdfGridBuiltinStyle offers
        /// many more table styles; here the style is only stored by ApplyBuiltinStyle and read when
        /// Draw builds each row.
        /// </summary>
        GridTable4Accent1
    }

    public class PdfPaddings
    {
        public PdfPaddings(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
    }

    public class PdfGrid
    {
        private object dataSource;
        private PdfGridBuiltinStyle? builtinStyle;

        public PdfGrid()
        {
            Columns = new PdfGridColumnCollection();
            Headers = new PdfGridRowCollection();
            Rows = new PdfGridRowCollection();
        }

        public PdfGridColumnCollection Columns { get; }
        public PdfGridRowCollection Headers { get; }
        public PdfGridRowCollection Rows { get; }

        /// <summary>
        /// Setting it makes the columns, the header row and the rows anew from the items.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                List<PropertyInfo> properties = TableLayout.Bind(value, out List<object> items);
                Columns.Items.Clear();
                Headers.Items.Clear();
                Rows.Items.Clear();
                if (properties.Count == 0)
                    return;
                foreach (PropertyInfo property in properties)
                    Columns.Items.Add(new PdfGridColumn());
                Headers.Items.Add(new PdfGridRow(properties.Select(p => (object)p.Name)));
                foreach (object item in items)
                    Rows.Items.Add(new PdfGridRow(properties.Select(p => (object)TableLayout.ValueText(p, item))));
            }
        }

        public void ApplyBuiltinStyle(PdfGridBuiltinStyle style)
        {
            builtinStyle = style;
        }

        public PdfLayoutResult Draw(PdfPage page, PointF location)
        {
            float client = page.GetClientSize().Width - location.X;
            float fixedWidth = Columns.Items.Where(c => c.Width > 0).Sum(c => c.Width);
            int autoCount = Columns.Items.Count(c => c.Width <= 0);
            float autoWidth = autoCount == 0 ? 0 : System.Math.Max(0, client - fixedWidth) / autoCount;
            float[] widths = Columns.Items.Select(c => c.Width > 0 ? c.Width : autoWidth).ToArray();

            List<TableRow> header = Headers.Items.Select(r => ToTableRow(r, true, 0)).ToList();
            List<TableRow> body = Rows.Items.Select((r, i) => ToTableRow(r, false, i)).ToList();
            return TableLayout.Draw(page, location, widths, header, body, false, true);
        }

        /// <summary>
        /// GridTable4Accent1: a blue header row with white text, light blue bands on every other
        /// row, and light blue borders. Without a built-in style, black borders only.
        /// </summary>
        private TableRow ToTableRow(PdfGridRow row, bool isHeader, int index)
        {
            var accent = new PdfColor(68, 114, 196);
            var result = new TableRow { MinHeight = row.Height };
            foreach (PdfGridCell cell in row.Cells.Items)
            {
                PdfPaddings padding = cell.Style.CellPadding ?? new PdfPaddings(1, 1, 1, 1);
                var tableCell = new TableCell
                {
                    Text = cell.Value?.ToString() ?? string.Empty,
                    Font = cell.Style.Font ?? TextLayout.DefaultFont,
                    Format = cell.StringFormat,
                    PadLeft = padding.Left,
                    PadRight = padding.Right,
                    PadTop = padding.Top,
                    PadBottom = padding.Bottom,
                    Border = new PdfPen(new PdfColor(0, 0, 0), 0.5f)
                };
                if (builtinStyle == PdfGridBuiltinStyle.GridTable4Accent1)
                {
                    tableCell.Border = new PdfPen(new PdfColor(142, 170, 219), 0.5f);
                    if (isHeader)
                    {
                        tableCell.Background = new PdfSolidBrush(accent);
                        tableCell.TextBrush = PdfBrushes.White;
                    }
                    else if (index % 2 == 0)
                    {
                        tableCell.Background = new PdfSolidBrush(new PdfColor(217, 226, 243));
                    }
                }
                result.Cells.Add(tableCell);
            }
            return result;
        }
    }

    public class PdfGridColumn
    {
        /// <summary>
        /// The width in points; 0 shares the client width left by the other columns.
        /// </summary>
        public float Width { get; set; }
    }

    public class PdfGridColumnCollection
    {
        internal readonly List<PdfGridColumn> Items = new List<PdfGridColumn>();

        public int Count => Items.Count;
        public PdfGridColumn this[int index] => Items[index];
    }

    public class PdfGridRow
    {
        internal PdfGridRow(IEnumerable<object> values)
        {
            Cells = new PdfGridCellCollection();
            foreach (object value in values)
                Cells.Items.Add(new PdfGridCell { Value = value });
        }

        /// <summary>
        /// The least height of the row; a cell whose text needs more makes it taller.
        /// </summary>
        public float Height { get; set; }
        public PdfGridCellCollection Cells { get; }
    }

    public class PdfGridRowCollection
    {
        internal readonly List<PdfGridRow> Items = new List<PdfGridRow>();

        public int Count => Items.Count;
        public PdfGridRow this[int index] => Items[index];
    }

    public class PdfGridCell
    {
        public PdfGridCell()
        {
            Style = new PdfGridCellStyle();
        }

        public object Value { get; set; }
        public PdfStringFormat StringFormat { get; set; }
        public PdfGridCellStyle Style { get; set; }
    }

    public class PdfGridCellCollection
    {
        internal readonly List<PdfGridCell> Items = new List<PdfGridCell>();

        public int Count => Items.Count;
        public PdfGridCell this[int index] => Items[index];
    }

    /// <summary>
    /// This stub's cell style carries only the padding and the font, while the library's
    /// PdfGridCellStyle also has a background brush, a text brush, borders and a string format;
    /// here backgrounds, text colour and borders come only from the built-in style in ToTableRow.
    /// </summary>
    public class PdfGridCellStyle
    {
        public PdfPaddings CellPadding { get; set; }
        public PdfFont Font { get; set; }
    }
}
