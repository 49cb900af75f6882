// Stand-in for Syncfusion.XForms.Border.SfBorder (Syncfusion.Core.XForms; not served by the registry): a
// ContentView with the border settings the app gives it. CornerRadius is also set as an attached property.
using Xamarin.Forms;

namespace Syncfusion.XForms.Border
{
    /// <summary>
    /// Unlike Syncfusion's SfBorder, which draws a border from these settings, this stub only
    /// stores them and shows its content with no border.
    /// </summary>
    public class SfBorder : ContentView
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfBorder), Color.Black);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfBorder), 1d);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfBorder), default(Thickness));

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public Thickness CornerRadius
        {
            get => (Thickness)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public static Thickness GetCornerRadius(BindableObject view)
        {
            return (Thickness)view.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(BindableObject view, Thickness value)
        {
            view.SetValue(CornerRadiusProperty, value);
        }
    }
}
