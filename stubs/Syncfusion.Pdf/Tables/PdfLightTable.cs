// Stand-in for Syncfusion.Pdf.Tables.PdfLightTable: a table bound to a list of objects (a column
// per simple public property, captions from the property names) with header, default and
// alternate cell styles, drawn row by row through PDFsharp and paginated when asked.

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Tables
{
    /// <summary>
    /// This stub defines only ColumnCaptions, and Draw never reads HeaderSource: the header row,
    /// when ShowHeader is set, always comes from the column names. The library's enum also has
    /// Rows, which takes header rows from the data.
    /// </summary>
    public enum PdfHeaderSource
    {
        ColumnCaptions
    }

    public class PdfCellStyle
    {
        public PdfCellStyle()
        {
        }

        public PdfCellStyle(PdfFont font, PdfBrush textBrush, PdfPen borderPen)
        {
            Font = font;
            TextBrush = textBrush;
            BorderPen = borderPen;
        }

        public PdfFont Font { get; set; }
        public PdfBrush TextBrush { get; set; }
        public PdfBrush BackgroundBrush { get; set; }
        public PdfPen BorderPen { get; set; }
        public PdfStringFormat StringFormat { get; set; }
    }

    public class PdfLightTableStyle
    {
        public PdfLightTableStyle()
        {
            DefaultStyle = new PdfCellStyle();
        }

        public PdfCellStyle DefaultStyle { get; set; }
        public PdfCellStyle AlternateStyle { get; set; }
        public PdfCellStyle HeaderStyle { get; set; }
        public bool ShowHeader { get; set; }
        public bool RepeatHeader { get; set; }
        public PdfHeaderSource HeaderSource { get; set; }
        public PdfPen BorderPen { get; set; }
        public float CellPadding { get; set; }
    }

    public class PdfColumn
    {
        internal PdfColumn(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; set; }

        /// <summary>
        /// The column's share of the table width: widths are scaled together to fill the client
        /// width; 0 takes an even share.
        /// </summary>
        public float Width { get; set; }
    }

    public class PdfColumnCollection
    {
        internal readonly List<PdfColumn> Items = new List<PdfColumn>();

        public int Count => Items.Count;
        public PdfColumn this[int index] => Items[index];
    }

    public class PdfLightTable
    {
        private object dataSource;
        private List<PropertyInfo> properties = new List<PropertyInfo>();
        private List<object> items = new List<object>();

        public PdfLightTable()
        {
            Columns = new PdfColumnCollection();
            Style = new PdfLightTableStyle();
        }

        public PdfColumnCollection Columns { get; }
        public PdfLightTableStyle Style { get; }

        /// <summary>
        /// Setting it makes the columns anew from the items' type.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                properties = TableLayout.Bind(value, out items);
                Columns.Items.Clear();
                foreach (PropertyInfo property in properties)
                    Columns.Items.Add(new PdfColumn(property.Name));
            }
        }

        public PdfLayoutResult Draw(PdfPage page, PointF location, PdfLayoutFormat format)
        {
            float client = page.GetClientSize().Width - location.X;
            float even = Columns.Count == 0 ? 0 : client / Columns.Count;
            float[] widths = Columns.Items.Select(c => c.Width > 0 ? c.Width : even).ToArray();
            float total = widths.Sum();
            if (total > 0)
                widths = widths.Select(w => w * client / total).ToArray();

            var header = new List<TableRow>();
            if (Style.ShowHeader)
                header.Add(ToTableRow(Columns.Items.Select(c => c.ColumnName), Style.HeaderStyle));
            var body = new List<TableRow>();
            for (int i = 0; i < items.Count; i++)
            {
                PdfCellStyle style = i % 2 == 1 && Style.AlternateStyle != null ? Style.AlternateStyle : Style.DefaultStyle;
                object item = items[i];
                body.Add(ToTableRow(properties.Select(p => TableLayout.ValueText(p, item)), style));
            }
            bool paginate = format == null || format.Layout == PdfLayoutType.Paginate;
            return TableLayout.Draw(page, location, widths, header, body, Style.RepeatHeader, paginate);
        }

        private TableRow ToTableRow(IEnumerable<string> values, PdfCellStyle style)
        {
            style = style ?? Style.DefaultStyle;
            var row = new TableRow();
            foreach (string value in values)
            {
                row.Cells.Add(new TableCell
                {
                    Text = value,
                    Font = style?.Font ?? Style.DefaultStyle?.Font ?? TextLayout.DefaultFont,
                    TextBrush = style?.TextBrush,
                    Background = style?.BackgroundBrush,
                    Border = style?.BorderPen ?? Style.BorderPen,
                    Format = style?.StringFormat,
                    PadLeft = Style.CellPadding,
                    PadRight = Style.CellPadding,
                    PadTop = Style.CellPadding,
                    PadBottom = Style.CellPadding
                });
            }
            return row;
        }
    }
}
