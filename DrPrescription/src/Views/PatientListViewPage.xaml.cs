/*
 * Shows the patient list as a popup. It is sorted by name, and its header shows the patient
 * currently picked. Tapping a row makes that patient current, in both PatientSingleton and
 * Settings, and then closes the popup. The add button opens AddPatientProfilePopupPage, and that
 * page's callback reloads the list. Either path sets patientsChanged. When the popup disappears,
 * that flag decides whether CallbackEvent is raised with the current patient. The layout is built
 * in code by InitializeComponent, which must run before any list or label field is used.
 */
using DrPrescription.Converters;
using DrPrescription.Helpers;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PatientListViewPage : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView
    {
        private Button btnX;
        private SfBorder borderPatient;
        private Label lblPatientNameff;
        private Span lblPatientName;
        private Label lblPatientDOB;
        private Label lblPatientGender;
        private Label lblAddedDrugs;
        private Grid gridMsg;
        private ImageButton btnAddPatient;
        private Grid gridLVPatients;
        /// <summary>
        /// HeightRequest binds to "CustomHeight" in the binding context.
        /// </summary>
        private SfListView lvPatients;
        private Button btnCancelPrescription;

        /// <summary>
        /// Set by a row tap and by the add-patient callback. While false, closing the popup raises
        /// no CallbackEvent.
        /// </summary>
        private bool patientsChanged;

        public event EventHandler<object> CallbackEvent;

        /// <summary>
        /// Expression-bodied, so each read builds a new presenter bound to this view.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        public PatientListViewPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because lvPatients is only assigned there.
            LoadPatients();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The header shows the patient currently selected in the menu.
            var patient = PatientSingleton.Instance.CurrentPatient;
            if (patient != null)
            {
                lblPatientName.Text = patient.FullName;
                lblPatientDOB.Text = patient.BirthDate.Date.ToString("dd MMM yyyy");
                // A GenderId of 0 shows "Male"; any other value, for example 1 or 2, shows
                // "Female".
                lblPatientGender.Text = patient.GenderId == 0 ? "Male" : "Female";
            }
        }

        /// <summary>
        /// The menu refreshes its patient picker when this popup closes after a patient was added
        /// or picked; the picked patient is passed as the argument.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (CallbackEvent != null && patientsChanged)
                CallbackEvent.Invoke(this, PatientSingleton.Instance.CurrentPatient);
        }

        private void LoadPatients()
        {
            // ToList turns the sorted sequence into a list once, so the list view does not re-run
            // the query.
            lvPatients.ItemsSource = Presenter.GetPatientsWithPatientAlbumGraph().OrderBy(k => k.FullName).ToList();
        }

        private async void lvPatients_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var patient = e.ItemData as Patient;
            // Rows whose data is not a Patient are ignored, leaving the current patient unchanged.
            if (patient == null)
                return;

            // A tap picks the patient the way the menu's patient picker does.
            PatientSingleton.Instance.CurrentPatient = patient;
            // Also stores the id in Settings, so the pick is kept beyond the singleton.
            Settings.PatientId = patient.PatientId;
            patientsChanged = true;

            // The pop only runs when some popup is on the stack; this guard is shared by the row
            // tap and both close buttons.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

        private async void BtnAddPatient_Clicked(object sender, EventArgs e)
        {
            // Disabled while the push is awaited, so repeated taps cannot open several add popups
            // at once.
            btnAddPatient.IsEnabled = false;

            var addPatientProfilePopupPage = new AddPatientProfilePopupPage();
            addPatientProfilePopupPage.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            // Runs when the add popup raises its event, so the new patient shows in the re-sorted
            // list.
            addPatientProfilePopupPage.CallbackEvent += (senderc, ec) =>
            {
                patientsChanged = true;
                LoadPatients();
            };
            await PopupNavigation.Instance.PushAsync(addPatientProfilePopupPage, true);

            // Re-enabled once the awaited push returns.
            btnAddPatient.IsEnabled = true;
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

        private async void BtnCancelPrescription_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

        /// <summary>
        /// Loads one row of the patients list from the card template of LoadDataTemplate.
        /// </summary>
        private sealed class PatientItemTemplate
        {
            internal object[] parentValues;

            /// <summary>
            /// The page whose LoadDataTemplate supplies each row's template.
            /// </summary>
            internal PatientListViewPage root;

            internal object LoadDataTemplate()
            {
                // Builds new content on every call, so each list row gets its own view tree.
                return root.LoadDataTemplate().CreateContent();
            }
        }

        /// <summary>
        /// Hardware back press returns false (popup may close) only while btnX is disabled; while
        /// btnX is enabled it returns true, consuming the press so the popup stays open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // The base result is ignored; only the state of btnX decides the return value.
            base.OnBackButtonPressed();
            if (btnX.IsEnabled == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the page in code; btnX, btnAddPatient and lvPatients get their handlers wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("BoolToYes_NoConverter", new BoolToYes_NoConverter());
            resources.Add("IntToHpSpecialityConverter", new IntToHpSpecialityConverter());
            Resources = resources;

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var outerBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.White,
                BorderWidth = 5d,
                Margin = new Thickness(0d),
                CornerRadius = new Thickness(10d, 10d, 10d, 10d),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            var mainGrid = new Grid
            {
                Margin = new Thickness(0d),
                BackgroundColor = Color.White,
                Padding = new Thickness(0d, 0d, 0d, 0d)
            };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Header with title and close button
            var headerGrid = new Grid { BackgroundColor = Color.SkyBlue };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

            var titleLabel = new Label
            {
                Text = AppResource.TitleManagePatient,
                TextColor = Color.Black,
                FontSize = 18d,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0d, 0d, 0d, 0d),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            headerGrid.Children.Add(titleLabel);

            btnX = new Button
            {
                ImageSource = "Images/close24x24.png",
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.White,
                WidthRequest = 40d,
                HeightRequest = 40d,
                CornerRadius = 20
            };
            Grid.SetColumn(btnX, 1);
            btnX.Clicked += BtnX_Clicked;
            headerGrid.Children.Add(btnX);
            mainGrid.Children.Add(headerGrid);

            // Patient details
            var patientOuterGrid = new Grid { Padding = new Thickness(0d) };
            Grid.SetRow(patientOuterGrid, 1);
            patientOuterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var patientInnerGrid = new Grid { Padding = new Thickness(0d) };

            borderPatient = new SfBorder
            {
                BackgroundColor = Color.SkyBlue,
                BorderColor = Color.Yellow,
                BorderWidth = 1d,
                CornerRadius = new Thickness(180d, 180d, 180d, 180d),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 305d
            };
            Grid.SetRow(borderPatient, 0);

            var patientContentGrid = new Grid { HorizontalOptions = LayoutOptions.Center };
            Grid.SetColumn(patientContentGrid, 1);

            var patientStack = new StackLayout
            {
                Margin = new Thickness(10d, 0d, 0d, 0d),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };

            var nameStack = new StackLayout();

            double nameFontSize;
            double spanFontSize;
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    nameFontSize = Device.Idiom == TargetIdiom.Tablet ? 16d : 18d;
                    spanFontSize = Device.Idiom == TargetIdiom.Tablet ? 16d : 14d;
                    break;
                case Device.iOS:
                    nameFontSize = Device.Idiom == TargetIdiom.Tablet ? 20d : 18d;
                    spanFontSize = Device.Idiom == TargetIdiom.Tablet ? 16d : 14d;
                    break;
                default:
                    nameFontSize = 18d;
                    spanFontSize = 14d;
                    break;
            }

            lblPatientNameff = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                FontSize = nameFontSize
            };

            var nameText = new FormattedString();
            nameText.Spans.Add(new Span
            {
                Text = "",
                FontAttributes = FontAttributes.Italic,
                TextColor = Color.White
            });
            lblPatientName = new Span
            {
                Text = "",
                FontAttributes = FontAttributes.Bold,
                FontSize = spanFontSize
            };
            nameText.Spans.Add(lblPatientName);
            lblPatientNameff.FormattedText = nameText;
            nameStack.Children.Add(lblPatientNameff);
            patientStack.Children.Add(nameStack);

            var detailsStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            lblPatientDOB = new Label { FontSize = 14d, TextColor = Color.White };
            detailsStack.Children.Add(lblPatientDOB);
            lblPatientGender = new Label { FontSize = 14d, TextColor = Color.White };
            detailsStack.Children.Add(lblPatientGender);
            patientStack.Children.Add(detailsStack);

            patientContentGrid.Children.Add(patientStack);
            borderPatient.Content = patientContentGrid;
            patientInnerGrid.Children.Add(borderPatient);
            patientOuterGrid.Children.Add(patientInnerGrid);
            mainGrid.Children.Add(patientOuterGrid);

            // Scrollable body
            var scrollView = new ScrollView { IsClippedToBounds = false };
            Grid.SetRow(scrollView, 2);

            var bodyGrid = new Grid { BackgroundColor = Color.White };
            for (int row = 0; row < 9; row++)
            {
                bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            var firstRowGrid = new Grid { BackgroundColor = Color.White, Margin = new Thickness(5d, 5d, 5d, 0d) };
            Grid.SetRow(firstRowGrid, 0);
            bodyGrid.Children.Add(firstRowGrid);

            var secondRowGrid = new Grid { BackgroundColor = Color.White, Margin = new Thickness(5d, 0d, 5d, 0d) };
            Grid.SetRow(secondRowGrid, 1);
            bodyGrid.Children.Add(secondRowGrid);

            var thirdRowGrid = new Grid { BackgroundColor = Color.White, Margin = new Thickness(5d, 0d, 5d, 0d) };
            Grid.SetRow(thirdRowGrid, 2);
            bodyGrid.Children.Add(thirdRowGrid);

            var addedDrugsGrid = new Grid();
            Grid.SetRow(addedDrugsGrid, 7);
            lblAddedDrugs = new Label
            {
                Text = AppResource.LblAddDrugs,
                Margin = new Thickness(5d, 0d, 0d, 0d),
                FontSize = 12d,
                TextColor = Color.Blue,
                HorizontalOptions = LayoutOptions.Start
            };
            addedDrugsGrid.Children.Add(lblAddedDrugs);
            bodyGrid.Children.Add(addedDrugsGrid);

            var addPatientBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.SkyBlue,
                BorderWidth = 1d,
                Margin = new Thickness(0d),
                CornerRadius = new Thickness(10d, 10d, 10d, 10d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(addPatientBorder, 6);

            var addPatientGrid = new Grid { Margin = new Thickness(5d, 0d, 5d, 0d) };
            addPatientGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            addPatientGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            addPatientGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            gridMsg = new Grid { Margin = new Thickness(5d, 0d, 5d, 0d) };
            Grid.SetRow(gridMsg, 1);

            var messageStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            CompressedLayout.SetIsHeadless(messageStack, true);

            var tapOnLabel = new Label
            {
                Text = AppResource.LblTapOn,
                FontSize = 11d,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            messageStack.Children.Add(tapOnLabel);

            btnAddPatient = new ImageButton
            {
                Source = "Images/patient.png",
                Aspect = Aspect.Fill,
                WidthRequest = 80d,
                HeightRequest = 80d,
                CornerRadius = 40,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            btnAddPatient.Clicked += BtnAddPatient_Clicked;
            messageStack.Children.Add(btnAddPatient);

            var tapToAddLabel = new Label
            {
                Text = AppResource.LblTapToAddPatients,
                FontSize = 11d,
                VerticalOptions = LayoutOptions.Center
            };
            messageStack.Children.Add(tapToAddLabel);

            gridMsg.Children.Add(messageStack);
            addPatientGrid.Children.Add(gridMsg);
            addPatientBorder.Content = addPatientGrid;
            bodyGrid.Children.Add(addPatientBorder);

            gridLVPatients = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5d, 5d, 5d, 0d),
                RowSpacing = 0d
            };
            Grid.SetRow(gridLVPatients, 8);
            gridLVPatients.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            lvPatients = new SfListView
            {
                BackgroundColor = Color.White,
                AutoFitMode = AutoFitMode.Height,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                SelectionBackgroundColor = Color.SkyBlue
            };
            lvPatients.SetBinding(VisualElement.HeightRequestProperty, "CustomHeight");
            lvPatients.ItemTapped += lvPatients_ItemTapped;

            var patientTemplate = new DataTemplate();
            var patientTemplateLoader = new PatientItemTemplate();
            patientTemplateLoader.parentValues = new object[]
            {
                patientTemplate, lvPatients, gridLVPatients, bodyGrid, scrollView, mainGrid, outerBorder, rootGrid, this
            };
            patientTemplateLoader.root = this;
            ((Xamarin.Forms.Internals.IDataTemplate)patientTemplate).LoadTemplate = patientTemplateLoader.LoadDataTemplate;
            lvPatients.ItemTemplate = patientTemplate;

            gridLVPatients.Children.Add(lvPatients);
            bodyGrid.Children.Add(gridLVPatients);
            scrollView.Content = bodyGrid;
            mainGrid.Children.Add(scrollView);

            // Footer with close button
            var footerBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.SkyBlue,
                BorderWidth = 1d,
                Margin = new Thickness(0d),
                CornerRadius = new Thickness(10d, 10d, 10d, 10d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(footerBorder, 3);

            var footerGrid = new Grid
            {
                BackgroundColor = Color.SkyBlue,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0d)
            };
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var footerStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center
            };

            btnCancelPrescription = new Button
            {
                ImageSource = "Images/close24x24.png",
                WidthRequest = 40d,
                HeightRequest = 40d,
                CornerRadius = 20,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Fill
            };
            btnCancelPrescription.Clicked += BtnCancelPrescription_Clicked;
            footerStack.Children.Add(btnCancelPrescription);

            var closeLabel = new Label
            {
                Text = AppResource.LblClose,
                FontSize = 10d,
                HorizontalOptions = LayoutOptions.Center
            };
            footerStack.Children.Add(closeLabel);

            footerGrid.Children.Add(footerStack);
            footerBorder.Content = footerGrid;
            mainGrid.Children.Add(footerBorder);

            outerBorder.Content = mainGrid;
            rootGrid.Children.Add(outerBorder);
            Content = rootGrid;
        }
    }
}
