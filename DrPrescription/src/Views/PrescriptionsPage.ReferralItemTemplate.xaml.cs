/*
 * Builds the view for one referral item on the prescriptions page: a white, rounded,
 * sky-blue-bordered box holding a fixed icon beside a word-wrapping label. The label's text is
 * bound to the item's ThePrescriptionReference.Instruction. A static helper picks the label's font
 * size from the platform and device idiom, so the template keeps no shared state.
 */
using DrPrescription.Models;
using DrPrescription.Presenters;
using DrPrescription.ViewModels;

using Rg.Plugins.Popup.Services;
using SpeedyMVP.Infrastructure.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views {
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView {
        /// <summary>
        /// Each call creates a new label and border, so items never share view instances.
        /// </summary>
        private object LoadDataTemplate () {
            var instructionLabel = new Label {
                TextColor = Color.FromRgb (71, 71, 71),
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = InstructionFontSize ()
            };
            // The path is resolved against each item's BindingContext, so the label shows
            // whichever instruction belongs to that item.
            instructionLabel.SetBinding (Label.TextProperty, "ThePrescriptionReference.Instruction");

            var view = new Syncfusion.XForms.Border.SfBorder {
                BackgroundColor = Xamarin.Forms.Color.White,
                BorderColor = Xamarin.Forms.Color.SkyBlue,
                BorderWidth = 1,
                Margin = new Thickness (10, 0, 0, 0),
                CornerRadius = new Thickness (5),
                VerticalOptions = LayoutOptions.Center,
                Content = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    Children = {
                        new Image {
                            Source = ImageSource.FromFile ("Images/reference.png"),
                            HeightRequest = 30,
                            WidthRequest = 30,
                            BackgroundColor = Color.Transparent
                        },
                        instructionLabel
                    }
                }
            };
            return view;
        }

        private static double InstructionFontSize () {
            switch (Device.RuntimePlatform) {
                case Device.Android:
                case Device.iOS:
                    // For example, an Android phone gets 12 and an iOS tablet gets 14. Other
                    // idioms fall back to Label's default size.
                    if (Device.Idiom == TargetIdiom.Phone)
                        return 12;
                    if (Device.Idiom == TargetIdiom.Tablet)
                        return 14;
                    return (double)Label.FontSizeProperty.DefaultValue;
                // UWP uses 12 for every idiom.
                case Device.UWP:
                    return 12;
                default:
                    return (double)Label.FontSizeProperty.DefaultValue;
            }
        }
    }
}
