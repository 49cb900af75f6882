/*
 * Builds the item template for the page's prescription list. Each item is a white card with a
 * sky-blue border, a medicine icon in a narrow left column, and a stack of labels on the right.
 * The label text is composed span by span through BoundSpan, which binds to properties under
 * TheMedicine on the item and fetches value converters by key through FindConverter. Font sizes
 * are chosen per platform and device idiom by PlatformFontSize. The template's factory lambda
 * builds a fresh set of controls each time the template creates content, so no control is shared
 * between cards.
 */
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace DrPrescription.Views
{
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {
        DataTemplate LoadDataTemplate()
        {
            // Nothing is built until the template is asked for content. At that point the lambda
            // runs and returns the SfBorder card as the root view.
            return new DataTemplate(() =>
            {
                // A single star row and two columns: a fixed 30-unit column sized to the icon, and
                // a star column that takes the remaining width.
                Grid grid = new Grid
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    RowDefinitions = {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                    },
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = new GridLength(30, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };

                // This is added without a row or column, so it goes to row 0, column 0, which is
                // the icon column.
                grid.Children.Add(new Image
                {
                    Source = "Images/medicines.png",
                    WidthRequest = 30,
                    HeightRequest = 30,
                    BackgroundColor = Color.Transparent,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                });

                // Where each label shows is set by the row index passed to Add, not by the order
                // the labels are created. The order is name in row 0, refills in row 1, sig in row
                // 2, generic-allowed in row 3 and start date in row 4.
                Grid info = new Grid
                {
                    RowDefinitions = {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                    }
                };

                // Dose and DoseUnit have no space span between them, so a dose of 5 with unit "mg"
                // reads "5mg". If the IntToMedicineTypeNameConverter key is not found, the
                // converter is null and the raw MedicineTypeId number is shown.
                Label medicineName = new Label
                {

                    FormattedText = new FormattedString
                    {
                        Spans =
                            {
                               BoundSpan("TheMedicine.Name", true),
                               new Span
                               {
                                   Text = " "
                               },
                               BoundSpan("TheMedicine.Dose", true),
                               BoundSpan("TheMedicine.DoseUnit", true),
                               new Span
                               {
                                   Text = " "
                               },
                               BoundSpan("TheMedicine.MedicineTypeId", true, "IntToMedicineTypeNameConverter"),
                               new Span
                               {
                                   Text = " #",
                               },
                               BoundSpan("TheMedicine.Dispense", true)
                            }
                    },
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontSize = PlatformFontSize(16, 16, 16)
                };
                info.Children.Add(medicineName, 0, 0);

                Label isGenericAllowed = new Label
                {
                    FontSize = PlatformFontSize(12, 14, 12),
                    FormattedText = new FormattedString
                    {
                        Spans =
                            {
                               new Span
                               {
                                   // A bold caption from the localized resources, followed by the
                                   // bound flag shown through the yes/no converter.
                                   Text = AppResource.HelperIsGenericAllowed,
                                   FontAttributes =FontAttributes.Bold
                               },
                               BoundSpan("TheMedicine.IsGenericAllowed", false, "BoolToYes_NoConverter")
                            }
                    },
                    LineBreakMode = LineBreakMode.WordWrap
                };
                info.Children.Add(isGenericAllowed, 0, 3);

                Label refillDetails = new Label
                {
                    FontSize = PlatformFontSize(12, 14, 12),
                    FormattedText = new FormattedString
                    {
                        Spans =
                            {
                               new Span
                               {
                                   // The count comes from NbrOfRenewTime. The trailing resource
                                   // word carries its own leading space, so a count of 3 reads as
                                   // the count, a space, and the word.
                                   Text = AppResource.LblRefills,
                                   FontAttributes =FontAttributes.Bold
                               },
                               BoundSpan("TheMedicine.NbrOfRenewTime"),
                               new Span
                               {
                                   Text = AppResource.WordTimesWithSpaceBefore,
                               }
                            }
                    },
                    LineBreakMode = LineBreakMode.WordWrap
                };
                info.Children.Add(refillDetails, 0, 1);

                Label prescriptionConfig = new Label
                {
                    FontSize = PlatformFontSize(12, 14, 12),
                    FormattedText = new FormattedString
                    {
                        Spans =
                            {
                               new Span
                               {
                                   Text = AppResource.LblSig,
                                   FontAttributes =FontAttributes.Bold
                               },
                               BoundSpan("TheMedicine.Instruction"),
                            }
                    },
                    LineBreakMode = LineBreakMode.WordWrap
                };
                info.Children.Add(prescriptionConfig, 0, 2);

                // The StringFormat in the binding turns the start date into a day, abbreviated
                // month and four-digit year. No converter is used here.
                Label startDateLabel = new Label
                {
                    FontSize = PlatformFontSize(12, 14, 12),
                    FormattedText = new FormattedString
                    {
                        Spans =
                            {
                               new Span
                               {
                                   Text = AppResource.LblStartdate,
                                   FontAttributes =FontAttributes.Bold
                               },
                               BoundSpan("TheMedicine.StartDate", false, null, "{0:dd MMM yyyy}")
                            }
                    },
                    LineBreakMode = LineBreakMode.WordWrap
                };
                info.Children.Add(startDateLabel, 0, 4);

                // The label stack goes into column 1 of the outer grid, beside the icon.
                grid.Children.Add(info, 1, 0);

                // The outer grid is wrapped in a rounded SfBorder with a 10-unit left margin.
                SfBorder itemBorder = new SfBorder() {
                    BackgroundColor = Color.White,
                    BorderColor = Color.SkyBlue,
                    BorderWidth = 1,
                    Margin = new Thickness(10, 0, 0, 0),
                    CornerRadius = new Thickness(5,5,5,5),
                    VerticalOptions = LayoutOptions.Center,
                    Content = grid
                };
                return itemBorder;
            });
        }

        /// <summary>
        /// UWP is checked before the idiom, so a UWP tablet still gets the uwp size. On other
        /// platforms, any idiom other than Tablet gets the phone size.
        /// </summary>
        static double PlatformFontSize(double phone, double tablet, double uwp)
        {
            if (Device.RuntimePlatform == Device.UWP)
                return uwp;
            return Device.Idiom == TargetIdiom.Tablet ? tablet : phone;
        }

        /// <summary>
        /// The binding path is resolved against the item's binding context. The converter is looked
        /// up only when a key is given, and no converter parameter is passed.
        /// </summary>
        Span BoundSpan(string path, bool bold = false, string converterKey = null, string stringFormat = null)
        {
            Span span = new Span();
            if (bold)
                span.FontAttributes = FontAttributes.Bold;
            IValueConverter converter = converterKey == null ? null : FindConverter(converterKey);
            span.SetBinding(Span.TextProperty, new Binding(path, BindingMode.Default, converter, null, stringFormat));
            return span;
        }

        /// <summary>
        /// The page's own resources are searched before the application's, so a page-level key
        /// overrides an application-level one. The method returns null when the key is in neither
        /// dictionary. It also returns null when the value found is not an IValueConverter, because
        /// the as cast yields null; the span then shows the unconverted value.
        /// </summary>
        IValueConverter FindConverter(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }
    }
}
