// Stand-in for SignaturePad.Forms.SignaturePadView (not served by the registry): keeps the points of the
// signature drawn on it, in the order drawn, as one line; GetImageStreamAsync draws that line into a PNG.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public enum SignatureImageFormat
    {
        Png
    }

    public class SignaturePadView : ContentView
    {
        const int StrokeWidth = 3;

        public static readonly BindableProperty CaptionTextProperty =
            BindableProperty.Create(nameof(CaptionText), typeof(string), typeof(SignaturePadView), string.Empty);

        public static readonly BindableProperty CaptionTextColorProperty =
            BindableProperty.Create(nameof(CaptionTextColor), typeof(Color), typeof(SignaturePadView), Color.Default);

        public static readonly BindableProperty ClearTextColorProperty =
            BindableProperty.Create(nameof(ClearTextColor), typeof(Color), typeof(SignaturePadView), Color.Default);

        public static readonly BindableProperty PromptTextColorProperty =
            BindableProperty.Create(nameof(PromptTextColor), typeof(Color), typeof(SignaturePadView), Color.Default);

        public static readonly BindableProperty SignatureLineColorProperty =
            BindableProperty.Create(nameof(SignatureLineColor), typeof(Color), typeof(SignaturePadView), Color.Default);

        List<Point> points = new List<Point>();

        public string CaptionText
        {
            get => (string)GetValue(CaptionTextProperty);
            set => SetValue(CaptionTextProperty, value);
        }

        public Color CaptionTextColor
        {
            get => (Color)GetValue(CaptionTextColorProperty);
            set => SetValue(CaptionTextColorProperty, value);
        }

        public Color ClearTextColor
        {
            get => (Color)GetValue(ClearTextColorProperty);
            set => SetValue(ClearTextColorProperty, value);
        }

        public Color PromptTextColor
        {
            get => (Color)GetValue(PromptTextColorProperty);
            set => SetValue(PromptTextColorProperty, value);
        }

        public Color SignatureLineColor
        {
            get => (Color)GetValue(SignatureLineColorProperty);
            set => SetValue(SignatureLineColorProperty, value);
        }

        /// <summary>The points of the signature, in view coordinates; setting them replaces the signature.</summary>
        public IEnumerable<Point> Points
        {
            get => points.ToArray();
            set => points = value == null ? new List<Point>() : value.ToList();
        }

        /// <summary>
        /// The signature as a PNG: black line on white. Cropped, the image just holds the line; else it also
        /// holds the view's area from its top left corner. Nothing is scaled, so the aspect ratio is always kept.
        /// Null when nothing was drawn.
        /// </summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, bool shouldCrop = true, bool keepAspectRatio = true)
        {
            if (points.Count == 0)
                return Task.FromResult<Stream>(null);

            double left = shouldCrop ? points.Min(p => p.X) : Math.Min(0, points.Min(p => p.X));
            double top = shouldCrop ? points.Min(p => p.Y) : Math.Min(0, points.Min(p => p.Y));
            double right = shouldCrop ? points.Max(p => p.X) : Math.Max(Width, points.Max(p => p.X));
            double bottom = shouldCrop ? points.Max(p => p.Y) : Math.Max(Height, points.Max(p => p.Y));
            int width = (int)Math.Ceiling(right - left) + 2 * StrokeWidth + 1;
            int height = (int)Math.Ceiling(bottom - top) + 2 * StrokeWidth + 1;

            var canvas = new PngCanvas(width, height);
            Point? previous = null;
            foreach (var point in points)
            {
                var current = new Point(point.X - left + StrokeWidth, point.Y - top + StrokeWidth);
                canvas.DrawLine(previous ?? current, current, StrokeWidth);
                previous = current;
            }
            var stream = new MemoryStream();
            canvas.WritePng(stream);
            stream.Position = 0;
            return Task.FromResult<Stream>(stream);
        }
    }
}
