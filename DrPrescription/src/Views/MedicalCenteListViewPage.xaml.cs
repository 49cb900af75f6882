/*
 * Shows the clinics the presenter returns and lets the user pick one or add one. Tapping a row
 * sets the shared current clinic and the ClinicId in Settings, then pops the top popup. The add
 * button opens AddClinicPopup, whose callback reloads the list. Both paths set clinicsChanged,
 * which OnDisappearing reads so that CallbackEvent fires only after a pick or an add.
 */
using System;
using System.Linq;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Presenters;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    /// <summary>
    /// Lists the clinics, in the manner of PatientListViewPage: a tap picks that clinic, the add
    /// button opens AddClinicPopup, and closing after a change raises CallbackEvent with the
    /// current clinic.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalCenteListViewPage : PopupPage, IHealthManagerView
    {
        /// <summary>
        /// Nothing shown here resets this flag, so once it is set every later disappearance of this
        /// instance raises CallbackEvent.
        /// </summary>
        private bool clinicsChanged;

        public event EventHandler<object> CallbackEvent;

        /// <summary>
        /// Each read builds a new presenter over this page; none is cached.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        public MedicalCenteListViewPage()
        {
            InitializeComponent();
            // The list is filled once here, and after that only the add popup's callback reloads
            // it.
            LoadClinics();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Closing without a pick or an add, for example with X, raises nothing, so the opener
            // keeps its clinic.
            if (CallbackEvent != null && clinicsChanged)
                CallbackEvent.Invoke(this, ClinicSingleton.Instance.CurrentClinic);
        }

        private void LoadClinics()
        {
            // ToList runs the query now, and each call swaps in a whole new list.
            lvClinics.ItemsSource = Presenter.GetClinics().ToList();
        }

        private async void lvClinics_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var clinic = e.ItemData as Clinic;
            // A tapped item that is not a Clinic is ignored.
            if (clinic == null)
                return;

            // A tap picks the clinic the way the menu's clinic picker does.
            ClinicSingleton.Instance.CurrentClinic = clinic;
            Settings.ClinicId = clinic.ClinicId;
            clinicsChanged = true;

            // The count check keeps PopAsync from running on an empty popup stack.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

        private async void BtnAddClinic_Clicked(object sender, EventArgs e)
        {
            // Disabled until PushAsync completes so that a double tap cannot push two popups; it
            // comes back once the popup is shown, not when it closes.
            btnAddClinic.IsEnabled = false;

            var addClinicPopup = new AddClinicPopup();
            addClinicPopup.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            // Marks a change so this page reports the current clinic on close even without a tap,
            // and reloads so the new clinic appears.
            addClinicPopup.CallbackEvent += (senderc, ec) =>
            {
                clinicsChanged = true;
                LoadClinics();
            };
            await PopupNavigation.Instance.PushAsync(addClinicPopup, true);

            btnAddClinic.IsEnabled = true;
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }
    }
}
