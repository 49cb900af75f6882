/*
 * Collects a new patient's details in a popup, checks the required fields, inserts the patient
 * through a presenter and then closes itself. Changing gender or birth date calls SetProfileimg,
 * which shows the name and computed age and picks an avatar image by gender index and age band.
 * Alerts go through a private DisplayAlert that pushes a MsgAlertPopup onto the same popup stack
 * this page lives on. Callers are told about the new patient in OnDisappearing, and only after a
 * successful insert has set the two flags. The photo list handlers open a viewer popup on tap and
 * ask the presenter to delete a photo on long press.
 */
using System;
using Syncfusion.XForms.TextInputLayout;
using static System.Net.Mime.MediaTypeNames;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DrPrescription.Presenters;
using DrPrescription.Domain.Models;
using DrPrescription.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using Syncfusion.XForms.ComboBox;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPatientProfilePopupPage :
        PopupPage,
        IHealthManagerView
    {
        private Album m_patientAlbum;
        /// <summary>
        /// Holds the inserted patient, with its PatientId filled in, once InsertPatient has
        /// returned a positive id.
        /// </summary>
        private Patient addedPatient;
        /// <summary>
        /// Gates CallbackEvent in OnDisappearing; set true only in the successful-insert branch of
        /// the save handler, so cancelling or closing never raises the event.
        /// </summary>
        private bool patientSaved = false;
        /// <summary>
        /// Passed to CallbackMethod when the page disappears; the save handler sets it to the
        /// patient it has just inserted.
        /// </summary>
        private Patient myOldPatient;
        /// <summary>
        /// Signature for a callback that receives the patient handed over on close.
        /// </summary>
        public delegate void CallbackDelegate(Patient oldPatient);
        public CallbackDelegate CallbackMethod { get; set; }
        /// <summary>
        /// Raised with this page as sender and EventArgs.Empty as the object argument, not with the
        /// patient itself.
        /// </summary>
        public event EventHandler<object> CallbackEvent;
        protected HealthManagerPresenter m_presenter;
        private double oldHeight;
        private double oldWidth;
        /// <summary>
        /// Gates CallbackMethod in OnDisappearing; set at the same point as patientSaved.
        /// </summary>
        bool patientAded = false;
        /// <summary>
        /// Runs when the popup is removed from the stack, whether by a save, cancel or the X
        /// button. Both callbacks depend on the flags, so a caller hears nothing unless an insert
        /// succeeded. Any exception thrown by a subscriber is caught and dropped, so a failing
        /// callback cannot stop the page from closing.
        /// </summary>
        protected override void OnDisappearing()
        {
            try
            {
                if (this.CallbackEvent != null && patientSaved)
                    this.CallbackEvent.Invoke(this, EventArgs.Empty);
                if (this.CallbackMethod != null && patientAded)
                    CallbackMethod?.Invoke(myOldPatient);
            }
            catch (Exception ex)
            {

            }
        }


        public virtual event EventHandler ViewPrepared;
        /// <summary>
        /// Each read builds a new HealthManagerPresenter bound to this page, so InsertPatient and
        /// DeletePhoto each run on a separate instance and no presenter state carries over between
        /// calls.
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
        /// <summary>
        /// InitializeComponent creates the XAML controls (entries, pickers, labels, buttons) that
        /// every handler below reads, so it has to run before any of them.
        /// </summary>
        public AddPatientProfilePopupPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Packs each date into a yyyymmdd integer. Subtracting and dividing by 10000 gives whole
        /// years, because a month/day part that is still smaller than the birth month/day takes one
        /// year off. Example: born day 20 of month 5 in year Y, today day 10 of month 3 in year
        /// Y+24: the difference is 240000 - 210 = 239790, which gives 23. A birth date later than
        /// today gives zero or a negative number.
        /// </summary>
        public static int GetAge(System.DateTime dateOfBirth)
        {
            var today = System.DateTime.Today;

            var todayNumber = (today.Year * 100 + today.Month) * 100 + today.Day;
            var birthNumber = (dateOfBirth.Year * 100 + dateOfBirth.Month) * 100 + dateOfBirth.Day;

            return (todayNumber - birthNumber) / 10000;
        }
        /// <summary>
        /// The button is disabled first so that repeated taps cannot start a second insert while
        /// the awaits run. Each failed check re-enables it and returns. Fields are checked in the
        /// order first name, last name, gender, medical card, phone, and only the first failure is
        /// reported. Text that is null, empty or only whitespace fails.
        /// </summary>
        private async void BtnSavePrescription_Clicked(object sender, EventArgs e)
        {
            btnSavePrescription.IsEnabled = false;
            if (string.IsNullOrEmpty(eFirstName.Text) || string.IsNullOrWhiteSpace(eFirstName.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgFirstNameMusthaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (string.IsNullOrEmpty(eLastName.Text) || string.IsNullOrWhiteSpace(eLastName.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgLastNameMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (PickerGender.SelectedIndex < 0)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgGenderMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (string.IsNullOrEmpty(eMedicalCard.Text) || string.IsNullOrWhiteSpace(eMedicalCard.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgMedicalCardMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (string.IsNullOrEmpty(ePhone.Text) || string.IsNullOrWhiteSpace(ePhone.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgPhoneMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            // Names are stored in upper case and FullName joins them with one space. Address
            // fields are copied as entered and may be null. GenderId is the picker index, which
            // SetProfileimg also reads as 0 or 1.
            Patient myPatient = new Patient();
            myPatient.BirthDate = pickerBirthDate.Date.Date;
            myPatient.FirstName = eFirstName.Text.ToUpper();
            myPatient.LastName = eLastName.Text.ToUpper();
            myPatient.FullName = eFirstName.Text.ToUpper() + " " + eLastName.Text.ToUpper();
            myPatient.Phone = ePhone.Text;
            myPatient.StreetAddress = eStreetAddress.Text;
            myPatient.Apartment = eApartment.Text;
            myPatient.City = eCity.Text;
            myPatient.Country = eCountry.Text;
            myPatient.PostalCode = eZip.Text;
            myPatient.State = eState.Text;
            myPatient.GenderId = PickerGender.SelectedIndex;
            myPatient.MedicalCard = eMedicalCard.Text;
            // The presenter returns the new id. Zero or less counts as failure: no message is
            // shown, the page stays open, and only the button is re-enabled below.
            int patientId = Presenter.InsertPatient(myPatient);
            if (patientId > 0)
            {
                myPatient.PatientId = patientId;
                addedPatient = myPatient;
                // Refreshes the header from the saved values, so it shows the upper-cased names.
                topLabel.Text = myPatient.FirstName + " " + myPatient.LastName;
                ageLabel.Text = GetAge(myPatient.BirthDate).ToString();
                await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSavedSuccessfully);
                // The flags are set only after the success alert has been pushed and before the
                // page is popped, so OnDisappearing sees them when this page is removed.
                patientSaved = true;
                patientAded = true;
                myOldPatient = myPatient;
                // DisplayAlert returns once the alert popup is pushed, not when it is dismissed.
                // While the alert is still on top, this first pop removes it and the second pop
                // removes this page. The count guards stop a pop on an empty stack.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
            }
            // Runs after both success and a non-positive id, so the button never stays disabled
            // once the save path finishes.
            btnSavePrescription.IsEnabled = true;

        }

        /// <summary>
        /// Pops whatever popup is on top. The flags stay false, so no callback fires.
        /// </summary>
        private async void BtnCancelPrescription_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        private async void btnTakePhoto_Clicked(object sender, EventArgs e)
        {
            // DisplayActionSheet takes title, cancel and destruction texts, so "Gallery" is passed
            // as the cancel button and "Camera" as the destruction button. The result is the text
            // of the pressed button. Any other result, including a dismissed sheet, falls to
            // default.
            var action = await DisplayActionSheet("Change photo", "Gallery", "Camera");
            switch (action)
            {
                case "Camera":
                    InitializeCamera();
                    break;
                case "Gallery":
                    InitializeGallery();
                    break;
                default:
                    break;

            }



        }
        private async void InitializeGallery()
        {
        }
        private async void InitializeCamera()
        {
        }
        /// <summary>
        /// Casts the tapped item to Photo, which gives null if it is a different type, and makes it
        /// the binding context of a ViewImagePopup. The popup scales in from the right and out to
        /// the left, the same animation DisplayAlert uses.
        /// </summary>
        [Obsolete]
        private async void PrescriptionImageslist_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            Photo picItem = e.ItemData as Photo;
            var popup = new ViewImagePopup();
            var scaleanim = new Rg.Plugins.Popup.Animations.ScaleAnimation
            {
                PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Right,
                PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Left
            };
            popup.Animation = scaleanim;
            popup.BindingContext = picItem;
            await PopupNavigation.Instance.PushAsync(popup);



        }

        /// <summary>
        /// Same behaviour as the cancel button: pops the top popup and leaves both callback flags
        /// false.
        /// </summary>
        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        /// <summary>
        /// "Cancel" is the cancel button and "Delete" the destruction button. Only a "Delete"
        /// result calls the presenter, passing the held item cast to Photo. Nothing in this handler
        /// refreshes the list.
        /// </summary>
        private async void PrescriptionImageslist_ItemHolding(object sender, ItemHoldingEventArgs e)
        {
            string action = await DisplayActionSheet("Delete Photo?", "Cancel", "Delete");
            switch (action)
            {

                case "Delete":
                    Photo pic = e.ItemData as Photo;

                    Presenter.DeletePhoto(pic);

                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// Needs a selected gender and non-null first and last names; otherwise labels and image
        /// are left unchanged. An empty name string passes this check. Gender index 0 selects the
        /// "m" images and 1 the "f" images. Age bands are 0–5, 6–10, then ten-year bands up to
        /// 81–90. Example: index 1 and age 37 set f3140.png. Ages outside 0–100 (for example a
        /// negative age from a future birth date) and other gender indices leave the current image
        /// in place.
        /// </summary>
        private void SetProfileimg()
        {

            DateTime birthDate = pickerBirthDate.Date;
            if (PickerGender.SelectedIndex < 0 || eFirstName.Text == null || eLastName.Text == null)
            {
                return;
            }
            int age = GetAge(pickerBirthDate.Date);
            // Uses the entry text as typed, not upper-cased as in the save path, so the header can
            // differ in case from what is later saved.
            topLabel.Text = eFirstName.Text.ToString() + " " + eLastName.Text.ToString();
            ageLabel.Text = age.ToString();
            switch (PickerGender.SelectedIndex)
            {
                case 0:
                    // Age comes from GetAge, so it is whole years as of today.
                    switch (age)
                    {

                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            btnTakePhoto.Source = "Images/m05.png";
                            break;
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            btnTakePhoto.Source = "Images/m610.png";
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
                            btnTakePhoto.Source = "Images/m1120.png";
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
                            btnTakePhoto.Source = "Images/m2130.png";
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
                            btnTakePhoto.Source = "Images/m3140.png";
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
                            btnTakePhoto.Source = "Images/m4150.png";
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
                            btnTakePhoto.Source = "Images/m5160.png";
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
                            btnTakePhoto.Source = "Images/m6170.png";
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
                            btnTakePhoto.Source = "Images/m7180.png";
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
                            btnTakePhoto.Source = "Images/m8190.png";
                            break;
                        // Ages 91–100 reuse the 81–90 image.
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
                            btnTakePhoto.Source = "Images/m8190.png";
                            break;
                    }
                    break;
                case 1:
                    // Same bands as the index 0 branch, with the "f" image set.
                    switch (age)
                    {

                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            btnTakePhoto.Source = "Images/f05.png";
                            break;
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            btnTakePhoto.Source = "Images/f610.png";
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
                            btnTakePhoto.Source = "Images/f1120.png";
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
                            btnTakePhoto.Source = "Images/f2130.png";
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
                            btnTakePhoto.Source = "Images/f3140.png";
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
                            btnTakePhoto.Source = "Images/f4150.png";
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
                            btnTakePhoto.Source = "Images/f5160.png";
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
                            btnTakePhoto.Source = "Images/f6170.png";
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
                            btnTakePhoto.Source = "Images/f7180.png";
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
                            btnTakePhoto.Source = "Images/f8190.png";
                            break;
                        // As in the other branch, 91–100 reuses the 81–90 image.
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
                            btnTakePhoto.Source = "Images/f8190.png";
                            break;

                    }
                    break;

            }

        }

        /// <summary>
        /// Only gender and birth-date changes refresh the header and avatar; edits to the name
        /// entries do not call SetProfileimg.
        /// </summary>
        private void PickerGender_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetProfileimg();
        }

        private void pickerBirthDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            SetProfileimg();
        }
        /// <summary>
        /// Two-argument alert used throughout this page. It shows a MsgAlertPopup with the given
        /// title and message and awaits only the push. Callers therefore continue while the alert
        /// is still on screen, which the double pop in the save handler depends on.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            var popup = new MsgAlertPopup();
            var scaleanim = new Rg.Plugins.Popup.Animations.ScaleAnimation
            {
                PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Right,
                PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Left
            };
            popup.Animation = scaleanim;
            popup.title = title;
            popup.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(popup);
        }
    }


}
