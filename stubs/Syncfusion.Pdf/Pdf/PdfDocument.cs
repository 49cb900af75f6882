// Stand-in for Syncfusion.Pdf.PdfDocument: pages with margins, a top template repeated on each
// page, and Save, which draws every page into a PDFsharp document and writes it as a PDF file.

using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf
{
    public enum ZugferdConformanceLevel
    {
        None,
        Basic
    }

    public class PdfDocument
    {
        public PdfDocument()
        {
            PageSettings = new PdfPageSettings();
            Pages = new PdfDocumentPageCollection(this);
            Template = new PdfDocumentTemplate();
        }

        public PdfPageSettings PageSettings { get; }
        public PdfDocumentPageCollection Pages { get; }
        public PdfDocumentTemplate Template { get; set; }

        /// <summary>
        /// Kept as set; the document carries no invoice data for it to act on.
        /// </summary>
        public ZugferdConformanceLevel ZugferdConformanceLevel { get; set; }

        public void Save(Stream stream)
        {
            StandInFontResolver.Install();
            var output = new PdfSharp.Pdf.PdfDocument();
            PdfPageTemplateElement top = Template?.Top;
            for (int i = 0; i < Pages.Count; i++)
            {
                PdfPage page = Pages[i];
                PdfSharp.Pdf.PdfPage outPage = output.AddPage();
                outPage.Width = XUnit.FromPoint(page.Size.Width);
                outPage.Height = XUnit.FromPoint(page.Size.Height);
                using (XGraphics gfx = XGraphics.FromPdfPage(outPage))
                {
                    if (top != null)
                        top.Graphics.Render(new RenderTarget(gfx, outPage, page.Margins.Left + top.X, page.Margins.Top + top.Y));
                    page.Graphics.Render(new RenderTarget(gfx, outPage, page.Margins.Left, page.Margins.Top + page.TopTemplateHeight));
                }
            }
            output.Save(stream, false);
        }

        public void Close()
        {
            Close(false);
        }

        /// <summary>
        /// Lets go of the pages and their drawing; a stream already saved to keeps its bytes.
        /// </summary>
        public void Close(bool completely)
        {
            Pages.Clear();
            Template = new PdfDocumentTemplate();
        }
    }

    public class PdfDocumentPageCollection
    {
        private readonly PdfDocument document;
        private readonly List<PdfPage> pages = new List<PdfPage>();

        internal PdfDocumentPageCollection(PdfDocument document)
        {
            this.document = document;
        }

        public int Count => pages.Count;

        public PdfPage this[int index] => pages[index];

        /// <summary>
        /// Adds a page with the document's page settings as they are now.
        /// </summary>
        public PdfPage Add()
        {
            var page = new PdfPage(document, document.PageSettings.Size, document.PageSettings.Margins.Clone());
            pages.Add(page);
            return page;
        }

        /// <summary>
        /// The page after the given one, added when there is none: where drawing goes on.
        /// </summary>
        internal PdfPage Next(PdfPage page)
        {
            int index = pages.IndexOf(page);
            return index >= 0 && index + 1 < pages.Count ? pages[index + 1] : Add();
        }

        internal void Clear()
        {
            pages.Clear();
        }
    }

    /// <summary>
    /// Pages are A4 (595 by 842 points) with 40-point margins unless the margins are set.
    /// </summary>
    public class PdfPageSettings
    {
        public PdfPageSettings()
        {
            Margins = new PdfMargins();
        }

        public PdfMargins Margins { get; }

        internal SizeF Size => new SizeF(595, 842);
    }

    public class PdfMargins
    {
        public PdfMargins()
        {
            All = 40;
        }

        public float Left { get; private set; }
        public float Top { get; private set; }
        public float Right { get; private set; }
        public float Bottom { get; private set; }

        public float All
        {
            get { return Left; }
            set { Left = Top = Right = Bottom = value; }
        }

        internal PdfMargins Clone()
        {
            return (PdfMargins)MemberwiseClone();
        }
    }

    public class PdfDocumentTemplate
    {
        /// <summary>
        /// A band at the top of every page's client area; the page's own drawing starts below it.
        /// </summary>
        public PdfPageTemplateElement Top { get; set; }
    }
}
