// Stand-in for Syncfusion.Pdf.PdfPage: a page of a PdfDocument with its drawing surface.

using System;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf
{
    public class PdfPage
    {
        internal PdfPage(PdfDocument document, SizeF size, PdfMargins margins)
        {
            Document = document;
            Size = size;
            Margins = margins;
            Graphics = new PdfGraphics(GetClientSize);
        }

        public PdfGraphics Graphics { get; }

        /// <summary>
        /// The page less its margins and less the document's top template.
        /// </summary>
        public SizeF GetClientSize()
        {
            return new SizeF(
                Math.Max(0, Size.Width - Margins.Left - Margins.Right),
                Math.Max(0, Size.Height - Margins.Top - Margins.Bottom - TopTemplateHeight));
        }

        internal PdfDocument Document { get; }
        internal SizeF Size { get; }
        internal PdfMargins Margins { get; }

        internal float TopTemplateHeight => Document.Template?.Top?.Height ?? 0;
    }
}
