/*
 * Builds the code-side parts of a tabbed prescriptions page, chiefly a header view for groups of
 * prescription letters and the click handler that opens an editing popup from it.
 * CreateLetterTemplate lays out an icon, a bold title, a green date line and an edit button, with
 * the text bound to the group's Key through converters it gets from FindResource. The edit
 * button's binding context is the group itself. The handler takes the group's first letter, hands
 * it to Popup and pushes that popup. FontSizeFor picks font sizes by platform and device type.
 */
using DrPrescription.Models;
using SpeedyMVP.Infrastructure.Views;
using DrPrescription.Presenters;
using DrPrescription.ViewModels;
using DrPrescription.Resources;
using DrPrescription.Services;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;
using System;
using DrPrescription.Domain.Models;
using SpeedyMVP.Infrastructure.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrescriptionsPage : TabbedPage, IView<HealthManagerPresenter>, IHealthManagerView
    {
        public PrescriptionsPage()
        {
            InitializeComponent();
            // Hides the navigation bar for this page, then sets the title from the localized
            // resource strings.
            NavigationPage.SetHasNavigationBar(this, false);
            this.Title = AppResources.Prescription;
        }

        private void btnEditPrsLetter_Clicked(object sender, EventArgs e)
        {
            // The sender's binding context is the GroupResult that the header is bound to. This
            // expects each group to hold at least one PrescriptionLetter, because it takes index
            // 0.
            var prsLetter = ((GroupResult)((ImageButton)sender).BindingContext).Items.ToList<PrescriptionLetter>()[0];

            // The letter is set on Popup first. Only then are RefreshDataGridLetter and the push
            // called, in the same order as here.
            Popup.Letter_Instance = prsLetter;
            Popup.RefreshDataGridLetter();
            this.Navigation.PushPopupAsync(Popup);
        }

        /// <summary>
        /// Builds the whole header in code. Its bindings resolve against whatever binding context
        /// the caller gives the returned view.
        /// </summary>
        private View CreateLetterTemplate()
        {
            var gridLetter = new Grid { Margin = new Thickness(0, 5, 0, 0) };
            gridLetter.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var headerGrid = new Grid { RowSpacing = 0 };
            // The three columns hold a 36-wide expand icon, the text taking the remaining width,
            // and a 60-wide column for the edit button.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(36) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

            headerGrid.Children.Add(new Image
            {
                Margin = new Thickness(4, 0, 0, 0),
                Source = "Images/expandedblue.png",
                HeightRequest = 30,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            });

            var textGrid = new Grid { Padding = new Thickness(5, 5, 0, 5) };
            Grid.SetColumn(textGrid, 1);
            // Rows 0 and 2 are used, for the title and the date. Row 1 has no children and Auto
            // height, so the date sits in the star row at the bottom.
            textGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            textGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            textGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // The title joins "#", the bound Key, a space and the converted title. For example, a
            // Key of 12 shows "#12 " followed by the converter's output.
            var titleText = new FormattedString();
            titleText.Spans.Add(new Span { Text = "#", TextColor = Color.Black, FontAttributes = FontAttributes.Bold });

            var keySpan = new Span { TextColor = Color.Black, FontAttributes = FontAttributes.Bold };
            keySpan.SetBinding(Span.TextProperty, "Key");
            titleText.Spans.Add(keySpan);

            titleText.Spans.Add(new Span { Text = " ", TextColor = Color.Black, FontAttributes = FontAttributes.Bold });

            var titleSpan = new Span { TextColor = Color.Black, FontAttributes = FontAttributes.Bold };
            titleSpan.SetBinding(Span.TextProperty, new Binding("Key",
                converter: (IValueConverter)FindResource("PrescriptionLetterTitleConverter"),
                converterParameter: listViewLetter));
            titleText.Spans.Add(titleSpan);

            var titleLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = FontSizeFor(20, 22, 20),
                FormattedText = titleText
            };
            Grid.SetRow(titleLabel, 0);
            textGrid.Children.Add(titleLabel);

            var dateLabel = new Label
            {
                TextColor = Color.DarkGreen,
                FontSize = FontSizeFor(12, 14, 12)
            };
            Grid.SetRow(dateLabel, 2);
            // The converter output is formatted as day, abbreviated month, year and 24-hour time.
            // Both converters get listViewLetter as their parameter.
            dateLabel.SetBinding(Label.TextProperty, new Binding("Key",
                converter: (IValueConverter)FindResource("PrescriptionLetterAssignmentDateConverter"),
                converterParameter: listViewLetter,
                stringFormat: "{0:dd MMM yyyy HH:mm}"));
            textGrid.Children.Add(dateLabel);

            headerGrid.Children.Add(textGrid);

            var editGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(editGrid, 0);
            Grid.SetColumn(editGrid, 2);

            var btnEditPrsLetter = new ImageButton
            {
                WidthRequest = 40,
                HeightRequest = 50,
                Source = "Images/editpresciption32x32.png",
                BackgroundColor = Color.Transparent
            };
            // Binding to "." hands the button the header's own binding context, which the click
            // handler uses to reach the group's first letter.
            btnEditPrsLetter.SetBinding(BindableObject.BindingContextProperty, ".");
            btnEditPrsLetter.Clicked += btnEditPrsLetter_Clicked;

            var topBorder = new SfBorder
            {
                Margin = new Thickness(0, 0, 5, 0),
                BorderColor = Color.White,
                BorderWidth = 1,
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 40,
                Content = btnEditPrsLetter
            };
            editGrid.Children.Add(topBorder);

            headerGrid.Children.Add(editGrid);
            gridLetter.Children.Add(headerGrid);

            // The outer sky-blue border wraps the grid. Its uneven corner radius rounds only the
            // two later corners.
            return new SfBorder
            {
                BorderColor = Color.SkyBlue,
                BackgroundColor = Color.SkyBlue,
                BorderWidth = 1,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(0, 0, 2, 8),
                VerticalOptions = LayoutOptions.Center,
                Content = gridLetter
            };
        }

        /// <summary>
        /// UWP is checked first, so it ignores idiom. Elsewhere, the tablet value is used only for
        /// the Tablet idiom. For example, FontSizeFor(20, 22, 20) gives 22 on a non-UWP tablet and
        /// 20 on a phone.
        /// </summary>
        private static double FontSizeFor(double phone, double tablet, double uwp)
        {
            if (Device.RuntimePlatform == Device.UWP)
                return uwp;
            return Device.Idiom == TargetIdiom.Tablet ? tablet : phone;
        }

        /// <summary>
        /// Page resources take precedence over application resources. The application lookup uses
        /// the indexer without a check, so the key is expected to exist in one of the two
        /// dictionaries.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
