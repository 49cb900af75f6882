// Part of the Syncfusion.Pdf stand-in: the row layout shared by PdfGrid and PdfLightTable. Rows
// are as tall as their tallest cell needs (at least their own height) and flow onto the next
// page when they pass the bottom of the client area.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    internal sealed class TableCell
    {
        internal string Text;
        internal PdfFont Font;
        internal PdfBrush TextBrush;
        internal PdfBrush Background;
        internal PdfPen Border;
        internal PdfStringFormat Format;
        internal float PadLeft, PadRight, PadTop, PadBottom;
    }

    internal sealed class TableRow
    {
        internal float MinHeight;
        internal List<TableCell> Cells = new List<TableCell>();
    }

    internal static class TableLayout
    {
        /// <summary>
        /// The simple public properties of the data source's items, in declaration order, and the
        /// items themselves.
        /// </summary>
        internal static List<PropertyInfo> Bind(object dataSource, out List<object> items)
        {
            items = new List<object>();
            if (!(dataSource is IEnumerable enumerable))
                return new List<PropertyInfo>();
            foreach (object item in enumerable)
                items.Add(item);
            Type itemType = dataSource.GetType().GetInterfaces().Concat(new[] { dataSource.GetType() })
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0]).FirstOrDefault()
                ?? items.FirstOrDefault(i => i != null)?.GetType();
            if (itemType == null)
                return new List<PropertyInfo>();
            return itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType))
                .OrderBy(p => p.MetadataToken)
                .ToList();
        }

        internal static string ValueText(PropertyInfo property, object item)
        {
            return item == null ? string.Empty : Convert.ToString(property.GetValue(item)) ?? string.Empty;
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        /// <summary>
        /// Draws the header rows and the body rows from the location on. With paginate, a row that
        /// passes the page's bottom goes to the next page (the header rows first again when
        /// repeatHeader); without it, the rows that don't fit are left out.
        /// </summary>
        internal static PdfLayoutResult Draw(PdfPage page, PointF location, float[] widths, List<TableRow> header, List<TableRow> body, bool repeatHeader, bool paginate)
        {
            float y = location.Y;
            float top = y;
            float totalWidth = widths.Sum();
            bool first = true;
            foreach (TableRow row in header.Concat(body))
            {
                bool isHeader = header.Contains(row);
                float height = RowHeight(row, widths);
                // A row that passes the bottom moves whole to the next page. Syncfusion's PdfGrid
                // by default breaks such a row across the pages instead. Here a row taller than a
                // page is drawn past the page's bottom.
                if (!first && y + height > page.GetClientSize().Height)
                {
                    if (!paginate)
                        break;
                    page = page.Document.Pages.Next(page);
                    y = 0;
                    top = 0;
                    if (repeatHeader && !isHeader)
                    {
                        foreach (TableRow headerRow in header)
                        {
                            float headerHeight = RowHeight(headerRow, widths);
                            DrawRow(page.Graphics, location.X, y, widths, headerHeight, headerRow);
                            y += headerHeight;
                        }
                    }
                }
                DrawRow(page.Graphics, location.X, y, widths, height, row);
                y += height;
                first = false;
            }
            return new PdfLayoutResult(page, new RectangleF(location.X, top, totalWidth, y - top));
        }

        private static float RowHeight(TableRow row, float[] widths)
        {
            float height = row.MinHeight;
            for (int i = 0; i < row.Cells.Count && i < widths.Length; i++)
            {
                TableCell cell = row.Cells[i];
                float textWidth = Math.Max(1, widths[i] - cell.PadLeft - cell.PadRight);
                bool wrap = cell.Format == null || cell.Format.WordWrap == PdfWordWrapType.Word;
                int lines = Math.Max(1, TextLayout.Layout(cell.Text, cell.Font, textWidth, wrap).Count);
                height = Math.Max(height, lines * cell.Font.Height + cell.PadTop + cell.PadBottom);
            }
            return height;
        }

        private static void DrawRow(PdfGraphics graphics, float x, float y, float[] widths, float height, TableRow row)
        {
            for (int i = 0; i < row.Cells.Count && i < widths.Length; i++)
            {
                TableCell cell = row.Cells[i];
                var box = new RectangleF(x, y, widths[i], height);
                if (cell.Background != null)
                    graphics.DrawRectangle(cell.Background, box);
                if (cell.Border != null)
                    graphics.DrawRectangle(cell.Border, box);
                var format = cell.Format ?? new PdfStringFormat();
                var textBox = new RectangleF(x + cell.PadLeft, y + cell.PadTop,
                    Math.Max(1, widths[i] - cell.PadLeft - cell.PadRight), Math.Max(1, height - cell.PadTop - cell.PadBottom));
                graphics.DrawText(cell.Text, cell.Font, cell.TextBrush ?? PdfBrushes.Black, textBox, format);
                x += widths[i];
            }
        }
    }
}
