/*
 * Shows the current patient's referral prescriptions in a Syncfusion list that is built entirely
 * in code, with a footer showing the item count. The constructor builds the layout first and then
 * asks a presenter for the patient's prescriptions, which become the list's items.
 */
using System;
using System.Collections.ObjectModel;
using DrPrescription.Converters;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Plugin.Settings;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;
using SelectionMode = Syncfusion.ListView.XForms.SelectionMode;

namespace DrPrescription.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReferencesPrescriptionPage : ContentPage, IHealthManagerView
	{
		#region --- Public properties ---

		protected HealthManagerPresenter m_presenter;

		public ObservableCollection<string> Items { get; set; }
		private Patient p;
		SfListView prescriptionImageslist;
		SfListView customerList;
		private Album m_eventAlbum;
		private Grid mainGrid;
		private SfListView listView;
		public event EventHandler ViewPrepared;


		public HealthManagerPresenter Presenter
		{
			get
			{
				// Each read constructs a new presenter bound to this page, so calls made through
				// separate reads share no presenter state.
				return new HealthManagerPresenter(this);
			}
		}

		#endregion --- Public properties ---

		#region --- public and protected methods ---

		public void Initialize()
		{
		}

		public void Startup()
		{
		}

		public ReferencesPrescriptionPage()
		{
			InitializeComponent();
			// Loads the current patient's referral prescriptions. It must run after
			// InitializeComponent, which is what creates listView.
			Patient patient = Presenter.GetPrescriptionsForRefByPatientId(Settings.PatientId);
			listView.ItemsSource = patient.Prescriptions;
		}

		/// <summary>
		/// The footer labels take their font size from the list's BindingContext.FontSize, and the
		/// count label binds to Count on the footer's own binding context.
		/// </summary>
		private void InitializeComponent()
		{
			Resources = new ResourceDictionary();
			Resources.Add("ByteArrayToImageSourceConverter", new ByteArrayToImageSourceConverter());
			Title = "Referrals prsc.";

			mainGrid = new Grid
			{
				BackgroundColor = Color.FromRgb(240, 240, 240)
			};

			listView = new SfListView
			{
				IsScrollBarVisible = true,
				SelectionMode = SelectionMode.Multiple,
				AutoFitMode = AutoFitMode.DynamicHeight,
				FocusBorderThickness = new Thickness(0),
				ItemSpacing = new Thickness(0),
				AllowSwiping = true
			};
			listView.ItemTapped += ListView_ItemTapped;
			listView.Behaviors.Add(new PrescriptionListBehavior());

			listView.FooterTemplate = new DataTemplate(() =>
			{
				var countTitleLabel = new Label
				{
					Text = AppResource.LblPrescriptionCount
				};
				countTitleLabel.SetBinding(Label.FontSizeProperty, new Binding("BindingContext.FontSize", source: listView));

				var countLabel = new Label();
				countLabel.SetBinding(Label.TextProperty, new Binding("Count"));
				countLabel.SetBinding(Label.FontSizeProperty, new Binding("BindingContext.FontSize", source: listView));

				var footerGrid = new Grid();
				footerGrid.Children.Add(countTitleLabel);
				footerGrid.Children.Add(countLabel);

				return new ViewCell
				{
					View = footerGrid
				};
			});
			listView.ItemTemplate = rowTemplate;

			mainGrid.Children.Add(listView);
			Content = mainGrid;
		}


		private void Customerlist_Loaded(object sender, ListViewLoadedEventArgs e)
		{
			customerList = sender as SfListView;


			// Sizes the list to a fixed 80 units per row, so 3 items give a height request of 240.
			customerList.HeightRequest = customerList.DataSource.Items.Count * 80;

			customerList.AutoFitMode = AutoFitMode.DynamicHeight;


		}


		private void ShowAlbumPhotos(int prescriptionId)
		{
		}

		private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			Prescription selectpr = (Prescription)e.ItemData;
		}

		private void Customerlist_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			var item = e.ItemData;
		}

		private async void TakePhoto()
		{
		}
		private void AddCamera_Clicked(object sender, EventArgs e)
		{
			// TakePhoto is async void, so the click handler returns without waiting for it to
			// finish.
			TakePhoto();
		}

		#endregion --- public and protected methods ---
	}
}
