// Stand-in for Syncfusion.Pdf.Interactive.PdfTextWebLink: text drawn on a page with a link
// annotation over it that opens the URL.

using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Interactive
{
    public class PdfTextWebLink
    {
        public string Url { get; set; }
        public string Text { get; set; }
        public PdfFont Font { get; set; }
        public PdfBrush Brush { get; set; }

        public void DrawTextWebLink(Syncfusion.Pdf.PdfPage page, PointF location)
        {
            PdfFont font = Font ?? TextLayout.DefaultFont;
            page.Graphics.DrawString(Text, font, Brush ?? PdfBrushes.Black, location);
            SizeF size = font.MeasureString(Text);
            string url = Url;
            page.Graphics.AddOperation(t =>
            {
                double pageHeight = t.Page.Height.Point;
                double left = t.OffsetX + location.X;
                double top = t.OffsetY + location.Y;
                t.Page.AddWebLink(new PdfRectangle(new XPoint(left, pageHeight - top - size.Height), new XPoint(left + size.Width, pageHeight - top)), url);
            });
        }
    }
}
