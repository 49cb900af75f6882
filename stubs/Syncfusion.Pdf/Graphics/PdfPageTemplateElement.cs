// Stand-in for Syncfusion.Pdf.Graphics.PdfPageTemplateElement: a band drawn once and repeated on
// every page of the document it is the template of.

using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfPageTemplateElement
    {
        private readonly RectangleF bounds;

        public PdfPageTemplateElement(RectangleF bounds)
        {
            this.bounds = bounds;
            Graphics = new PdfGraphics(() => new SizeF(bounds.Width, bounds.Height));
        }

        public PdfGraphics Graphics { get; }
        public float Width => bounds.Width;
        public float Height => bounds.Height;

        internal float X => bounds.X;
        internal float Y => bounds.Y;
    }
}
