/*
 * Builds a list row template for the references page: each row is a horizontal layout holding one
 * 45x45 image bound to a "Picture" property through a converter fetched by key. Resource lookup
 * tries the page's dictionary before the application's, so a page-level entry shadows an app-wide
 * one with the same key.
 */
using DrPrescription.Core.Contracts;
using DrPrescription.Models;
using DrPrescription.Core.Models.Business;
using DrPrescription.Presenters;
using DrPrescription.Helpers;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfPopupLayout.XForms;
using DrPrescription.Resources.ResourcesCulture;
using AppVersionManager;
using Xamarin.Essentials;
using static DrPrescription.Helpers.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferencesPrescriptionPage : ContentPage, IHealthManagerView
    {
        public ReferencesPrescriptionPage()
        {
            InitializeComponent();
        }

        private DataTemplate CreateReferenceItemTemplate()
        {
            // The factory runs once per created cell, so each row gets its own image, layout and
            // binding instead of sharing one view.
            return new DataTemplate(() =>
            {
                var image = new Image
                {
                    StyleId = "imag",
                    WidthRequest = 45d,
                    HeightRequest = 45d
                };
                // If the key is missing or the resource is not an IValueConverter, the cast gives
                // null and Picture is bound without conversion.
                image.SetBinding(Image.SourceProperty, new Binding("Picture",
                    converter: FindResource("ByteArrayToImageSourceConverter") as IValueConverter));

                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };
                CompressedLayout.SetIsHeadless(layout, true);
                layout.Children.Add(image);

                return new ViewCell { View = layout };
            });
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
