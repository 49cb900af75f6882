/*
 * Shows a patient passed in through BindingContext as an editable profile popup, then saves or
 * deletes that patient through the presenter and reports back to the caller when the popup closes.
 * OnAppearing copies the bound Patient into the entry controls and remembers it in thepatient,
 * whose PatientId later keys both update and delete. Save, cancel, X and delete set patientSaved,
 * and OnDisappearing raises CallbackEvent and calls CallbackMethod only when that flag is set.
 * While the user edits, SetProfileimg recomputes the header labels and picks an avatar image from
 * the gender index and the age computed by GetAge.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using SpeedyMVP.Infrastructure.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditPatientProfilePopupPage : PopupPage, IHealthManagerView
    {
        #region constructor
        /// <summary>
        /// InitializeComponent creates the XAML-declared controls, so every handler and override
        /// below depends on it having run first.
        /// </summary>
        public EditPatientProfilePopupPage()
        {
            InitializeComponent();
        }
        #endregion

        #region overrides
        /// <summary>
        /// Fills the form from the bound patient each time the popup appears, so values typed
        /// earlier and not saved are replaced by the bound object's values.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Without a binding context, the form keeps its XAML defaults and thepatient stays
            // null.
            if (this.BindingContext == null)
                return;
            // The cast throws InvalidCastException if the context is any type other than Patient;
            // the stored object supplies the PatientId used by save and delete.
            thepatient = (Patient)this.BindingContext;

            topLabel.Text = thepatient.FirstName + " " + thepatient.LastName;
            // Age is computed from today's date each time the popup appears, so the label follows
            // the calendar rather than a stored value.
            ageLabel.Text = GetAge(thepatient.BirthDate).ToString();
            eFirstName.Text = thepatient.FirstName;
            eLastName.Text = thepatient.LastName;
            pickerBirthDate.Date = thepatient.BirthDate.Date;
            eStreetAddress.Text = thepatient.StreetAddress;
            eState.Text = thepatient.State;
            eCity.Text = thepatient.City;
            eCountry.Text = thepatient.Country;
            eApartment.Text = thepatient.Apartment;
            ePhone.Text = thepatient.Phone;
            eZip.Text = thepatient.PostalCode;
            eMedicalCard.Text = thepatient.MedicalCard;
            // GenderId is used directly as the picker index; SetProfileimg maps index 0 to the "m"
            // images and 1 to the "f" images.
            PickerGender.SelectedIndex = thepatient.GenderId;
            // Called explicitly so the avatar and header match the values just loaded.
            SetProfileimg();
        }
        /// <summary>
        /// Callbacks fire only if one of the buttons set patientSaved; closing the popup any other
        /// way notifies nobody.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (CallbackEvent != null&& patientSaved)
                CallbackEvent.Invoke(this, EventArgs.Empty);
            // CallbackMethod receives updatedPatient, which is null if the popup closes after a
            // delete and no earlier save or cancel has set it.
            if (CallbackMethod != null && patientSaved)
                CallbackMethod(this.updatedPatient);
        }
        /// <summary>
        /// Signature of the direct callback: it gets the resulting patient as a plain object.
        /// </summary>
        public delegate void CallbackDelegate(Object data);
        public CallbackDelegate CallbackMethod { set; get; }
        /// <summary>
        /// Raised with EventArgs.Empty, so subscribers learn only that something changed, not what.
        /// </summary>
        public event EventHandler<Object> CallbackEvent;
        #endregion

        #region controls handlers 
        /// <summary>
        /// The button stays disabled through every await, so repeated taps cannot start a second
        /// save; each exit path turns it back on.
        /// </summary>
        private async void BtnSavePrescription_Clicked(object sender, EventArgs e)
        {
            btnSavePrescription.IsEnabled = false;
            // Checks run in a fixed order: first name, last name, gender, medical card, then
            // phone. Only the first failure is shown, and whitespace-only text counts as empty.
            if (eFirstName.Text == null || eFirstName.Text.Trim() == string.Empty)
            {
                await this.DisplayAlert(DrPrescription.Resources.AppResource.MsgWarning, DrPrescription.Resources.AppResource.MsgFirstNameMusthaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (eLastName.Text == null || eLastName.Text.Trim() == string.Empty)
            {
                await this.DisplayAlert(DrPrescription.Resources.AppResource.MsgWarning, DrPrescription.Resources.AppResource.MsgLastNameMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            // A negative index means no gender is selected in the picker.
            if (PickerGender.SelectedIndex < 0)
            {
                await this.DisplayAlert(DrPrescription.Resources.AppResource.MsgWarning, DrPrescription.Resources.AppResource.MsgGenderMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (eMedicalCard.Text == null || eMedicalCard.Text.Trim() == string.Empty)
            {
                await this.DisplayAlert(DrPrescription.Resources.AppResource.MsgWarning, DrPrescription.Resources.AppResource.MsgMedicalCardMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (ePhone.Text == null || ePhone.Text.Trim() == string.Empty)
            {
                await this.DisplayAlert(DrPrescription.Resources.AppResource.MsgWarning, DrPrescription.Resources.AppResource.MsgPhoneMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            // Builds a new Patient instead of changing the bound one, so the original object stays
            // unchanged and the caller gets the edited copy through updatedPatient.
            Patient patient = new Patient();
            patient.BirthDate = pickerBirthDate.Date.Date;
            // Names are stored uppercased; the full name is built from the same uppercased parts
            // with one space between them.
            patient.FirstName = eFirstName.Text.ToUpper();
            patient.LastName = eLastName.Text.ToUpper();
            patient.FullName = eFirstName.Text.ToUpper() + " " + eLastName.Text.ToUpper();
            patient.Phone = ePhone.Text;
            patient.StreetAddress = eStreetAddress.Text;
            patient.Apartment = eApartment.Text;
            patient.City = eCity.Text;
            // Country and postal code are optional, so the null-conditional keeps an empty field
            // null instead of throwing.
            patient.Country = eCountry.Text?.ToUpper();
            patient.PostalCode = eZip.Text?.ToUpper();
            patient.State = eState.Text;
            patient.GenderId = PickerGender.SelectedIndex;
            patient.MedicalCard = eMedicalCard.Text;
            // The id comes from the patient loaded in OnAppearing, so this handler needs that load
            // to have happened.
            patient.PatientId = thepatient.PatientId;
            // A result above zero counts as success. On zero or less, nothing is reported and the
            // popup stays open with the button re-enabled.
            if (Presenter.UpdatePatient(patient) > 0)
            {
                this.topLabel.Text = patient.FirstName + " " + patient.LastName;
                this.ageLabel.Text = GetAge(patient.BirthDate).ToString();
                // Recording the saved copy and the flag before closing lets OnDisappearing pass
                // this patient to the callbacks.
                updatedPatient = patient;
                patientSaved = true;
                // This calls the local two-argument DisplayAlert, which waits only for the alert
                // popup to be pushed, not for the user to dismiss it.
                await this.DisplayAlert(DrPrescription.Resources.AppResource.MsgSuccess, DrPrescription.Resources.AppResource.MsgSavedSuccessfully);
                // Each PopAsync removes whatever popup is on top of the stack; checking Count
                // first keeps an empty stack from being popped.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync(true); //should close current page
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync(true); //should close items page
            }


            // Runs after both the failed update and the completed save path.
            btnSavePrescription.IsEnabled = true;
        }
        /// <summary>
        /// Closes without saving but still sets patientSaved, so callbacks fire and hand back the
        /// last saved patient or, if none, the bound one.
        /// </summary>
        private async void BtnCancelPrescription_Clicked(object sender, EventArgs e)
        {
            btnCancelPrescription.IsEnabled = false;
            this.patientSaved = true;
            // Both branches leave updatedPatient and BindingContext pointing at the same object;
            // the assignment after the if/else repeats that.
            if(updatedPatient != null)
            {
                this.BindingContext= updatedPatient;
            }
            else
            {
                updatedPatient = (Patient) this.BindingContext;
            }
            this.BindingContext = updatedPatient;
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true); //should close current page
            btnCancelPrescription.IsEnabled = true;
        }
        /// <summary>
        /// Opens a photo viewer popup for the tapped item, bound to that Photo; the `as` cast
        /// yields null if the item is not a Photo.
        /// </summary>
        [Obsolete]
        private async void PrescriptionImageslist_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            Photo selectedPhoto = e.ItemData as Photo;
            ViewImagePopup viewImagePage = new ViewImagePopup();
            ScaleAnimation animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            viewImagePage.Animation = animation;
            viewImagePage.BindingContext = selectedPhoto;
            await PopupNavigation.Instance.PushAsync(viewImagePage);
        }
        /// <summary>
        /// Behaves the same as cancel: marks the popup for callbacks, settles updatedPatient and
        /// the binding context, then pops the top popup.
        /// </summary>
        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            btnX.IsEnabled = false;
            this.patientSaved = true;
            if (updatedPatient != null)
            {
                this.BindingContext = updatedPatient;
            }
            else
            {
                updatedPatient = (Patient)this.BindingContext;
            }
            this.BindingContext = updatedPatient;
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true); //should close current page
            btnX.IsEnabled = true;

        }
        /// <summary>
        /// Long-pressing a photo asks for confirmation; only the "Delete" choice calls the
        /// presenter, and cancelling or dismissing does nothing.
        /// </summary>
        private async void PrescriptionImageslist_ItemHolding(object sender, ItemHoldingEventArgs e)
        {
            string action = await DisplayActionSheet("DeleteePhoto?", "Cancel", "Delete");
            if (action == "Delete")
            {
                Photo photoToDelete = e.ItemData as Photo;
                Presenter.DeletePhoto(photoToDelete);
            }
        }
        /// <summary>
        /// Sends a minimal Patient to the presenter: birth date, names and the original PatientId.
        /// No field validation runs first.
        /// </summary>
        private async void BtnDeletePatient_Clicked(object sender, System.EventArgs e)
        {
            btnDeletePatient.IsEnabled = false;
            Patient patient = new Patient();
            patient.BirthDate = pickerBirthDate.Date;
            patient.FirstName = eFirstName.Text.ToUpper();
            patient.LastName = eLastName.Text.ToUpper();
            patient.FullName = eFirstName.Text.ToUpper() + " " + eLastName.Text.ToUpper();
            patient.PatientId = thepatient.PatientId;
            // On a positive result the flag makes OnDisappearing notify the caller; updatedPatient
            // is left as it was, so CallbackMethod gets whatever it held before.
            if (Presenter.DeletePatient(patient) > 0)
            {
                patientSaved = true;
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync(true); //should close current page
            }
            btnDeletePatient.IsEnabled = true;
        }
        /// <summary>
        /// Reads the current control values rather than the saved patient, so the header and avatar
        /// follow unsaved edits.
        /// </summary>
        private void SetProfileimg()
        {
            // Skips all updates until a gender is picked and both name entries have text, which
            // avoids null dereferences below.
            if (PickerGender.SelectedIndex < 0 || eFirstName.Text == null || eLastName.Text == null)
                return;
            // Age comes from the picker date, so changing the birth date moves the patient into a
            // different image bracket right away.
            int patientAge = GetAge(pickerBirthDate.Date);
            this.topLabel.Text = eFirstName.Text.ToString() + " " + eLastName.Text.ToString();
            this.ageLabel.Text = patientAge.ToString();
            // Index 0 selects the "m" image set and index 1 the "f" set; any other index leaves
            // the current image unchanged.
            switch (this.PickerGender.SelectedIndex)
            {
                case 0:
                    // Ages fall into brackets of 0–5, 6–10 and then ten-year spans up to 100. For
                    // example, age 34 with index 0 selects m3140.png. Ages above 100, or negative
                    // ages from a future birth date, match no case, so the previous image stays.
                    switch (patientAge)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            this.btnTakePhoto.Source = "Images/m05.png";
                            break;
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            this.btnTakePhoto.Source = "Images/m610.png";
                            break;
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                            this.btnTakePhoto.Source = "Images/m1120.png";
                            break;

                        case 21:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                            this.btnTakePhoto.Source = "Images/m2130.png";
                            break;
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                        case 35:
                        case 36:
                        case 37:
                        case 38:
                        case 39:
                        case 40:
                            this.btnTakePhoto.Source = "Images/m3140.png";
                            break;
                        case 41:
                        case 42:
                        case 43:
                        case 44:
                        case 45:
                        case 46:
                        case 47:
                        case 48:
                        case 49:
                        case 50:
                            this.btnTakePhoto.Source = "Images/m4150.png";
                            break;
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                        case 58:
                        case 59:
                        case 60:
                            this.btnTakePhoto.Source = "Images/m5160.png";
                            break;
                        case 61:
                        case 62:
                        case 63:
                        case 64:
                        case 65:
                        case 66:
                        case 67:
                        case 68:
                        case 69:
                        case 70:
                            this.btnTakePhoto.Source = "Images/m6170.png";
                            break;
                        case 71:
                        case 72:
                        case 73:
                        case 74:
                        case 75:
                        case 76:
                        case 77:
                        case 78:
                        case 79:
                        case 80:
                            this.btnTakePhoto.Source = "Images/m7180.png";
                            break;
                        case 81:
                        case 82:
                        case 83:
                        case 84:
                        case 85:
                        case 86:
                        case 87:
                        case 88:
                        case 89:
                        case 90:
                            this.btnTakePhoto.Source = "Images/m8190.png";
                            break;
                        case 91:
                        case 92:
                        case 93:
                        case 94:
                        case 95:
                        case 96:
                        case 97:
                        case 98:
                        case 99:
                        case 100:
                            this.btnTakePhoto.Source = "Images/m8190.png";
                            break;

                    }
                    break;
                case 1:
                    // Uses the same brackets as the index 0 branch, with the "f" images; for
                    // example, age 7 selects f610.png.
                    switch (patientAge)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            this.btnTakePhoto.Source = "Images/f05.png";
                            break;
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            this.btnTakePhoto.Source = "Images/f610.png";
                            break;
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                            this.btnTakePhoto.Source = "Images/f1120.png";
                            break;

                        case 21:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                            this.btnTakePhoto.Source = "Images/f2130.png";
                            break;
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                        case 35:
                        case 36:
                        case 37:
                        case 38:
                        case 39:
                        case 40:
                            this.btnTakePhoto.Source = "Images/f3140.png";
                            break;
                        case 41:
                        case 42:
                        case 43:
                        case 44:
                        case 45:
                        case 46:
                        case 47:
                        case 48:
                        case 49:
                        case 50:
                            this.btnTakePhoto.Source = "Images/f4150.png";
                            break;
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                        case 58:
                        case 59:
                        case 60:
                            this.btnTakePhoto.Source = "Images/f5160.png";
                            break;
                        case 61:
                        case 62:
                        case 63:
                        case 64:
                        case 65:
                        case 66:
                        case 67:
                        case 68:
                        case 69:
                        case 70:
                            this.btnTakePhoto.Source = "Images/f6170.png";
                            break;
                        case 71:
                        case 72:
                        case 73:
                        case 74:
                        case 75:
                        case 76:
                        case 77:
                        case 78:
                        case 79:
                        case 80:
                            this.btnTakePhoto.Source = "Images/f7180.png";
                            break;
                        case 81:
                        case 82:
                        case 83:
                        case 84:
                        case 85:
                        case 86:
                        case 87:
                        case 88:
                        case 89:
                        case 90:
                            this.btnTakePhoto.Source = "Images/f8190.png";
                            break;
                        case 91:
                        case 92:
                        case 93:
                        case 94:
                        case 95:
                        case 96:
                        case 97:
                        case 98:
                        case 99:
                        case 100:
                            this.btnTakePhoto.Source = "Images/f8190.png";
                            break;


                    }
                    break;

            }
        }
        /// <summary>
        /// Recomputes the age, labels and avatar when the birth date changes.
        /// </summary>
        private void pickerBirthDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            SetProfileimg();
        }
        /// <summary>
        /// Recomputes the labels and avatar when the gender selection changes.
        /// </summary>
        private void PickerGender_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetProfileimg();
        }
        /// <summary>
        /// Two strings select this private overload rather than Page.DisplayAlert. It shows a
        /// MsgAlertPopup with a scale animation and completes once the push completes.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            MsgAlertPopup updateContract = new MsgAlertPopup();
            ScaleAnimation animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            updateContract.Animation = animation;
            updateContract.title = title;
            updateContract.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(updateContract, true);
        }
        #endregion
        #region IHealthManagerView implementation
        protected HealthManagerPresenter m_presenter;
        private double oldHeight;
        private double oldWidth;

        public virtual event EventHandler ViewPrepared;
        /// <summary>
        /// Each access builds a new presenter bound to this view, so save, delete and photo delete
        /// each work with a separate instance.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);
        #endregion
        /// <summary>
        /// Holds the last successfully saved patient, or the bound patient after cancel or X;
        /// OnDisappearing passes it to CallbackMethod.
        /// </summary>
        Patient updatedPatient;
        /// <summary>
        /// Gates both callbacks in OnDisappearing; it is set by save, delete, cancel and X.
        /// </summary>
        bool patientSaved = false;
        /// <summary>
        /// Set in OnAppearing; save and delete read its PatientId and throw if it is still null.
        /// </summary>
        Patient thepatient = null;

        /// <summary>
        /// Encodes each date as a year-month-day integer, then divides the difference by 10000 to
        /// get whole years, which accounts for whether this year's birthday has passed.
        /// </summary>
        public static int GetAge(DateTime dateOfBirth)
        {
            var today = DateTime.Today;
            var a = (today.Year * 100 + today.Month) * 100 + today.Day;
            var b = (dateOfBirth.Year * 100 + dateOfBirth.Month) * 100 + dateOfBirth.Day;

            // If today is the 10th of March in year Y and the birth was the 11th of March in Y−34,
            // the difference is 340000 − 1 = 339999, giving 33. Integer division truncates toward
            // zero, so a birth date less than a year in the future also gives 0.
            return (a - b) / 10000;
        }
    }
}
