/*
 * Shows a popup form for writing a prescription letter for the current patient, with the header
 * filled from the patient, clinic and health-professional singletons. Saving checks the title and
 * the letter text and captures the signature both as point JSON and as PNG bytes. It then inserts
 * a Prescription through the presenter and, using the returned id, a MedReport holding the letter
 * text. Only when both inserts succeed is a flag set that lets OnDisappearing raise CallbackEvent
 * to whoever opened the page. Other handlers push further popups (image viewer, health
 * professional add/edit, alerts) onto the shared PopupNavigation stack.
 */
using DrPrescription.Converters;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Presenters;
using DrPrescription.ViewModels;
using Newtonsoft.Json;
using Plugin.Settings;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SignaturePad.Forms;
using Syncfusion.ListView.XForms;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using DrPrescription.Resources;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPrescriptionAndLetterPopupPage : PopupPage, IHealthManagerView
    {
        #region Variables
        /// <summary>
        /// Set from the health professional picker; the save path reads the professional id from
        /// the singleton instead.
        /// </summary>
        private int selectedhealthprofessionalid;
        private string selecteTabTitle = "Medicines";
        Album m_prescriptionAlbum;
        Prescription selectedPrescription;

        /// <summary>
        /// Holds the last prescription saved here, with its PrescriptionId filled in; it stays null
        /// until a save succeeds.
        /// </summary>
        Prescription addedPrescription;
        protected HealthManagerPresenter m_presenter;
        private string selectedReferenceType = String.Empty;
        HealthProfessional theHealthProf;
        /// <summary>
        /// Becomes true only after both the prescription and its MedReport insert return positive
        /// ids; it gates CallbackEvent in OnDisappearing.
        /// </summary>
        private bool prescriptionSaved = false;
        #endregion

        public event EventHandler<object> CallbackEvent;

        protected override void OnDisappearing()
        {
            // Closing without a successful save (cancel, X, or a failed insert) disappears
            // silently; EventArgs.Empty is passed as the object payload.
            if (CallbackEvent != null && prescriptionSaved)
            {
                CallbackEvent.Invoke(this, EventArgs.Empty);
            }
        }


        public HealthManagerPresenter Presenter
        {
            // Every access constructs a new HealthManagerPresenter, so each call in the save
            // handler runs on its own instance.
            get { return new HealthManagerPresenter(this); }
        }

        #region Constructor
        public AddPrescriptionAndLetterPopupPage()
        {
            InitializeComponent();
            Patient patient = PatientSingleton.Instance.CurrentPatient;
            Clinic clinic = ClinicSingleton.Instance.CurrentClinic;
            HealthProfessional healthProfessional = HealthProfessionalSingleton.Instance.CurrentHealthProfessional;

            #region Getting info from singleton

            lblPatientName.Text = patient.FullName;
            lblPatientCardnbr.Text = patient.MedicalCard;
            // Formats the date part only, e.g. 5 March 1980 becomes "05 Mar 1980" (month name per
            // current culture).
            lblPatientDOB.Text = patient.BirthDate.Date.ToString("dd MMM yyyy");
            // GenderId 0 shows "Male"; every other value, including unexpected ones, shows
            // "Female".
            if (patient.GenderId == 0)
            {
                lblPatientGender.Text = "Male";
            }
            else
            {
                lblPatientGender.Text = "Female";
            }
            lblHpName.Text = "DR. " + healthProfessional.Name;
            lblClinicName.Text = "(" + clinic.Name + ")";

            // Pre-fills the editable letter body from resource fragments with the patient's name
            // inserted after the first; whatever the user leaves here is what gets stored as the
            // MedReport instruction.
            eInstruction.Text = AppResource.Letter1 + patient.FullName + AppResource.Letter2 + AppResource.Letter3 + AppResource.Letter4 + AppResource.Letter5;

            #endregion
        }
        #endregion

        #region HANDLER Prescription

        private void ProfessionalHealthPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            Picker picker = sender as Picker;

            // Returns before reading SelectedItem when the picker has no items.
            if (picker.Items.Count == 0)
            {
                return;
            }

            // Stores both the id and the whole object; the object becomes the binding context of
            // the edit popup.
            HealthProfessional healthProfessional = picker.SelectedItem as HealthProfessional;
            selectedhealthprofessionalid = healthProfessional.HealthProfessionalId;
            theHealthProf = healthProfessional;
        }
        private void MedicineTypePicker_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
        }

        private void MedicineTypePicker_Completed(object sender, EventArgs e)
        {
        }

        async void BtnSavePrescription_Clicked(object sender, EventArgs e)
        {
            // Disabled for the whole save so repeated taps cannot insert twice; every early return
            // below re-enables it.
            btnSavePrescription.IsEnabled = false;
            // A null, empty or whitespace-only title is rejected; the second check alone already
            // covers all three cases.
            if (String.IsNullOrEmpty(eTitle.Text) || String.IsNullOrWhiteSpace(eTitle.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgTitleMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (String.IsNullOrEmpty(eInstruction.Text) || String.IsNullOrWhiteSpace(eInstruction.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgInstructionMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }


            #region Assigning value to variable to be inserted

            Prescription newPrescription = new Prescription();

            #region Getting signature as bytestring

            // The raw stroke points are serialized before the image check, so this JSON is built
            // even when the save is then refused.
            var json = JsonConvert.SerializeObject(signatureView.Points.ToArray());
            newPrescription.Signature = json;

            var signatureAsImage = await signatureView.GetImageStreamAsync(SignatureImageFormat.Png);
            // A null stream is treated as "not signed" and stops the save before anything is
            // inserted.
            if (signatureAsImage == null)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgYouMustSignPresc);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            #endregion

            #region Medicine Data
            newPrescription.AssignmentDate = DateTime.Now;
            newPrescription.HealthProfessionalId = HealthProfessionalSingleton.Instance.CurrentHealthProfessional.HealthProfessionalId;
            // The patient id comes from Settings, while the header labels above come from
            // PatientSingleton.
            newPrescription.PatientId = Settings.PatientId;
            // The title is stored upper-cased, e.g. "Flu note" becomes "FLU NOTE".
            newPrescription.Title = eTitle.Text.ToUpper();
            newPrescription.ClinicId = ClinicSingleton.Instance.CurrentClinic.ClinicId;

            #endregion

            // Copies the PNG stream into memory to obtain a byte array for SignatureBytes.
            MemoryStream ms = new MemoryStream();
            signatureAsImage.CopyTo(ms);
            newPrescription.SignatureBytes = ms.ToArray();

            int addedprescriptionId = Presenter.InsertPrescription(newPrescription);
            // A non-positive id is taken as a failed insert: no MedReport is written, no message
            // is shown and the button is simply re-enabled.
            if (addedprescriptionId > 0)
            {
                #region Inserting MedReport

                newPrescription.PrescriptionId = addedprescriptionId;
                addedPrescription = newPrescription;

                MedReport medreport = new MedReport();
                medreport.PrescriptionId = addedprescriptionId;
                medreport.Instruction = eInstruction.Text;
                // The MedReport is linked to the prescription only through the id just returned,
                // so it must be inserted after the prescription.
                int medid = Presenter.InsertMedReport(medreport);

                #endregion

                #region FEEDBACK & CLOSING POPUP

                // If this insert fails, the prescription row remains but prescriptionSaved stays
                // false, so the opener is not notified.
                if (medid > 0)
                {
                    prescriptionSaved = true;
                    // Awaits only the push of the alert popup, not its dismissal, so the pops
                    // below run right after it appears.
                    await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSavedSuccessfully);

                    //Remove second popop

                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        // The save path pops twice: the first pop removes the success alert above
                        // this page, the second removes this page; each pop is guarded so a shorter
                        // stack does not throw.
                        await PopupNavigation.Instance.PopAsync(true);
                    }
                    //Removing 1st popop
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await PopupNavigation.Instance.PopAsync(true);
                    }
                }
           
                #endregion

            }

            btnSavePrescription.IsEnabled = true;

            #endregion
        }
        async void BtnCancelPrescription_Clicked(object sender, EventArgs e)
        {
            // Pops without checking the stack count, unlike the X button handler.
            await PopupNavigation.Instance.PopAsync(true);
        }

        #endregion


        #region HANDLER TAB Photo TAKING


        void BtnTakePhoto_Clicked(object sender, EventArgs e)
        {
            InitializeCamera();
        }
        async void InitializeCamera()
        {

        }

        void ShowAlbumPhotos(int prescriptionId)
        {

        }

        [Obsolete]
        private async void PrescriptionImageslist_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {

            // The tapped item becomes the binding context of the image viewer popup.
            Photo photo = e.ItemData as Photo;
            ViewImagePopup viewImage = new ViewImagePopup();
            viewImage.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Bottom,
                PositionOut = MoveAnimationOptions.Center
            };
            viewImage.BindingContext = photo;
            await PopupNavigation.Instance.PushAsync(viewImage, true);
        }





        private async void BtnX_Clicked(object sender, EventArgs e)
        {

            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        private async void PrescriptionImageslist_ItemHolding(object sender, Syncfusion.ListView.XForms.ItemHoldingEventArgs e)
        {
            // Only the exact "Delete" button text proceeds; cancel or dismissal returns a
            // different value and nothing is removed.
            var action = await DisplayActionSheet("DeleteePhoto?", "Cancel", "Delete");

            if (action == "Delete")
            {
                Photo photoToDelete = e.ItemData as Photo;
                // A positive result counts as deleted and triggers a reload of the album for the
                // saved prescription.
                var result = Presenter.DeletePhoto(photoToDelete);
                if (result > 0)
                {
                    ShowAlbumPhotos(addedPrescription.PrescriptionId);
                }
            }
        }

        #endregion


        public virtual event EventHandler ViewPrepared;

        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        private void ReferencetypePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            Picker picker = sender as Picker;
            // Stores the chosen item as a string; a non-string or missing selection yields null.
            selectedReferenceType = picker.SelectedItem as string;
        }

        private async void BtnEditHealthProfessional_Clicked(object sender, EventArgs e)
        {


            EditHealthProfessionalPopupPage addprofhealthpage = new EditHealthProfessionalPopupPage();
            addprofhealthpage.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Bottom,
                PositionOut = MoveAnimationOptions.Center
            };
            // Binds the professional last picked in the health professional picker; it is null
            // until a selection has been made.
            addprofhealthpage.BindingContext = theHealthProf;
            // The edit popup's callback is routed to the refresh method so the opener can react
            // after an edit.
            addprofhealthpage.CallbackEvent += (senderc, ec) => CallbackRefreshProfHealthCalled();
            await PopupNavigation.Instance.PushAsync(addprofhealthpage);
        }

        private async void BtnAddHealthProfessional_Clicked(object sender, EventArgs e)
        {

            AddHealthProfessionalPopupPage addprofhealthpage = new AddHealthProfessionalPopupPage();
            addprofhealthpage.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Bottom,
                PositionOut = MoveAnimationOptions.Center
            };
            // Same callback wiring as the edit popup, but no binding context is set because a new
            // professional is being added.
            addprofhealthpage.CallbackEvent += (senderc, ec) => CallbackRefreshProfHealthCalled();
            await PopupNavigation.Instance.PushAsync(addprofhealthpage);

        }

        private void CallbackRefreshProfHealthCalled()
        {

        }

        private async Task DisplayAlert(string title, string msg)
        {
            // Replaces Page.DisplayAlert with a custom popup pushed onto the same stack as this
            // page, which is why it affects later PopAsync calls.
            MsgAlertPopup msgPopup = new MsgAlertPopup();
            msgPopup.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Bottom,
                PositionOut = MoveAnimationOptions.Center
            };


            msgPopup.title = title;
            msgPopup.msg1 = msg;

            await PopupNavigation.Instance.PushAsync(msgPopup, true);
        }
    }
}
