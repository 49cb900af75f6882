// Stand-in for Syncfusion.Pdf's colours, brushes and pens (Syncfusion.Pdf.Graphics), handing on
// to PDFsharp's XColor, XSolidBrush and XPen.

using System;
using PdfSharp.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    /// <summary>
    /// A PDF colour, kept as ARGB. The four-float form is a CMYK colour, each part from 0 to 1.
    /// </summary>
    public struct PdfColor
    {
        public PdfColor(byte red, byte green, byte blue)
            : this(255, red, green, blue)
        {
        }

        /// <summary>
        /// Unlike Syncfusion's PdfColor, which keeps a CMYK colour as CMYK, this stub turns it into
        /// RGB at once: each part is clamped to 0 to 1 and R = 255 × (1 − C) × (1 − K), so cyan 0.5
        /// with black 0 gives 127.5, rounded to 128.
        /// </summary>
        public PdfColor(float cyan, float magenta, float yellow, float black)
        {
            float k = Clamp(black);
            A = 255;
            R = (byte)Math.Round(255 * (1 - Clamp(cyan)) * (1 - k));
            G = (byte)Math.Round(255 * (1 - Clamp(magenta)) * (1 - k));
            B = (byte)Math.Round(255 * (1 - Clamp(yellow)) * (1 - k));
        }

        private PdfColor(byte alpha, byte red, byte green, byte blue)
        {
            A = alpha;
            R = red;
            G = green;
            B = blue;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static implicit operator PdfColor(Syncfusion.Drawing.Color color)
        {
            return new PdfColor(color.A, color.R, color.G, color.B);
        }

        internal XColor ToXColor()
        {
            return XColor.FromArgb(A, R, G, B);
        }

        private static float Clamp(float value)
        {
            return Math.Max(0f, Math.Min(1f, value));
        }
    }

    public abstract class PdfBrush
    {
        internal abstract XBrush ToXBrush();
    }

    public class PdfSolidBrush : PdfBrush
    {
        public PdfSolidBrush(PdfColor color)
        {
            Color = color;
        }

        public PdfColor Color { get; set; }

        internal override XBrush ToXBrush()
        {
            return new XSolidBrush(Color.ToXColor());
        }
    }

    public static class PdfBrushes
    {
        public static PdfBrush Black => new PdfSolidBrush(new PdfColor(0, 0, 0));
        public static PdfBrush White => new PdfSolidBrush(new PdfColor(255, 255, 255));
        public static PdfBrush Gray => new PdfSolidBrush(new PdfColor(128, 128, 128));
        public static PdfBrush DarkGray => new PdfSolidBrush(new PdfColor(169, 169, 169));
        public static PdfBrush DarkBlue => new PdfSolidBrush(new PdfColor(0, 0, 139));
    }

    public enum PdfDashStyle
    {
        Solid,
        Custom
    }

    /// <summary>
    /// A pen takes its colour from a solid brush or a colour; width 0 is the thinnest line the
    /// viewer can show.
    /// </summary>
    public class PdfPen
    {
        public PdfPen(PdfBrush brush)
            : this(brush, 1f)
        {
        }

        public PdfPen(PdfBrush brush, float width)
            : this(brush is PdfSolidBrush solid ? solid.Color : new PdfColor(0, 0, 0), width)
        {
        }

        public PdfPen(PdfColor color, float width)
        {
            Color = color;
            Width = width;
        }

        public PdfColor Color { get; set; }
        public float Width { get; set; }
        public PdfDashStyle DashStyle { get; set; }
        public float[] DashPattern { get; set; }

        internal XPen ToXPen()
        {
            var pen = new XPen(Color.ToXColor(), Width);
            if (DashStyle == PdfDashStyle.Custom && DashPattern != null && DashPattern.Length > 0)
            {
                pen.DashStyle = XDashStyle.Custom;
                pen.DashPattern = Array.ConvertAll(DashPattern, d => (double)d);
            }
            return pen;
        }
    }

    public static class PdfPens
    {
        public static PdfPen DarkBlue => new PdfPen(PdfBrushes.DarkBlue, 1f);
    }
}
