/*
 * Edits an existing Clinic in a popup. OnAppearing copies the Clinic in BindingContext into the
 * entry fields. Save checks name and phone, builds a new Clinic that keeps the original ClinicId,
 * and passes it to the presenter's UpdateClinic. On a positive result it records the saved copy
 * and pops the popup stack. Close and Cancel also set clinicSaved, so when the page disappears
 * CallbackEvent and then CallbackMethod fire with myClinicItem.
 */
using System;
using DrPrescription.Domain.Models;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DrPrescription.Presenters;
using SpeedyMVP.Infrastructure.Views;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditClinicPopup : PopupPage, IHealthManagerView
    {
        private Clinic addedClinic;
        
        /// <summary>
        /// Gates both callbacks in OnDisappearing. Save sets it only after a successful update,
        /// while Close and Cancel set it unconditionally.
        /// </summary>
        private bool clinicSaved;

        /// <summary>
        /// Clinic handed to CallbackMethod: the saved copy after an update, otherwise whatever
        /// BindingContext held when Close or Cancel ran.
        /// </summary>
        private Clinic myClinicItem;

        protected HealthManagerPresenter m_presenter;

        private Point[] points;

        /// <summary>
        /// Set only in OnAppearing when BindingContext is non-null. Save reads its ClinicId, so
        /// OnAppearing must have run with a bound Clinic first.
        /// </summary>
        private Clinic theclinic;
        public delegate void CallbackDelegate(Clinic cItem);

        public EditClinicPopup()
        {
            InitializeComponent();
        }

        public CallbackDelegate CallbackMethod { get; set; }

        protected override void OnDisappearing()
        {
            // The event is raised before the delegate, and neither is raised unless clinicSaved
            // was set.
            if (CallbackEvent != null && clinicSaved)
                CallbackEvent(this, EventArgs.Empty);

            if (CallbackMethod != null && clinicSaved)
                CallbackMethod(myClinicItem);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (BindingContext == null)
                return;

            // The cast throws if BindingContext is non-null but not a Clinic.
            theclinic = (Clinic) BindingContext;

            eName.Text = theclinic.Name;
            eStreetAddress.Text = theclinic.StreetAddress;
            eState.Text = theclinic.State;
            eCity.Text = theclinic.City;
            eCountry.Text = theclinic.Country;
            eApartment.Text = theclinic.Apartment;
            ePhone.Text = theclinic.Phone;
            eZip.Text = theclinic.PostalCode;
        }

        public event EventHandler<object> CallbackEvent;

        #region IHealthManagerView Members

        public virtual event EventHandler ViewPrepared;

        public HealthManagerPresenter Presenter
        {
            // Each access builds a fresh presenter bound to this view, so no presenter state
            // carries over between calls.
            get { return new HealthManagerPresenter(this); }
        }

        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        #endregion

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            btnX.IsEnabled = false;

            clinicSaved = true;

            // If an update already produced a saved copy, the page is rebound to it. Otherwise the
            // current bound clinic is adopted, so the callback gets the newest known value.
            if (myClinicItem != null)
                BindingContext = myClinicItem;
            else
                myClinicItem = (Clinic)BindingContext;

            BindingContext = myClinicItem;

            // Popping only when the stack is non-empty avoids popping when this page is not on it.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync();

            btnX.IsEnabled = true;
        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            btnSave.IsEnabled = false;

            // IsNullOrWhiteSpace alone covers both checks: null, "" and "   " are all rejected,
            // and the button is re-enabled so the user can retry.
            if (string.IsNullOrEmpty(eName.Text) || string.IsNullOrWhiteSpace(eName.Text))
            {
                await DisplayAlert(DrPrescription.Resources.AppResource.MsgWarning, DrPrescription.Resources.AppResource.MsgNameMustHaveValue);
                btnSave.IsEnabled = true;
                return;
            }

            if (string.IsNullOrEmpty(ePhone.Text) || string.IsNullOrWhiteSpace(ePhone.Text))
            {
                await DisplayAlert(DrPrescription.Resources.AppResource.MsgWarning, DrPrescription.Resources.AppResource.MsgPhoneMustHaveValue);
                btnSave.IsEnabled = true;
                return;
            }


            var clinic = new Clinic();
            // The name is stored upper-cased, e.g. "city clinic" becomes "CITY CLINIC".
            clinic.Name = eName.Text.ToUpper();
            clinic.Phone = ePhone.Text;
            clinic.StreetAddress = eStreetAddress.Text;
            clinic.Apartment = eApartment.Text;
            clinic.City = eCity.Text;
            clinic.Country = eCountry.Text;
            clinic.PostalCode = eZip.Text;
            clinic.State = eState.Text;
            // Carrying the bound clinic's id lets UpdateClinic target the existing record rather
            // than a new one.
            clinic.ClinicId = theclinic.ClinicId;

            var result = Presenter.UpdateClinic(clinic);
            // A positive result counts as success and becomes the ClinicId. Zero or a negative
            // value leaves the popup open without any message.
            if (result > 0)
            {
                clinic.ClinicId = result;
                addedClinic = clinic;
                await DisplayAlert("", DrPrescription.Resources.AppResource.MsgUpdatedSuccessfully);
                clinicSaved = true;
                myClinicItem = clinic;

                // DisplayAlert only awaits pushing the message popup, so it can still sit on top
                // here. Two guarded pops can remove it and then this page.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync();

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync();
            }

            btnSave.IsEnabled = true;
        }

        private async void BtnCancel_Clicked(object sender, EventArgs e)
        {
            btnCancel.IsEnabled = false;

            clinicSaved = true;

            if (myClinicItem != null)
                BindingContext = myClinicItem;
            else
                myClinicItem = (Clinic)BindingContext;

            BindingContext = myClinicItem;

            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync();

            btnCancel.IsEnabled = true;
        }

        private void SignatureChanged(object sender, EventArgs e)
        {
        }

        private void UpdateControls()
        {
        }

        private void SaveVectorClicked(object sender, EventArgs e)
        {
        }

        private void LoadVectorClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows MsgAlertPopup with a scale animation entering from the right and leaving to the
        /// left. The returned task completes once the push finishes, not when the message is
        /// dismissed.
        /// </summary>
        private async System.Threading.Tasks.Task DisplayAlert(string title, string msg)
        {
            var popup = new MsgAlertPopup();
            var scaleAnimation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            popup.Animation = scaleAnimation;
            popup.title = title;
            popup.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(popup);
        }
    }
}
