// Stand-in for Syncfusion.Pdf.Graphics.PdfGraphics: the drawing surface of a page or a page
// template. Each call is kept as an operation, with its pens, brushes and fonts taken as they are
// at the call, and the operations are drawn with PDFsharp's XGraphics when the document is saved.

using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfGraphics
    {
        private readonly Func<SizeF> clientSize;
        private readonly List<Action<RenderTarget>> operations = new List<Action<RenderTarget>>();

        internal PdfGraphics(Func<SizeF> clientSize)
        {
            this.clientSize = clientSize;
        }

        /// <summary>
        /// The size of the area this surface draws in; its top left corner is (0, 0).
        /// </summary>
        public SizeF ClientSize => clientSize();

        public void DrawRectangle(PdfBrush brush, RectangleF rectangle)
        {
            XBrush xbrush = brush.ToXBrush();
            operations.Add(t => t.Gfx.DrawRectangle(xbrush, t.Rect(rectangle)));
        }

        public void DrawRectangle(PdfPen pen, RectangleF rectangle)
        {
            XPen xpen = pen.ToXPen();
            operations.Add(t => t.Gfx.DrawRectangle(xpen, t.Rect(rectangle)));
        }

        public void DrawLine(PdfPen pen, PointF point1, PointF point2)
        {
            DrawLine(pen, point1.X, point1.Y, point2.X, point2.Y);
        }

        public void DrawLine(PdfPen pen, float x1, float y1, float x2, float y2)
        {
            XPen xpen = pen.ToXPen();
            operations.Add(t => t.Gfx.DrawLine(xpen, t.Point(x1, y1), t.Point(x2, y2)));
        }

        /// <summary>
        /// Draws the text with its top left corner at the point; line breaks in the text start new
        /// lines.
        /// </summary>
        public void DrawString(string s, PdfFont font, PdfBrush brush, PointF point)
        {
            DrawText(s, font, brush, new RectangleF(point.X, point.Y, 0, 0), null);
        }

        public void DrawString(string s, PdfFont font, PdfBrush brush, RectangleF layoutRectangle, PdfStringFormat format)
        {
            DrawText(s, font, brush, layoutRectangle, format);
        }

        public void DrawImage(PdfImage image, float x, float y, float width, float height)
        {
            XImage ximage = image.XImage;
            operations.Add(t => t.Gfx.DrawImage(ximage, t.Rect(new RectangleF(x, y, width, height))));
        }

        public void DrawImage(PdfImage image, PointF point, SizeF size)
        {
            DrawImage(image, point.X, point.Y, size.Width, size.Height);
        }

        internal void AddOperation(Action<RenderTarget> operation)
        {
            operations.Add(operation);
        }

        internal void Render(RenderTarget target)
        {
            foreach (Action<RenderTarget> operation in operations)
            {
                operation(target);
            }
        }

        /// <summary>
        /// Lays the text out in the box and draws it. A box width of 0 doesn't wrap, a height of 0
        /// doesn't limit; no format means no wrapping and no limit. Returns the box the lines took.
        /// </summary>
        internal RectangleF DrawText(string text, PdfFont font, PdfBrush brush, RectangleF box, PdfStringFormat format)
        {
            bool wordWrap = format != null && format.WordWrap == PdfWordWrapType.Word;
            List<string> lines = TextLayout.Layout(text, font, box.Width, wordWrap);
            float lineHeight = font.Height;
            if (format != null && format.LineLimit && box.Height > 0)
            {
                int fitting = (int)Math.Floor((box.Height + 0.5f) / lineHeight);
                if (lines.Count > fitting)
                    lines.RemoveRange(fitting, lines.Count - fitting);
            }

            float textHeight = lines.Count * lineHeight;
            float y = box.Y;
            if (format != null && box.Height > 0)
            {
                if (format.LineAlignment == PdfVerticalAlignment.Middle)
                    y += (box.Height - textHeight) / 2;
                else if (format.LineAlignment == PdfVerticalAlignment.Bottom)
                    y += box.Height - textHeight;
            }

            XFont xfont = font.XFont;
            XBrush xbrush = brush.ToXBrush();
            float widest = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i];
                float lineWidth = font.MeasureWidth(line);
                widest = Math.Max(widest, lineWidth);
                if (line.Length == 0)
                    continue;
                float x = box.X;
                if (format != null && box.Width > 0)
                {
                    if (format.Alignment == PdfTextAlignment.Center)
                        x += (box.Width - lineWidth) / 2;
                    else if (format.Alignment == PdfTextAlignment.Right)
                        x += box.Width - lineWidth;
                }
                float lineY = y + i * lineHeight;
                string drawn = font.ToDrawnText(line);
                operations.Add(t => t.Gfx.DrawString(drawn, xfont, xbrush, t.Point(x, lineY), XStringFormats.TopLeft));
            }
            return new RectangleF(box.X, box.Y, box.Width > 0 ? box.Width : widest, textHeight);
        }
    }

    /// <summary>
    /// The PDFsharp page a surface is drawn on, and where the surface's (0, 0) lies on it.
    /// </summary>
    internal sealed class RenderTarget
    {
        internal RenderTarget(XGraphics gfx, PdfSharp.Pdf.PdfPage page, double offsetX, double offsetY)
        {
            Gfx = gfx;
            Page = page;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        internal XGraphics Gfx { get; }
        internal PdfSharp.Pdf.PdfPage Page { get; }
        internal double OffsetX { get; }
        internal double OffsetY { get; }

        internal XPoint Point(float x, float y)
        {
            return new XPoint(OffsetX + x, OffsetY + y);
        }

        internal XRect Rect(RectangleF rectangle)
        {
            return new XRect(OffsetX + rectangle.X, OffsetY + rectangle.Y, rectangle.Width, rectangle.Height);
        }
    }
}
