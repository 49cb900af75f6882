/*
 * Builds the popup's whole layout in code: a header with title and close button, a scrolling body
 * with the prescription image and a single-selection medicine list with an add button, and a
 * footer with a cancel button. Adding copies the selected list items into CurrentDrug.Medicines,
 * closes the popup, then sends PRODUCT_UPDATED through MessagingCenter. CurrentDrug must be set
 * before the add or close buttons are clicked, because both handlers read it.
 */
using DrPrescription.Behaviours;
using DrPrescription.Converters;
using DrPrescription.Entities;
using DrPrescription.Extensions;
using DrPrescription.Helpers;
using DrPrescription.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TextInputLayout;
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrugsListPopupPage : PopupPage, IHealthManagerView
    {
        private Button btnX;
        private Image imgPrescriptionDoc;
        private Grid gridMsg;
        private Button btnAddMedicine;
        private Grid gridLVMedicines;
        private SfListView lvMedicines;
        private Button btnCancel;

        public DrugsListPopupPage()
        {
            InitializeComponent();

        }

        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("ByteArrayToImageSourceConverter", new ByteArrayToImageSourceConverter());

            // Header: title and close button
            var lblTitle = new Label
            {
                Text = AppResource.TitleUpdateDrugPres,
                TextColor = Color.Black,
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            btnX = new Button
            {
                ImageSource = "Images/close24x24.png",
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.White,
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20
            };
            Grid.SetColumn(btnX, 1);
            btnX.Clicked += BtnX_Clicked;

            var gridHeader = new Grid { BackgroundColor = Color.SkyBlue };
            gridHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            gridHeader.Children.Add(lblTitle);
            gridHeader.Children.Add(btnX);

            // Prescription image
            imgPrescriptionDoc = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var gridImage = new Grid { Margin = new Thickness(5, 0, 5, 0) };
            Grid.SetRow(gridImage, 0);
            gridImage.Children.Add(imgPrescriptionDoc);

            // Added drugs caption
            var lblAddedDrugs = new Label
            {
                Text = AppResource.LblAddedDrugs,
                Margin = new Thickness(5, 15, 0, 0),
                FontSize = 12,
                TextColor = Color.SkyBlue,
                HorizontalOptions = LayoutOptions.Start
            };

            var gridAddedDrugs = new Grid();
            Grid.SetRow(gridAddedDrugs, 1);
            gridAddedDrugs.Children.Add(lblAddedDrugs);

            // Message and add button
            var lblAddDrugs = new Label
            {
                Text = AppResource.MsgAddDrugs,
                FontSize = 11,
                HorizontalOptions = LayoutOptions.Start
            };

            var stackMsg = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center
            };
            CompressedLayout.SetIsHeadless(stackMsg, true);
            stackMsg.Children.Add(lblAddDrugs);

            btnAddMedicine = new Button
            {
                ImageSource = "Images/addmedicines24x24.png",
                WidthRequest = 44,
                HeightRequest = 44,
                CornerRadius = 22,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill
            };
            btnAddMedicine.Clicked += BtnAddMedicine_Clicked;

            var gridAddButton = new Grid();
            gridAddButton.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
            gridAddButton.Children.Add(btnAddMedicine);

            var stackAddButton = new StackLayout { Orientation = StackOrientation.Vertical };
            CompressedLayout.SetIsHeadless(stackAddButton, true);
            stackAddButton.Children.Add(gridAddButton);

            var stackMsgRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            CompressedLayout.SetIsHeadless(stackMsgRow, true);
            stackMsgRow.Children.Add(stackMsg);
            stackMsgRow.Children.Add(stackAddButton);

            gridMsg = new Grid { Margin = new Thickness(5, 0, 5, 0) };
            gridMsg.Children.Add(stackMsgRow);

            // Medicines list
            lvMedicines = new SfListView
            {
                BackgroundColor = Color.White,
                AutoFitMode = AutoFitMode.Height,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                SelectionBackgroundColor = Color.SkyBlue,
                ItemTemplate = new DataTemplate(LoadMedicineTemplate)
            };

            gridLVMedicines = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 5, 5, 0),
                RowSpacing = 0
            };
            Grid.SetRow(gridLVMedicines, 1);
            gridLVMedicines.Children.Add(lvMedicines);

            var gridMedicines = new Grid { Margin = new Thickness(5, 0, 5, 0) };
            gridMedicines.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridMedicines.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridMedicines.Children.Add(gridMsg);
            gridMedicines.Children.Add(gridLVMedicines);

            var borderMedicines = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.SkyBlue,
                BorderWidth = 1,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Content = gridMedicines
            };
            Grid.SetRow(borderMedicines, 4);

            var gridBody = new Grid
            {
                BackgroundColor = Color.White,
                RowSpacing = 0
            };
            for (int row = 0; row < 5; row++)
            {
                gridBody.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            gridBody.Children.Add(gridImage);
            gridBody.Children.Add(gridAddedDrugs);
            gridBody.Children.Add(borderMedicines);

            var scrollBody = new ScrollView { Content = gridBody };
            Grid.SetRow(scrollBody, 1);

            // Footer: cancel button
            btnCancel = new Button
            {
                ImageSource = "Images/close24x24.png",
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Fill
            };
            btnCancel.Clicked += BtnCancel_Clicked;

            var stackCancel = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center
            };
            CompressedLayout.SetIsHeadless(stackCancel, true);
            Grid.SetColumn(stackCancel, 1);
            stackCancel.Children.Add(btnCancel);

            var gridFooter = new Grid
            {
                BackgroundColor = Color.SkyBlue,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0)
            };
            gridFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
            gridFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
            gridFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
            gridFooter.Children.Add(stackCancel);

            var borderFooter = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.SkyBlue,
                BorderWidth = 1,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Content = gridFooter
            };
            Grid.SetRow(borderFooter, 2);

            // Page frame
            var gridMain = new Grid
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.White,
                Padding = new Thickness(0, 0, 0, 0)
            };
            gridMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridMain.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
            gridMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridMain.Children.Add(gridHeader);
            gridMain.Children.Add(scrollBody);
            gridMain.Children.Add(borderFooter);

            Content = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.White,
                BorderWidth = 5,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = gridMain
            };
        }

        public void DisplayError(string message)
        {
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled by this page.
            return false;
        }

        private async void BtnAddMedicine_Clicked(object sender, EventArgs e)
        {
            // With single selection, SelectedItems holds at most one item, so zero or one medicine
            // is appended. Cast throws if an item is not a Medicine.
            var Selectmedicines = lvMedicines.SelectedItems.Cast<Medicine>().ToList();
            CurrentDrug.Medicines.AddRange(Selectmedicines);
            await Navigation.RemovePopupPageAsync(this);
            MessagingCenter.Instance.Send<string>(Const.PRODUCT_UPDATED, Const.PRODUCT_UPDATED);
        }

        private async void BtnCancel_Clicked(object sender, EventArgs e)
        {
            await Navigation.RemovePopupPageAsync(this);
        }

        public string Title { get; set; }
        public DrugDaily CurrentDrug { get; internal set; }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            // With no medicines, the user is asked to confirm. "Yes" closes the popup without
            // broadcasting, and "No" keeps it open. Otherwise PRODUCT_UPDATED is sent before the
            // popup closes.
            if (CurrentDrug.Medicines.Count == 0)
            {
                var r = await DisplayAlert(AppResource.TitleConfirmation, AppResource.MsgDrugListEmptyLeave, AppResource.Oui, AppResource.Non);

                if (r)
                {
                    await Navigation.RemovePopupPageAsync(this);
                }
                else
                {
                    return;
                }
            }
            else
            {
                MessagingCenter.Instance.Send<string>(Const.PRODUCT_UPDATED, Const.PRODUCT_UPDATED);
                await Navigation.RemovePopupPageAsync(this);
            }
        }
    }


}
