/*
 * Shows a list of prescription references, tracks which one is selected, and builds a code-defined
 * cell for each reference. Tapping a reference clears every selection flag, stores the chosen id
 * on the presenter, has the presenter load that prescription, then marks the item and refreshes
 * the photo strip from the presenter's album. The camera button opens an image-source popup and
 * records that a popup is showing, and the list's Loaded event scrolls back to the reference the
 * presenter remembers. CreatePrescriptionReferenceCell assembles nested grids with bindings and
 * registers named views on the cell. PlatformValue and IdiomSize choose sizes and flags by
 * platform and device idiom.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.XForms.Expander;
using System.Linq;
using Permissions = Xamarin.Essentials.Permissions;
using DrPrescription.Presenters;
using DrPrescription.Domain.Shared.Entities;
using DrPrescription.Domain.Services;
using DrPrescription.Domain;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.Licensing;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms.Xaml;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Compression;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Security;
using Syncfusion.Pdf.Interactive;
using SignaturePad.Forms;
using Syncfusion.ListView.XForms;
using DrPrescription.Domain.Shared.Enums;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferencesPrescriptionPage : ContentPage, IHealthManagerView
    {
        public ReferencesPrescriptionPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be assigned before any handler runs: each handler reads it, including inside its
        /// catch block to record the exception.
        /// </summary>
        public HealthManagerPresenter Presenter
        {
            get; set;
        }

        public void Customerlist_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            try
            {
                // A disabled list ignores taps, so selection and presenter state stay unchanged.
                if (Customerlist.IsEnabled == false)
                    return;
                // Clearing every flag before setting one leaves at most one reference marked as
                // selected.
                foreach (var customerlistitem in Presenter.Model.ThePrescriptionReference)
                {
                    customerlistitem.Isselected = false;
                }
                // The cast throws if the tapped item is not a Prescription; the catch below logs
                // it.
                Prescription selectedPrescription = (Prescription)e.DataItem;
                Presenter.ThePrescriptionId = selectedPrescription.PrescriptionId;

                // Runs before the item is marked and the photos are rebound, so the album read
                // below belongs to the newly chosen prescription.
                Presenter.GetPrescriptionInformation();

                selectedPrescription.Isselected = true;
                // Raised by hand so bindings on ThePrescriptionReference and ThePrescriptionAlbum
                // pick up the changed flags and the newly loaded album.
                Presenter.OnPropertyChanged("ThePrescriptionReference");
                Presenter.OnPropertyChanged("ThePrescriptionAlbum");
                // Resetting to null first forces a real property change, because assigning the
                // same collection instance again would not make the list rebind.
                prescriptionImageslist.ItemsSource = null;
                prescriptionImageslist.ItemsSource = Presenter.Model.ThePrescriptionAlbum.Photos;
            }
            catch (Exception ex)
            {
                Presenter.Exception = ex;
                ExceptionHelper.ComputeException(Presenter.Exception, "Customerlist_ItemTapped", "ReferencesPrescriptionPage.xaml.cs");
            }
        }

        public async void AddCamera_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The awaited task is the continuation, which finishes once the push task has
                // completed, so the popup flag below is set only after the push.
                await Navigation.PushPopupAsync(new SelectPrescriptionImageSourcePopupPage())
                    .ContinueWith((t2) =>
                    {

                    });
                // A shared flag, read elsewhere, saying that a popup is on screen.
                ApplicationConstants.IsPopupPresent = true;
            }
            catch (Exception ex)
            {
                Presenter.Exception = ex;
                ExceptionHelper.ComputeException(Presenter.Exception, "AddCamera_Clicked", "ReferencesPrescriptionPage.xaml.cs");
            }
        }

        private void Customerlist_Loaded(object sender, Syncfusion.ListView.XForms.ListViewLoadedEventArgs e)
        {
            try
            {
                // With no remembered reference there is nothing to scroll to.
                if (Presenter.ThePrescriptionReferenceDataPage == null)
                    return;
                ((SfListView)sender).ScrollTo(Presenter.ThePrescriptionReferenceDataPage, ScrollToPosition.MakeVisible, false);
            }
            catch (Exception ex)
            {
                Presenter.Exception = ex;
                ExceptionHelper.ComputeException(Presenter.Exception, "Customerlist_Loaded", "ReferencesPrescriptionPage.xaml.cs");
            }
        }

        private ViewCell CreatePrescriptionReferenceCell()
        {
            // Android and iOS use 16 on phones and 18 on tablets; UWP always uses 18; any other
            // platform gets 0 from PlatformValue.
            double headerFontSize = PlatformValue(IdiomSize(16d, 18d), IdiomSize(16d, 18d), 18d);
            double detailFontSize = PlatformValue(IdiomSize(12d, 14d), IdiomSize(12d, 14d), 12d);
            Color detailColor = Color.FromHex("#474747");

            var prescriptionIcon = new Image
            {
                Source = "Images/prescription.png",
                HeightRequest = 35d,
                WidthRequest = 35d,
                Margin = new Thickness(0d, 7d, 0d, 0d),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start
            };
            // Wrapping the icon in its own grid places it in column 0 of rowGrid, the fixed
            // 40-unit column.
            var iconGrid = new Grid();
            Grid.SetRow(iconGrid, 0);
            Grid.SetColumn(iconGrid, 0);
            iconGrid.Children.Add(prescriptionIcon);

            var titleRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d
            };
            // A headless layout creates no native view of its own, which lightens each cell; its
            // children are placed as if directly in the parent.
            CompressedLayout.SetIsHeadless(titleRow, true);
            Grid.SetRow(titleRow, 0);

            var hashLabel = CreateHeaderLabel(Color.Red, headerFontSize);
            hashLabel.Text = "#";
            titleRow.Children.Add(hashLabel);

            var prescriptionIdLabel = CreateHeaderLabel(Color.Red, headerFontSize);
            prescriptionIdLabel.SetBinding(Label.TextProperty, "PrescriptionId");
            titleRow.Children.Add(prescriptionIdLabel);

            // Drawn white, like the cell's white background grid, so it reads as a one-character
            // gap between the id and the title.
            var separatorLabel = CreateHeaderLabel(Color.White, headerFontSize);
            separatorLabel.Text = "#";
            titleRow.Children.Add(separatorLabel);

            var titleLabel = CreateHeaderLabel(Color.Red, headerFontSize);
            titleLabel.SetBinding(Label.TextProperty, "Title");
            titleRow.Children.Add(titleLabel);

            var detailRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            CompressedLayout.SetIsHeadless(detailRow, true);
            Grid.SetRow(detailRow, 1);

            var assignmentDateLabel = new Label
            {
                TextColor = detailColor,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = detailFontSize
            };
            assignmentDateLabel.SetBinding(Label.TextProperty, "AssignmentDate");
            detailRow.Children.Add(assignmentDateLabel);

            var durationLabel = new Label
            {
                TextColor = detailColor,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = detailFontSize
            };
            durationLabel.SetBinding(Label.TextProperty, "Duration");
            detailRow.Children.Add(durationLabel);

            var noteLabel = new Label
            {
                FontAttributes = FontAttributes.Italic,
                TextColor = detailColor,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = detailFontSize
            };
            // Rows 0 to 2 of detailsGrid hold the title row, the date and duration row and this
            // note; the nested lists sit in row 3.
            Grid.SetRow(noteLabel, 2);
            noteLabel.SetBinding(Label.TextProperty, "Note");

            // Holds the reference list (row 0), the horizontal photo strip (row 1) and a thin
            // separator (row 2); Android and iOS pad it by 5, UWP by 0.
            var listsGrid = new Grid
            {
                BackgroundColor = Color.AliceBlue,
                RowSpacing = 0d,
                IsVisible = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = PlatformValue(new Thickness(5d), new Thickness(5d), new Thickness(0d))
            };
            Grid.SetRow(listsGrid, 3);
            Grid.SetColumnSpan(listsGrid, 3);
            listsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            listsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            listsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var customerList = new SfListView
            {
                SelectionBackgroundColor = Color.LightPink,
                Orientation = Syncfusion.ListView.XForms.Orientation.Vertical,
                ItemSpacing = new Thickness(3d),
                AutoFitMode = Syncfusion.ListView.XForms.AutoFitMode.DynamicHeight,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                IsVisible = true,
                IsScrollBarVisible = true
            };
            Grid.SetRow(customerList, 0);
            customerList.SetValue(Grid.RowSpacingProperty, 0d);
            // Binding paths here resolve against the cell's binding context, so each cell shows
            // ThePrescriptionReference of its own item.
            customerList.SetBinding(SfListView.ItemsSourceProperty, "ThePrescriptionReference");
            // Taps and loads are routed to the page's handlers, which work on the presenter's
            // shared model.
            customerList.ItemTapped += Customerlist_ItemTapped;
            customerList.Loaded += Customerlist_Loaded;
            customerList.ItemTemplate = new DataTemplate(CreatePrescriptionItemCell);
            listsGrid.Children.Add(customerList);

            var prescriptionImagesList = new SfListView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                SelectionBackgroundColor = Color.Green,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                HeightRequest = 45d,
                AutoFitMode = Syncfusion.ListView.XForms.AutoFitMode.DynamicHeight,
                IsScrollBarVisible = true
            };
            Grid.SetRow(prescriptionImagesList, 1);
            // A dotted path: the strip follows Photos of whatever album ThePrescriptionAlbum
            // currently holds.
            prescriptionImagesList.SetBinding(SfListView.ItemsSourceProperty, "ThePrescriptionAlbum.Photos");
            prescriptionImagesList.ItemTemplate = new DataTemplate(CreatePrescriptionPhotoCell);
            listsGrid.Children.Add(prescriptionImagesList);

            var separatorLine = new BoxView
            {
                BackgroundColor = Color.BlueViolet,
                HeightRequest = 1d,
                WidthRequest = 122d,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(separatorLine, 2);
            listsGrid.Children.Add(separatorLine);

            // Column 1 of rowGrid, the star column, so text and lists take whatever width the
            // 40-unit icon column and 60-unit camera column leave.
            var detailsGrid = new Grid
            {
                RowSpacing = 0d,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(detailsGrid, 0);
            Grid.SetColumn(detailsGrid, 1);
            // Four rows: three sized to content, and the last, holding listsGrid, taking the
            // remaining height.
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            detailsGrid.Children.Add(titleRow);
            detailsGrid.Children.Add(detailRow);
            detailsGrid.Children.Add(noteLabel);
            detailsGrid.Children.Add(listsGrid);

            var addCamera = new ImageButton
            {
                Source = "Images/camera.png",
                Margin = new Thickness(0d, 7d, 0d, 0d),
                HeightRequest = 25d,
                WidthRequest = 25d,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            // Every cell's camera button opens the same popup through AddCamera_Clicked.
            addCamera.Clicked += AddCamera_Clicked;
            var cameraGrid = new Grid();
            Grid.SetRow(cameraGrid, 0);
            // Column 2 of rowGrid, the fixed 60-unit column at the right edge.
            Grid.SetColumn(cameraGrid, 2);
            cameraGrid.Children.Add(addCamera);

            var rowGrid = new Grid { RowSpacing = 0d };
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d) });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60d) });
            rowGrid.Children.Add(iconGrid);
            rowGrid.Children.Add(detailsGrid);
            rowGrid.Children.Add(cameraGrid);

            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0d
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.Children.Add(rowGrid);

            // The gold background shows as a 2-unit border around the white grid on Android and
            // iOS; on UWP padding is 0, so no border shows.
            var borderGrid = new Grid
            {
                Padding = PlatformValue(new Thickness(2d), new Thickness(2d), new Thickness(0d)),
                Margin = PlatformValue(new Thickness(1d), new Thickness(1d), new Thickness(0d)),
                BackgroundColor = Color.Gold
            };
            borderGrid.Children.Add(grid);

            // A shadow is drawn on Android and UWP but not on iOS.
            var frame = new Frame
            {
                CornerRadius = 2f,
                Padding = PlatformValue(new Thickness(1d), new Thickness(1d), new Thickness(0d)),
                Margin = PlatformValue(new Thickness(1d), new Thickness(1d), new Thickness(0d)),
                BorderColor = Color.White,
                HasShadow = PlatformValue(true, false, true),
                Content = borderGrid
            };

            var cell = new ViewCell();
            // Registering names on the cell's own scope lets code holding the cell find these
            // views by name, for example with FindByName, since a code-built cell has no XAML
            // names.
            var nameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(cell, nameScope);
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("frame", frame);
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("grid", grid);
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("customerlist", customerList);
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("prescriptionImageslist", prescriptionImagesList);
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("AddCamera", addCamera);
            // The frame is the cell's root view; every element built above hangs under it.
            cell.View = frame;
            return cell;
        }

        /// <summary>
        /// Builds a single-line, vertically centred label, so every part of the title row shares
        /// one style and differs only in colour and text.
        /// </summary>
        private static Label CreateHeaderLabel(Color textColor, double fontSize)
        {
            return new Label
            {
                LineBreakMode = LineBreakMode.NoWrap,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = textColor,
                FontSize = fontSize
            };
        }

        /// <summary>
        /// Picks one of three values by comparing Device.RuntimePlatform to the known platform
        /// names; for example PlatformValue(true, false, true) is false on iOS.
        /// </summary>
        private static T PlatformValue<T>(T android, T iOS, T uwp)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return android;
                case Device.iOS:
                    return iOS;
                case Device.UWP:
                    return uwp;
                default:
                    // Any other platform gets the type's default: 0 for a double, a zero
                    // Thickness, or false for a bool.
                    return default(T);
            }
        }

        private static double IdiomSize(double phone, double tablet)
        {
            // Only the tablet idiom gets the larger size; phone, desktop and every other idiom get
            // the phone value, so IdiomSize(12d, 14d) is 14 on a tablet and 12 elsewhere.
            return Device.Idiom == TargetIdiom.Tablet ? tablet : phone;
        }
    }
}
