/*
 * Builds in code a list cell that shows one drug as a rounded, bordered card, alongside the page's
 * constructor, which loads the XAML and attaches a health-manager presenter to the page. The cell
 * binds its labels by property name (Name, Dose, DoseUnit, Duration, NbrOfRenewTime, Instruction)
 * to whatever item becomes its binding context. Inside the card, an icon sits in a fixed-width
 * left column and a three-row details grid fills the rest. The header, renewal and note rows are
 * horizontal stacks marked headless. The detail rows take their font size from a platform and
 * idiom check.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using DrPrescription.Domain.Models;
using Xamarin.Essentials;
using DrPrescription.Presenters;
using DrPrescription.Models;
using DrPrescription.Resources;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrugsListPopupPage : PopupPage, IHealthManagerView, IView<HealthManagerPresenter>, IView
    {
        public DrugsListPopupPage()
        {
            // The XAML tree is loaded first, then the presenter is created with this page passed
            // in as its view.
            InitializeComponent();
            Presenter = new HealthManagerPresenter(this);
        }

        /// <summary>
        /// UWP always gets 12, whatever the idiom. Elsewhere, tablets get 14 and every other idiom
        /// gets 12. For example, an Android tablet gets 14 and a UWP tablet gets 12.
        /// </summary>
        private static double DetailFontSize()
        {
            if (Device.RuntimePlatform == Device.UWP)
                return 12d;
            return Device.Idiom == TargetIdiom.Tablet ? 14d : 12d;
        }

        /// <summary>
        /// Each call builds a new, unshared set of views. The bindings resolve against the cell's
        /// binding context, so a property that is missing from the item leaves its label empty and
        /// does not throw.
        /// </summary>
        private static ViewCell CreateDrugItemCell()
        {
            var textColor = Color.FromHex("#474747");
            var detailFontSize = DetailFontSize();

            var nameLabel = new Label
            {
                LineBreakMode = LineBreakMode.NoWrap,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                FontAttributes = FontAttributes.Bold,
                FontSize = 16d
            };
            // The name label sets no text color, so it keeps the default color while the other
            // labels use the grey.
            nameLabel.SetBinding(Label.TextProperty, "Name");

            var separatorLabel = new Label
            {
                TextColor = textColor,
                VerticalTextAlignment = TextAlignment.Center,
                Text = ":",
                FontSize = 16d
            };

            var doseLabel = new Label
            {
                TextColor = textColor,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 16d
            };
            doseLabel.SetBinding(Label.TextProperty, "Dose");

            var doseUnitLabel = new Label
            {
                TextColor = textColor,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 16d
            };
            doseUnitLabel.SetBinding(Label.TextProperty, "DoseUnit");

            var forLabel = new Label
            {
                TextColor = textColor,
                VerticalTextAlignment = TextAlignment.Center,
                Text = AppResource.MsgFor,
                FontSize = 16d
            };

            var durationLabel = new Label
            {
                TextColor = textColor,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 16d
            };
            durationLabel.SetBinding(Label.TextProperty, "Duration");

            // Renders one line such as Name : Dose DoseUnit for Duration. The name label does not
            // wrap, so a long line is cut off and does not push the row taller.
            var headerStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            // Headless layouts are left out of the native view tree, which cuts the renderer count
            // per cell, but they cannot show a background or take gestures.
            CompressedLayout.SetIsHeadless(headerStack, true);
            headerStack.Children.Add(nameLabel);
            headerStack.Children.Add(separatorLabel);
            headerStack.Children.Add(doseLabel);
            headerStack.Children.Add(doseUnitLabel);
            headerStack.Children.Add(forLabel);
            headerStack.Children.Add(durationLabel);

            var renewalCaptionLabel = new Label
            {
                TextColor = textColor,
                VerticalTextAlignment = TextAlignment.Center,
                Text = AppResource.LblRenewal,
                FontSize = detailFontSize
            };

            var renewalCountLabel = new Label
            {
                TextColor = textColor,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = detailFontSize
            };
            renewalCountLabel.SetBinding(Label.TextProperty, "NbrOfRenewTime");

            var renewalStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            CompressedLayout.SetIsHeadless(renewalStack, true);
            // Without a row assignment this stack would sit in row 0 and overlap the header.
            Grid.SetRow(renewalStack, 1);
            renewalStack.Children.Add(renewalCaptionLabel);
            renewalStack.Children.Add(renewalCountLabel);

            var noteCaptionLabel = new Label
            {
                TextColor = textColor,
                VerticalTextAlignment = TextAlignment.Center,
                Text = AppResource.LblNote,
                FontSize = detailFontSize
            };

            // Word wrap lets a long instruction grow downward, and the star-height row it lives in
            // absorbs that extra height.
            var instructionLabel = new Label
            {
                TextColor = textColor,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0d, 0d, 0d, 0d),
                FontSize = detailFontSize
            };
            instructionLabel.SetBinding(Label.TextProperty, "Instruction");

            var noteStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            CompressedLayout.SetIsHeadless(noteStack, true);
            Grid.SetRow(noteStack, 2);
            noteStack.Children.Add(noteCaptionLabel);
            noteStack.Children.Add(instructionLabel);

            // Column 1 puts these details to the right of the 30-unit icon column. The header and
            // renewal rows size to their content, and the note row takes the remaining height.
            var detailsGrid = new Grid();
            Grid.SetColumn(detailsGrid, 1);
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            // The header stack has no row set, so it defaults to row 0.
            detailsGrid.Children.Add(headerStack);
            detailsGrid.Children.Add(renewalStack);
            detailsGrid.Children.Add(noteStack);

            var drugIcon = new Image
            {
                Source = ImageSource.FromFile("Images/medicines.png"),
                WidthRequest = 30d,
                HeightRequest = 30d,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // The bottom margin of 14 spaces consecutive cards apart, and the left margin of 5
            // keeps the icon off the border.
            var cardGrid = new Grid { Margin = new Thickness(5d, 0d, 0d, 14d) };
            cardGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30d) });
            cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            cardGrid.Children.Add(drugIcon);
            cardGrid.Children.Add(detailsGrid);

            // A corner radius of 10 on every corner, with a thin sky-blue line, frames the card on
            // a white background.
            var border = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.SkyBlue,
                BorderWidth = 1d,
                Margin = new Thickness(0d),
                CornerRadius = new Thickness(10d, 10d, 10d, 10d),
                VerticalOptions = LayoutOptions.Center,
                Content = cardGrid
            };

            // The border is the cell's only view, so the whole card is what the list displays and
            // measures for each item.
            return new ViewCell { View = border };
        }
    }
}
