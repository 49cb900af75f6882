// Stand-in for Syncfusion.Drawing (Syncfusion's portable drawing types): the colour and the
// point, size and rectangle structures that the app's PDF code passes to Syncfusion.Pdf.

namespace Syncfusion.Drawing
{
    /// <summary>
    /// An ARGB colour.
    /// </summary>
    public struct Color
    {
        private Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color AliceBlue => new Color(255, 240, 248, 255);
        public static Color SkyBlue => new Color(255, 135, 206, 235);
        public static Color Red => new Color(255, 255, 0, 0);

        public static Color FromArgb(int alpha, int red, int green, int blue)
        {
            return new Color((byte)alpha, (byte)red, (byte)green, (byte)blue);
        }
    }

    public struct PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    public struct SizeF
    {
        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }
        public float Height { get; set; }
    }

    public struct RectangleF
    {
        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        public float Right => X + Width;
        public float Bottom => Y + Height;
    }
}
