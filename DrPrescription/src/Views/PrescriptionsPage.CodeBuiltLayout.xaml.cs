/*
 * Builds in code a tabbed page with three tabs: prescriptions, referrals and medical letters. Each
 * tab holds a grouped list above a bordered count label. When a tab's list raises Loaded, its
 * handler asks the presenter to load that tab's data. The title-bar image button and the New
 * toolbar item share one handler, which opens a NewPrescriptionPage popup whose argument is the
 * current tab's index, so the order in which tabs are added fixes that mapping.
 */
using DrPrescription.Converters;
using DrPrescription.Presenters;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Syncfusion.ListView.XForms;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DrPrescription.Resources;
using DrPrescription.Domain.Models;
using System.Xml.Serialization;
using Syncfusion.XForms.Border;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {

        Label lbSubTitle = new Label();
        /// <summary>
        /// Index of the current tab at the last add click: 0, 1 or 2 for the three tabs, or -1 if
        /// the current page is not a child.
        /// </summary>
        int selectedIndex;
        bool toolbarClick = false;

        Label lblTabpageTitle;
        Label lblTabpageTitle1;
        ImageButton btnToolbarAddPresc;
        ContentPage tabDrugs;
        SfListView listView;
        Label lblpresCount;
        ContentPage tabReferrals;
        SfListView listViewRef;
        Label lblpresRefCount;
        ContentPage tabMedLetters;
        SfListView listViewLetter;
        Label lblpresLetterCount;

        public PrescriptionsPage()
        {
            // The layout is built before the presenter gets this view, so the lists and labels
            // already exist by then.
            InitializeComponent();
            this.Presenter.View = this;
            this.ShowBusyIndicator();
            busyIndicator.ParentThemeName = SfBusyIndicatorThemes.Baby;
            // Sizes the indicator from the display height, which MainDisplayInfo reports in
            // pixels, converted to device-independent units, minus 115 for the bars.
            busyIndicator.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density - 115;

        }

        /// <summary>
        /// Each tab gets a two-row grid, with a star row for the list and an auto row for the count
        /// border. Item and group-header templates receive an array of the list view, inner grid,
        /// outer grid, tab and this page. Tabs are added in the order prescriptions, referrals,
        /// letters, which gives them indices 0, 1 and 2.
        /// </summary>
        private void InitializeComponent()
        {
            BarBackgroundColor = Color.SkyBlue;
            BackgroundColor = Color.White;

            var defaultTitleStyle = new Style(typeof(Label));
            defaultTitleStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12d });
            defaultTitleStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            defaultTitleStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Blue });
            defaultTitleStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            Resources.Add("DefaultTitleStyle", defaultTitleStyle);

            var converters = new ResourceDictionary
            {
                { "IntToMedicineTypeNameConverter", new IntToMedicineTypeNameConverter() },
                { "ByteArrayToImageSourceConverter", new ByteArrayToImageSourceConverter() },
                { "BoolInverseConverter", new BoolInverseConverter() },
                { "BoolToImageConverter", new BoolToImageConverter() },
                { "PrescriptionAssignmentDateConverter", new PrescriptionAssignmentDateConverter() },
                { "HealthProfessionalNameConverter", new HealthProfessionalNameConverter() },
                { "PrescriptionMedicineCountConverter", new PrescriptionMedicineCountConverter() },
                { "BoolToYes_NoConverter", new BoolToYes_NoConverter() },
                { "PrescriptionTitleConverter", new PrescriptionTitleConverter() },
                { "PrescriptionRefAssignmentDateConverter", new PrescriptionRefAssignmentDateConverter() },
                { "HealthProfessionalNameRefConverter", new HealthProfessionalNameRefConverter() },
                { "SubTitleRefConverter", new SubTitleRefConverter() },
                { "PrescriptionRefTitleConverter", new PrescriptionRefTitleConverter() },
                { "PrescriptionLetterAssignmentDateConverter", new PrescriptionLetterAssignmentDateConverter() },
                { "HealthProfessionalNameLetterConverter", new HealthProfessionalNameLetterConverter() },
                { "SubTitleLetterConverter", new SubTitleLetterConverter() },
                { "PrescriptionLetterTitleConverter", new PrescriptionLetterTitleConverter() }
            };
            Resources.Add(converters);

            // Title bar: two title labels and the "new" button
            var titleView = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 5, 0, 3)
            };
            var titleLabels = new StackLayout { Orientation = StackOrientation.Vertical };
            lblTabpageTitle = new Label { Style = defaultTitleStyle };
            titleLabels.Children.Add(lblTabpageTitle);
            lblTabpageTitle1 = new Label { Style = defaultTitleStyle };
            titleLabels.Children.Add(lblTabpageTitle1);
            titleView.Children.Add(titleLabels);
            btnToolbarAddPresc = new ImageButton
            {
                Source = "Images/prescription.png",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 40,
                WidthRequest = 40
            };
            btnToolbarAddPresc.Clicked += ToolbarAddItem_Clicked;
            titleView.Children.Add(btnToolbarAddPresc);
            NavigationPage.SetTitleView(this, titleView);

            var toolbarNew = new ToolbarItem { Text = AppResource.ToolbarNew };
            toolbarNew.Clicked += ToolbarAddItem_Clicked;
            ToolbarItems.Add(toolbarNew);

            // Prescriptions tab
            tabDrugs = new ContentPage { IconImageSource = "Images/medicines.png" };
            var drugsGrid = new Grid();
            drugsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            drugsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var drugsListGrid = new Grid();
            Grid.SetRow(drugsListGrid, 0);
            listView = new SfListView
            {
                AllowGroupExpandCollapse = true,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                IsStickyGroupHeader = true,
                ItemSpacing = new Thickness(1),
                AutoFitMode = AutoFitMode.Height
            };
            listView.Loaded += listView_Loaded;
            listView.GroupHeaderTemplate = new DataTemplate(new DrugsGroupHeaderTemplate { parentValues = new object[] { listView, drugsListGrid, drugsGrid, tabDrugs, this }, root = this }.LoadDataTemplate);
            listView.ItemTemplate = new DataTemplate(new DrugItemTemplate { parentValues = new object[] { listView, drugsListGrid, drugsGrid, tabDrugs, this }, root = this }.LoadDataTemplate);
            drugsListGrid.Children.Add(listView);
            drugsGrid.Children.Add(drugsListGrid);
            var drugsCountBorder = new SfBorder
            {
                BorderColor = Color.GreenYellow,
                BackgroundColor = Color.SkyBlue,
                BorderWidth = 2,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(1, 1, 1, 1),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(drugsCountBorder, 1);
            lblpresCount = new Label
            {
                Margin = new Thickness(5, 0, 0, 0),
                TextColor = Color.Green,
                FontSize = 14
            };
            Grid.SetRow(lblpresCount, 1);
            drugsCountBorder.Content = lblpresCount;
            drugsGrid.Children.Add(drugsCountBorder);
            tabDrugs.Content = drugsGrid;
            Children.Add(tabDrugs);

            // Referrals tab
            tabReferrals = new ContentPage { IconImageSource = "Images/reference.png" };
            var referralsGrid = new Grid();
            referralsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            referralsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var referralsListGrid = new Grid();
            listViewRef = new SfListView
            {
                AllowGroupExpandCollapse = true,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                IsStickyGroupHeader = true,
                ItemSpacing = new Thickness(1),
                AutoFitMode = AutoFitMode.Height,
                BackgroundColor = Color.White,
                GroupHeaderSize = 75
            };
            listViewRef.Loaded += listViewRef_Loaded;
            listViewRef.GroupHeaderTemplate = new DataTemplate(new ReferralGroupHeaderTemplate { parentValues = new object[] { listViewRef, referralsListGrid, referralsGrid, tabReferrals, this }, root = this }.LoadDataTemplate);
            listViewRef.ItemTemplate = new DataTemplate(new ReferralItemTemplate { parentValues = new object[] { listViewRef, referralsListGrid, referralsGrid, tabReferrals, this }, root = this }.LoadDataTemplate);
            referralsListGrid.Children.Add(listViewRef);
            referralsGrid.Children.Add(referralsListGrid);
            var referralsCountBorder = new SfBorder
            {
                BorderColor = Color.GreenYellow,
                BackgroundColor = Color.SkyBlue,
                BorderWidth = 2,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(1, 1, 1, 1),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(referralsCountBorder, 1);
            lblpresRefCount = new Label
            {
                Margin = new Thickness(5, 0, 0, 0),
                TextColor = Color.Green,
                FontSize = 14
            };
            referralsCountBorder.Content = lblpresRefCount;
            referralsGrid.Children.Add(referralsCountBorder);
            tabReferrals.Content = referralsGrid;
            Children.Add(tabReferrals);

            // Medical letters tab
            tabMedLetters = new ContentPage { IconImageSource = "Images/medletter48x48.png" };
            var lettersGrid = new Grid();
            lettersGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            lettersGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var lettersListGrid = new Grid();
            listViewLetter = new SfListView
            {
                AllowGroupExpandCollapse = true,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                IsStickyGroupHeader = true,
                ItemSpacing = new Thickness(1),
                AutoFitMode = AutoFitMode.Height,
                BackgroundColor = Color.White,
                GroupHeaderSize = 75
            };
            listViewLetter.Loaded += listViewLetter_Loaded;
            listViewLetter.GroupHeaderTemplate = new DataTemplate(new LetterGroupHeaderTemplate { parentValues = new object[] { listViewLetter, lettersListGrid, lettersGrid, tabMedLetters, this }, root = this }.LoadDataTemplate);
            listViewLetter.ItemTemplate = new DataTemplate(new LetterItemTemplate { parentValues = new object[] { listViewLetter, lettersListGrid, lettersGrid, tabMedLetters, this }, root = this }.LoadDataTemplate);
            lettersListGrid.Children.Add(listViewLetter);
            lettersGrid.Children.Add(lettersListGrid);
            var lettersCountBorder = new SfBorder
            {
                BorderColor = Color.GreenYellow,
                BackgroundColor = Color.SkyBlue,
                BorderWidth = 2,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(1, 1, 1, 1),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(lettersCountBorder, 1);
            lblpresLetterCount = new Label
            {
                Margin = new Thickness(5, 0, 0, 0),
                TextColor = Color.Green,
                FontSize = 14
            };
            lettersCountBorder.Content = lblpresLetterCount;
            lettersGrid.Children.Add(lettersCountBorder);
            tabMedLetters.Content = lettersGrid;
            Children.Add(tabMedLetters);
        }

        public void RefreshContent()
        {
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true cancels the default back navigation, so the hardware back button does
            // not leave this page.
            return true;
        }

        private void listView_Loaded(object sender, Syncfusion.ListView.XForms.ListViewLoadedEventArgs e)
        {
            // The load task is started and not awaited, so the handler returns at once.
            this.Presenter.LoadPrescriptions(false).ConfigureAwait(false);
        }

        private void listViewRef_Loaded(object sender, Syncfusion.ListView.XForms.ListViewLoadedEventArgs e)
        {
            this.Presenter.LoadReferrals(false).ConfigureAwait(false);
        }

        private void listViewLetter_Loaded(object sender, Syncfusion.ListView.XForms.ListViewLoadedEventArgs e)
        {
            this.Presenter.LoadLetters(false).ConfigureAwait(false);
        }

        public void SetTitleContent(string tabPageName, string string1, string string2)
        {
            // First throws InvalidOperationException when no tab has this title.
            var item = (from item1 in this.Children
                        where item1.Title == tabPageName
                        select item1).First();
            StackLayout stackLayout = new StackLayout();
            Label label = new Label
            {
                Style = (Style)Resources["DefaultTitleStyle"],
                Text = string1
            };
            stackLayout.Children.Add(label);

            Label label1 = new Label
            {
                Style = (Style)Resources["DefaultTitleStyle"],
                Text = string2
            };
            stackLayout.Children.Add(label1);
            // The tab title is cleared, and each call adds another New toolbar item to that tab
            // with no click handler attached.
            item.Title = string.Empty;
            item.ToolbarItems.Add(new ToolbarItem { Text = AppResource.ToolbarNew, Order = ToolbarItemOrder.Primary });
            StackLayout stackLayout2 = new StackLayout();
            stackLayout2.Orientation = StackOrientation.Horizontal;
            stackLayout2.Margin = new Thickness(0, 5, 0, 3);

            StackLayout stackLayout3 = new StackLayout();
            stackLayout3.Orientation = StackOrientation.Vertical;
            stackLayout3.Children.Add(stackLayout);
            stackLayout2.Children.Add(stackLayout3);

            ImageButton imgB = new ImageButton();
            imgB.Source = "Images/prescription.png";
            imgB.HorizontalOptions = LayoutOptions.EndAndExpand;
            imgB.HeightRequest = 40;
            imgB.WidthRequest = 40;
            imgB.Clicked += ToolbarAddItem_Clicked;
            stackLayout2.Children.Add(imgB);
            // Replaces the title view set in InitializeComponent with string1 and string2 stacked
            // beside an add button wired to the same handler.
            NavigationPage.SetTitleView(this, stackLayout2);
            // Opens the new-item popup at once for the current tab, passing a null sender and null
            // arguments.
            ToolbarAddItem_Clicked(null, null);
        }

        private void PrescriptionsPage_CurrentPageChanged(object sender, EventArgs e)
        {
            var i = this.CurrentPage;
        }

        private async void ToolbarAddItem_Clicked(object sender, EventArgs e)
        {
            this.ShowBusyIndicator();
            //Determine which prescription type is selected 
            //so as to apply it to NewPrescriptionPage title
            // 0 = Prescription, 1 = Referral, 2 = Medical Letter
            toolbarClick = true;
            // For example, with the referrals tab showing, IndexOf gives 1 and the popup is
            // NewPrescriptionPage(1). An index outside 0 to 2 opens nothing, although the busy
            // indicator has already been shown.
            selectedIndex = Children.IndexOf(CurrentPage);
            if (selectedIndex == 0)
            {
                var newPrescriptionPage = new NewPrescriptionPage(0);
                await Navigation.PushPopupAsync(newPrescriptionPage);
            }

            if (selectedIndex == 1)
            {
                var newPrescriptionPage = new NewPrescriptionPage(1);
                await Navigation.PushPopupAsync(newPrescriptionPage);
            }

            if (selectedIndex == 2)
            {
                var newPrescriptionPage = new NewPrescriptionPage(2);
                await Navigation.PushPopupAsync(newPrescriptionPage);
            }
        }
    }
}
