// Stand-in for Syncfusion.Pdf's images (Syncfusion.Pdf.Graphics.PdfImage, PdfBitmap): a PNG or
// JPEG read from a stream, handed on to PDFsharp's XImage.

using System;
using System.IO;
using PdfSharp.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public abstract class PdfImage
    {
        internal XImage XImage { get; set; }

        public static PdfImage FromStream(Stream stream)
        {
            return new PdfBitmap(stream);
        }
    }

    public class PdfBitmap : PdfImage
    {
        /// <summary>
        /// Reads the whole image at once; an image PDFsharp can't read throws here.
        /// </summary>
        public PdfBitmap(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            bytes.Position = 0;
            XImage = XImage.FromStream(bytes);
        }
    }
}
