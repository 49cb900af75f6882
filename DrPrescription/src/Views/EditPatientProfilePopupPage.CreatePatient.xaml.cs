/*
 * Backs a popup page that creates or updates a patient profile from its form fields and reports
 * the outcome as a resource message. CreatePatient picks the path by whether the app settings hold
 * the patient-profile key. Without the key, the patient is built from the form through
 * FillPatientProfileFields, ReadPatientProfile, GenerateUniqueNameUserKey and TryToParseGender.
 * With the key, the patient already held by HealthManager is sent through its update call. Entry
 * edits raise a changed flag, and CloseView pops the popup and broadcasts the close message.
 */
using DrPrescription.Base;
using DrPrescription.Components;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Plugin.Settings;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.XForms.Buttons;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditPatientProfilePopupPage : PopupPage, IHealthManagerView, IView<HealthManagerPresenter>
    {
        /// <summary>
        /// Must be assigned before CreatePatient runs, since both paths read and write its patient
        /// and the update path also calls its list and update methods.
        /// </summary>
        public HealthManager HealthManager { get; set; }

        public EditPatientProfilePopupPage()
        {
            // The entries must exist before their TextChanged handlers are attached, so
            // InitializeComponent has to come first.
            InitializeComponent();
            eFirstName.TextChanged += Entry_TextChanged;
            eLastName.TextChanged += Entry_TextChanged;

            ePhone.TextChanged += Entry_TextChanged;
            eStreetAddress.TextChanged += Entry_TextChanged;
            eApartment.TextChanged += Entry_TextChanged;
            eCountry.TextChanged += Entry_TextChanged;
            eCity.TextChanged += Entry_TextChanged;
            eMedicalCard.TextChanged += Entry_TextChanged;
            eState.TextChanged += Entry_TextChanged;
            eZip.TextChanged += Entry_TextChanged;
        }

        private void pickerBirthDate_DateSelected(object sender, DateChangedEventArgs e)
        {
   
        }
        public bool IsVisibleDownloadProgress
        {
            set
            {
                // True maps to the stop-download label and false to the other label, and the
                // result is handed to the DownloadPopupBtnText setter.
                if (value == true)
                {
                    DownloadPopupBtnText = AppResource.lblStopDownload;
                }
                else
                {
                    DownloadPopupBtnText = AppResource.lblStillDontClosePage;
                }
            }
        }
        public string DownloadPopupBtnText
        {
            set
            {
            }
        }

        public void CloseView(object sender)
        {
            // The pop is started but not awaited, so the close message below goes out while the
            // popup may still be animating away.
            PopupNavigation.PopAsync(true);
            // Whichever branch runs, CloseWhenBackgroundIsClicked is set and PatientProfileClose
            // subscribers receive false.
            if (_closewithoutusertap == true && this.btnX != sender && this.btnSavePrescription != sender)
            {
                CloseWhenBackgroundIsClicked = true;
                MessagingCenter.Send<object, bool>(this, RoutingKey.PatientProfileClose, false);
            }
            else
            {
                CloseWhenBackgroundIsClicked = true;
                MessagingCenter.Send<object, bool>(this, RoutingKey.PatientProfileClose, false);
            }
        }
      
        public string Filename { get; set; }
    

        public void RestorePageInit()
        {

            // Reapplies the stored _patient through SetGlobalPatientProfileParameter.
            SetGlobalPatientProfileParameter(_patient);
        }

        public string EmailAddressForm
        {
            get;
            set;
        }

        /// <summary>
        /// A non-empty userKey makes FillPatientProfileFields copy PatientId into the new patient
        /// and makes the update path load the patient list.
        /// </summary>
        public string userKey { get; set; }
        public long PatientId { get; set; }

   
        public async Task<string> CreatePatient(EditPatientProfilePopupPage popupPage)
        {
            // Controls are looked up on the passed page rather than on this one; layoutsave and
            // btnSavePrescription are used without null checks, so a missing one throws.
            var gridbottom = popupPage.FindByName<StackLayout>("layoutsave");
            var start = popupPage.FindByName<StackLayout>("runner");
            var startlabel = popupPage.FindByName<Label>("runnerlabel");
            var btnSavePrescription = popupPage.FindByName<Button>("btnSavePrescription");

            if (!CrossSettings.Current.Contains(Constants.PatientProfileKey))
            {
                btnSavePrescription.IsEnabled = false;
                // The save button stays disabled only while the form is read; the read is
                // synchronous, so it is enabled again right after.
                this.HealthManager.patient = FillPatientProfileFields(popupPage);
                btnSavePrescription.IsEnabled = true;
                CurrentEditPatient = this.HealthManager.patient;
                // Creation counts as successful only when RecId is non-zero and Email is non-null.
                if (this.HealthManager.patient.RecId.ToString() != "0" && this.HealthManager.patient.Email != null)
                {
                    return AppResource.msgPatientSavedSuccess;

                }
                else
                {
                    return AppResource.msgPatientSavedFailed;
                }
            }
            else
            {
                gridbottom.IsVisible = false;
                if (start != null && startlabel != null)
                {
                    startlabel.Text = AppResource.msgPatientUpdated;
                    start.IsVisible = true;
                    start.BackgroundColor = Color.Transparent;
                }
                btnSavePrescription.IsEnabled = false;
                // The list is cleared first, so it stays empty when userKey is empty.
                HealthManager.allPatients = new ObservableCollection<Domain.Models.Patient>();
                
                CurrentEditPatient = this.HealthManager.patient;
                if (!String.IsNullOrEmpty(this.userKey))
                {
                    HealthManager.allPatients = await this.HealthManager.AllPatients(this.userKey);
                }
                
                var returnValue = await this.HealthManager.UpdatePatient(this.HealthManager.patient);
                if (!String.IsNullOrEmpty(returnValue))
                {
                    // The save button is re-enabled only on the exact success message; any other
                    // non-empty reply is returned with the button left disabled.
                    if (returnValue == AppResource.msgPatientUpdatedSuccess)
                    {
                        btnSavePrescription.IsEnabled = true;
                    }
                    return returnValue;
                }
                else
                {
                    btnSavePrescription.IsEnabled = true;
                    return AppResource.msgPatientSavedFailed;
                }
            }
        }

        private Domain.Models.Patient FillPatientProfileFields(EditPatientProfilePopupPage popupPage)
        {
            Domain.Models.Patient efieldpatient;

            // Check if usreKey if not empty
            if (!String.IsNullOrEmpty(this.userKey))
            {
                // userKey is replaced by the freshly generated key, and because that key ends in a
                // random number it changes on each call.
                efieldpatient = ReadPatientProfile(popupPage);
                efieldpatient.Id = PatientId;
                this.userKey = efieldpatient.Email;
                return efieldpatient;
            }
            {
                // Creation of new patient with no previous profiling
                efieldpatient = ReadPatientProfile(popupPage);
            }
            return efieldpatient;
        }

        private string GenerationRandomNumber()
        {
            int _min = 1000;
            int _max = 9999;
            Random _rdm = new Random();
            // Next treats the upper bound as exclusive, so the result is four digits from 1000 to
            // 9998.
            var result = _rdm.Next(_min, _max);
            return result.ToString();
        }

        /// <summary>
        /// ReadPatientProfile passes the last name as email, so when there is no '@' the whole
        /// value is used as the first part.
        /// </summary>
        private string GenerateUniqueNameUserKey(string firtname, string email)
        {
            if (!String.IsNullOrEmpty(firtname) && !String.IsNullOrEmpty(email))
            {
                var namearray = firtname.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var emailarray = email.Split('@');

                // Takes the upper-case initial of the first two space-separated words, or of the
                // first word only. Empty words from extra spaces are skipped; a name made only of
                // spaces throws.
                var result = namearray.Length >= 2 ? namearray[0].Substring(0, 1).ToUpper() + "" + namearray[1].Substring(0, 1).ToUpper() : namearray[0].Substring(0, 1).ToUpper() + "";


                // Both branches build the same thing: initials, then the lower-cased first
                // character before any '@', then a random number. For "John Paul" and "Smith" the
                // result is "JP", then "s", then e.g. "4821", giving "JPs4821". A value starting
                // with '@' leaves an empty first part, and Substring then throws.
                result = (emailarray.Length >= 2) ? result.Trim() + "" + emailarray[0].Substring(0, 1).ToLower() + "" + GenerationRandomNumber() : result.Trim() + "" + emailarray[0].Substring(0, 1).ToLower() + "" + GenerationRandomNumber();
                return result;
            }
            // Returns an empty key when either input is null or empty.
            return "";
        }

        private Domain.Models.Patient ReadPatientProfile(EditPatientProfilePopupPage popupPage)
        {
            var efirstname = popupPage.FindByName<Entry>("eFirstName");
            var elastname = popupPage.FindByName<Entry>("eLastName");

            var datebirth = popupPage.FindByName<DatePicker>("pickerBirthDate");
            var esex = popupPage.FindByName<Picker>("PickerGender");

            var patientProfile = new Domain.Models.Patient();
            var sex = TryToParseGender(esex.SelectedItem);

            // The key is stored as both Email and DrEmail.
            patientProfile.Email = GenerateUniqueNameUserKey(efirstname.Text, elastname.Text);
            patientProfile.DrEmail = patientProfile.Email;
            patientProfile.firstName = efirstname.Text;
            patientProfile.lastName = elastname.Text;
            // DateTime.ToString uses the current culture, so the stored date format follows the
            // device settings.
            patientProfile.DateOfBirth = datebirth.Date.ToString();
            patientProfile.Sex = sex;
            return patientProfile;
        }

        private string TryToParseGender(object esex)
        {
            var resultset = false;
            var outputsex = new { Male = Gender.Male, Female = Gender.Female };
            // resultset is always false here, so the default is Male.
            var parsedvalueofsex = resultset ? outputsex.Female.ToString() : outputsex.Male.ToString();

            if (esex != null)
            {
                // Enum.TryParse is case-sensitive here, so "Female" parses but "female" falls back
                // to Male; a null selection also yields Male.
                parsedvalueofsex = Enum.TryParse(esex.ToString(), out Gender result) ? result.ToString() : outputsex.Male.ToString();
                return parsedvalueofsex;
            }
            else
            {
                return parsedvalueofsex;
            }
        }

        public async Task<bool> PopupPageClosingAsync()
        {
            // ConfigureAwait(false) lets the continuation run off the UI thread. The method
            // returns true only after the pop completes, and a failing pop throws instead.
            await this.PopAsync().ConfigureAwait(false);
            return true;
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any keystroke in the entries wired in the constructor marks the form as changed,
            // even when the text is later restored.
            IsContentChanged = true;
        }
    }
}
