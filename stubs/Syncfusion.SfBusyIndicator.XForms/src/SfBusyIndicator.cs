// Stand-in for Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator (not served by the registry): a view that
// says whether work is under way (IsBusy), with the look settings the app gives it.
using Xamarin.Forms;

namespace Syncfusion.SfBusyIndicator.XForms
{
    public enum AnimationType
    {
        Globe
    }

    public static class SfBusyIndicatorThemes
    {
        public const string Baby = "Baby";
    }

    public class SfBusyIndicator : View
    {
        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(SfBusyIndicator), false);

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public AnimationType AnimationType { get; set; }

        public Color TextColor { get; set; } = Color.Default;

        public string ParentThemeName { get; set; }
    }
}
