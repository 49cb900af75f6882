// Stand-in for Syncfusion.Pdf's text layout (Syncfusion.Pdf.Graphics): string formats, text
// elements and their layout results. Lines are broken at the words that fit the width, measured
// with the font, and drawn as PDF text through PDFsharp.

using System;
using System.Collections.Generic;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public enum PdfTextAlignment
    {
        Left,
        Center,
        Right
    }

    public enum PdfVerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    public enum PdfWordWrapType
    {
        None,
        Word
    }

    public class PdfStringFormat
    {
        public PdfStringFormat()
        {
            WordWrap = PdfWordWrapType.Word;
            LineLimit = true;
        }

        public PdfStringFormat(PdfTextAlignment alignment, PdfVerticalAlignment lineAlignment)
            : this()
        {
            Alignment = alignment;
            LineAlignment = lineAlignment;
        }

        public PdfTextAlignment Alignment { get; set; }
        public PdfVerticalAlignment LineAlignment { get; set; }
        public PdfWordWrapType WordWrap { get; set; }

        /// <summary>
        /// When set, only the lines that fit wholly in the layout box's height are drawn.
        /// </summary>
        public bool LineLimit { get; set; }
    }

    public enum PdfLayoutType
    {
        Paginate,
        OnePage
    }

    public enum PdfLayoutBreakType
    {
        FitPage,
        FitElement
    }

    public class PdfLayoutFormat
    {
        public PdfLayoutType Layout { get; set; }
        public PdfLayoutBreakType Break { get; set; }
    }

    /// <summary>
    /// Where a drawn element ended: the bounds it took on the last page it was drawn on.
    /// </summary>
    public class PdfLayoutResult
    {
        internal PdfLayoutResult(PdfPage page, RectangleF bounds)
        {
            Page = page;
            Bounds = bounds;
        }

        internal PdfPage Page { get; }
        public RectangleF Bounds { get; }
    }

    /// <summary>
    /// A block of text laid out in a box on a page. A box width or height of 0 reaches to the
    /// right or bottom edge of the page's client area.
    /// </summary>
    public class PdfTextElement
    {
        public PdfTextElement()
        {
        }

        public PdfTextElement(string text)
        {
            Text = text;
        }

        public PdfTextElement(string text, PdfFont font)
        {
            Text = text;
            Font = font;
        }

        public string Text { get; set; }
        public PdfFont Font { get; set; }
        public PdfBrush Brush { get; set; }
        public PdfStringFormat StringFormat { get; set; }

        public PdfLayoutResult Draw(PdfPage page, RectangleF layoutRectangle)
        {
            SizeF client = page.GetClientSize();
            RectangleF box = layoutRectangle;
            if (box.Width <= 0)
                box.Width = Math.Max(0, client.Width - box.X);
            if (box.Height <= 0)
                box.Height = Math.Max(0, client.Height - box.Y);
            RectangleF bounds = page.Graphics.DrawText(Text, Font ?? TextLayout.DefaultFont, Brush ?? PdfBrushes.Black, box, StringFormat ?? new PdfStringFormat());
            return new PdfLayoutResult(page, bounds);
        }
    }

    internal static class TextLayout
    {
        internal static PdfFont DefaultFont => new PdfStandardFont(PdfFontFamily.Helvetica, 8);

        internal static string[] SplitLines(string text)
        {
            return (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        }

        /// <summary>
        /// The lines of the text: its own line breaks, and with word wrap the words that fit the
        /// width (a word wider than the width is broken between characters). No text gives no
        /// lines.
        /// </summary>
        internal static List<string> Layout(string text, PdfFont font, float width, bool wordWrap)
        {
            var lines = new List<string>();
            if (string.IsNullOrEmpty(text))
                return lines;
            foreach (string paragraph in SplitLines(text))
            {
                if (!wordWrap || width <= 0 || font.MeasureWidth(paragraph) <= width)
                {
                    lines.Add(paragraph);
                    continue;
                }
                string line = string.Empty;
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (font.MeasureWidth(candidate) <= width)
                    {
                        line = candidate;
                        continue;
                    }
                    if (line.Length > 0)
                        lines.Add(line);
                    line = word;
                    while (line.Length > 1 && font.MeasureWidth(line) > width)
                    {
                        int fit = 1;
                        while (fit < line.Length - 1 && font.MeasureWidth(line.Substring(0, fit + 1)) <= width)
                            fit++;
                        lines.Add(line.Substring(0, fit));
                        line = line.Substring(fit);
                    }
                }
                lines.Add(line);
            }
            return lines;
        }
    }
}
