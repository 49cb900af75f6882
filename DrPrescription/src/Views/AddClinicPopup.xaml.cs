/*
 * Shows a popup form for entering a new clinic, checks that the name and phone are filled in, and
 * saves it through a HealthManagerPresenter. A successful save sets a flag and keeps the new
 * clinic. It then closes the confirmation alert and this popup. When the popup disappears, that
 * flag lets the subscribed event and delegate run, and the delegate receives the saved clinic.
 * Messages appear in a separate animated MsgAlertPopup pushed onto the shared popup stack.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DrPrescription.Domain.Models;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Services;
using SignaturePad.Forms;
using DrPrescription.Resources;
using SpeedyMVP.Infrastructure.Views;
using DrPrescription.Presenters;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddClinicPopup : PopupPage, IHealthManagerView
    {
        Clinic addedClinic = null;
        /// <summary>
        /// Signature for the delegate that the caller assigns to receive the clinic once it has
        /// been saved.
        /// </summary>
        public delegate void CallbackDelegate(Clinic cItem);
        public CallbackDelegate CallbackMethod
        {
            get;
            set;
        }
        /// <summary>
        /// Set only after a successful insert, so closing or cancelling without saving never
        /// triggers either callback.
        /// </summary>
        private bool clinicSaved;
        private Clinic myClinicItem;

        /// <summary>
        /// Runs whenever the popup leaves the screen, including by cancel or X. Both callbacks are
        /// gated on a completed save.
        /// </summary>
        protected override void OnDisappearing()
        {
            //CallbackEvent
            if (CallbackEvent != null && clinicSaved == true)
            {
                this.CallbackEvent(this, EventArgs.Empty);
            }
            //CallbackMethod
            if (CallbackMethod != null && clinicSaved == true)
            {
                CallbackMethod(myClinicItem);
            }
        }
        public event EventHandler<object> CallbackEvent;

        #region "Manager"
        public virtual event EventHandler ViewPrepared;

        protected HealthManagerPresenter m_presenter;
        /// <summary>
        /// Each read builds a fresh presenter bound to this view.
        /// </summary>
        public HealthManagerPresenter Presenter
        {
            get
            {
                return new HealthManagerPresenter(this);
            }
        }

        public void Initialize()
        {
        }
        public void Startup()
        {
        }

        #endregion
        public AddClinicPopup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Pops only when the stack holds a popup, which avoids popping an empty stack.
        /// </summary>
        async void BtnX_Clicked(object sender, System.EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }
        /// <summary>
        /// Each failed check shows a warning and re-enables the button before returning, so the
        /// user can correct the field and retry.
        /// </summary>
        async void BtnSave_Clicked(object sender, System.EventArgs e)
        {
            // Disabled while the save is in progress so repeated taps cannot insert the same
            // clinic twice.
            btnSave.IsEnabled = false;
            if (string.IsNullOrEmpty(eName.Text) || string.IsNullOrWhiteSpace(eName.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgNameMustHaveValue);
                btnSave.IsEnabled = true;
                return;
            }
            if (string.IsNullOrEmpty(ePhone.Text) || string.IsNullOrWhiteSpace(ePhone.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgPhoneMustHaveValue);
                btnSave.IsEnabled = true;
                return;
            }
            // Only the name is uppercased. The other fields are stored exactly as typed and may be
            // null.
            Clinic p = new Clinic();
            p.Name = eName.Text.ToUpper();
            p.Phone = ePhone.Text;
            p.StreetAddress = eStreetAddress.Text;
            p.Apartment = eApartment.Text;
            p.City = eCity.Text;
            p.Country = eCountry.Text;
            p.PostalCode = eZip.Text;
            p.State = eState.Text;
            var z = Presenter.InsertClinic(p);
            // A positive result is treated as the new clinic's id. Otherwise nothing is shown, and
            // the popup stays open with the button re-enabled.
            if (z > 0)
            {
                p.ClinicId = z;
                addedClinic = p;
                await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSavedSuccessfully);
                clinicSaved = true;
                myClinicItem = p;
                //return to items list page.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    // The first pop removes the success alert pushed just above. The second
                    // removes this popup, which raises OnDisappearing with clinicSaved already
                    // true.
                    await PopupNavigation.Instance.PopAsync(true);
                }
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
            }
            btnSave.IsEnabled = true;
        }
        async void BtnCancel_Clicked(object sender, System.EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }
        /// <summary>
        /// Awaits only the push of the alert popup, not its dismissal.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            var x = new MsgAlertPopup();
            IPopupAnimation animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            x.Animation = animation;
            x.title = title;
            x.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(x, true);
        }
    }
}
