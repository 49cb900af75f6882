// Stand-in for Syncfusion.Pdf's fonts (Syncfusion.Pdf.Graphics), handing on to PDFsharp's XFont.
// PDFsharp embeds TrueType fonts only, so the standard families are served from Debian's DejaVu
// fonts (package fonts-dejavu-core) by StandInFontResolver, and a PdfTrueTypeFont's bytes are
// served under a private family name.

using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public enum PdfFontFamily
    {
        Helvetica,
        Courier,
        ZapfDingbats
    }

    [Flags]
    public enum PdfFontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2
    }

    public abstract class PdfFont
    {
        private static readonly object measureLock = new object();
        private static XGraphics measureContext;

        private XFont font;

        protected PdfFont(float size, PdfFontStyle style)
        {
            Size = size;
            Style = style;
        }

        public float Size { get; }
        public PdfFontStyle Style { get; }

        /// <summary>
        /// The distance from one line of text to the next.
        /// </summary>
        public float Height => (float)XFont.GetHeight();

        public SizeF MeasureString(string text)
        {
            string[] lines = TextLayout.SplitLines(text);
            float width = 0;
            foreach (string line in lines)
            {
                width = Math.Max(width, MeasureWidth(line));
            }
            return new SizeF(width, lines.Length * Height);
        }

        internal abstract string FamilyName { get; }

        internal XFont XFont
        {
            get
            {
                if (font == null)
                {
                    StandInFontResolver.Install();
                    var xstyle = XFontStyleEx.Regular;
                    if ((Style & PdfFontStyle.Bold) != 0)
                        xstyle |= XFontStyleEx.Bold;
                    if ((Style & PdfFontStyle.Italic) != 0)
                        xstyle |= XFontStyleEx.Italic;
                    font = new XFont(FamilyName, Size, xstyle, new XPdfFontOptions(PdfFontEncoding.Unicode));
                }
                return font;
            }
        }

        /// <summary>
        /// The characters the font's glyphs stand for, as drawn with the served TrueType face.
        /// </summary>
        internal virtual string ToDrawnText(string text)
        {
            return text;
        }

        internal float MeasureWidth(string line)
        {
            if (string.IsNullOrEmpty(line))
                return 0;
            XFont xfont = XFont;
            lock (measureLock)
            {
                if (measureContext == null)
                    measureContext = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
                return (float)measureContext.MeasureString(ToDrawnText(line), xfont).Width;
            }
        }
    }

    /// <summary>
    /// One of the PDF standard fonts: Helvetica is drawn with DejaVu Sans, Courier with DejaVu Sans
    /// Mono and ZapfDingbats with the dingbats of DejaVu Sans.
    /// </summary>
    public class PdfStandardFont : PdfFont
    {
        public PdfStandardFont(PdfFontFamily fontFamily, float size)
            : this(fontFamily, size, PdfFontStyle.Regular)
        {
        }

        public PdfStandardFont(PdfFontFamily fontFamily, float size, PdfFontStyle style)
            : base(size, style)
        {
            FontFamily = fontFamily;
        }

        public PdfFontFamily FontFamily { get; }

        internal override string FamilyName => FontFamily.ToString();

        internal override string ToDrawnText(string text)
        {
            if (FontFamily != PdfFontFamily.ZapfDingbats || text == null)
                return text;
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = ZapfDingbatsToUnicode(chars[i]);
            }
            return new string(chars);
        }

        /// <summary>
        /// The ZapfDingbats encoding: codes 0x21 to 0x7E are the Unicode dingbats U+2701 onwards,
        /// except for the few glyphs Unicode keeps in other blocks.
        /// </summary>
        private static char ZapfDingbatsToUnicode(char c)
        {
            switch (c)
            {
                case '\u0025': return '\u260E';
                case '\u002A': return '\u261B';
                case '\u002B': return '\u261E';
                case '\u0048': return '\u2605';
                case '\u006C': return '\u25CF';
                case '\u006E': return '\u25A0';
                case '\u0073': return '\u25B2';
                case '\u0074': return '\u25BC';
                case '\u0075': return '\u25C6';
                case '\u0077': return '\u25D7';
            }
            if (c > '\u0020' && c < '\u007F')
                return (char)(0x2700 + (c - 0x20));
            return c;
        }
    }

    /// <summary>
    /// A TrueType font read from the stream given. Fonts made from the same bytes share one
    /// private family; the stream is read from its start, so one stream can make several fonts.
    /// </summary>
    public class PdfTrueTypeFont : PdfFont
    {
        private readonly string familyName;

        public PdfTrueTypeFont(Stream fontStream, float size)
            : this(fontStream, size, PdfFontStyle.Regular)
        {
        }

        public PdfTrueTypeFont(Stream fontStream, float size, PdfFontStyle style)
            : base(size, style)
        {
            if (fontStream == null)
                throw new ArgumentNullException(nameof(fontStream));
            if (fontStream.CanSeek)
                fontStream.Position = 0;
            var bytes = new MemoryStream();
            fontStream.CopyTo(bytes);
            familyName = StandInFontResolver.AddPrivateFont(bytes.ToArray());
        }

        internal override string FamilyName => familyName;
    }

    /// <summary>
    /// Serves PDFsharp the font faces: the standard families from the DejaVu files in
    /// FontFolder, and the private families from the bytes the app handed in. Styles that have no
    /// face of their own (italic; bold of a private family) are drawn from the regular face.
    /// </summary>
    internal sealed class StandInFontResolver : IFontResolver
    {
        internal const string FontFolder = "/usr/share/fonts/truetype/dejavu";
        private const string PrivatePrefix = "TrueType-";

        private static readonly object installLock = new object();
        private static readonly ConcurrentDictionary<string, byte[]> faces = new ConcurrentDictionary<string, byte[]>();

        internal static void Install()
        {
            lock (installLock)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new StandInFontResolver();
            }
        }

        internal static string AddPrivateFont(byte[] fontBytes)
        {
            string family = PrivatePrefix + Convert.ToHexString(SHA256.HashData(fontBytes)).Substring(0, 16);
            faces.TryAdd(family, fontBytes);
            return family;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string face;
            switch (familyName)
            {
                case nameof(PdfFontFamily.Helvetica):
                case nameof(PdfFontFamily.ZapfDingbats):
                    face = bold ? "DejaVuSans-Bold" : "DejaVuSans";
                    break;
                case nameof(PdfFontFamily.Courier):
                    face = bold ? "DejaVuSansMono-Bold" : "DejaVuSansMono";
                    break;
                default:
                    if (!familyName.StartsWith(PrivatePrefix, StringComparison.Ordinal) || !faces.ContainsKey(familyName))
                        return null;
                    face = familyName;
                    break;
            }
            return new FontResolverInfo(face, false, italic);
        }

        public byte[] GetFont(string faceName)
        {
            return faces.GetOrAdd(faceName, name => File.ReadAllBytes(Path.Combine(FontFolder, name + ".ttf")));
        }
    }
}
