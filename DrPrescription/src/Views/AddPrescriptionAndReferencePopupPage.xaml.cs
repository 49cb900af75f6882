/*
 * Collects title, instruction, signature and referral kind from the form and stores them as two
 * rows: a Prescription first, then one LabTestRef or OtherRef holding the id that insert returned.
 * The constructor fills the header from the three menu singletons, and the picker handler records
 * the chosen kind in a field that Save reads. Save stops with an alert at the first missing value.
 * After both inserts succeed it closes the alert and this page, and OnDisappearing then raises
 * CallbackEvent so the opener can refresh.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SignaturePad.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    /// <summary>
    /// New referral, in the manner of AddPrescriptionAndLetterPopupPage: a signed prescription
    /// with one reference, a laboratory test (LabTestRef) or a specialist referral (OtherRef) as
    /// chosen in ReferencetypePicker, holding the instructions.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPrescriptionAndReferencePopupPage : PopupPage, IHealthManagerView
    {
        /// <summary>
        /// Compared with the picker's selected item: only an exact match saves a LabTestRef, and
        /// any other item, or none, saves an OtherRef.
        /// </summary>
        private const string LabTestReferenceType = "Laboratory test";

        private string selectedReferenceType = String.Empty;

        /// <summary>
        /// Set only after both the prescription and its reference are stored; cancel or X leaves it
        /// false.
        /// </summary>
        private bool prescriptionSaved = false;

        public event EventHandler<object> CallbackEvent;

        /// <summary>
        /// Each access builds a new presenter for this page, so one save uses two instances.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        public AddPrescriptionAndReferencePopupPage()
        {
            InitializeComponent();
            // The menu must have chosen a patient, a clinic and a doctor before this page opens,
            // since each is dereferenced below without a null check.
            Patient patient = PatientSingleton.Instance.CurrentPatient;
            Clinic clinic = ClinicSingleton.Instance.CurrentClinic;
            HealthProfessional healthProfessional = HealthProfessionalSingleton.Instance.CurrentHealthProfessional;

            lblPatientName.Text = patient.FullName;
            lblPatientCardnbr.Text = patient.MedicalCard;
            lblPatientDOB.Text = patient.BirthDate.Date.ToString("dd MMM yyyy");
            // GenderId 0 shows as Male and every other value as Female.
            lblPatientGender.Text = patient.GenderId == 0 ? "Male" : "Female";
            lblHpName.Text = "DR. " + healthProfessional.Name;
            lblClinicName.Text = "(" + clinic.Name + ")";

            // Makes the first item the default kind, so Save has a kind even if the user never
            // opens the picker.
            ReferencetypePicker.SelectedIndex = 0;
        }

        protected override void OnDisappearing()
        {
            // Without a stored referral, the opener is not told to reload.
            if (CallbackEvent != null && prescriptionSaved)
            {
                CallbackEvent.Invoke(this, EventArgs.Empty);
            }
        }

        private void ReferencetypePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            Picker picker = sender as Picker;
            selectedReferenceType = picker.SelectedItem as string;
        }

        async void BtnSavePrescription_Clicked(object sender, EventArgs e)
        {
            // Disabled at once so a second tap cannot start another save while alerts are awaited;
            // each return path turns it back on.
            btnSavePrescription.IsEnabled = false;
            if (String.IsNullOrWhiteSpace(eTitle.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgTitleMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (String.IsNullOrWhiteSpace(eInstruction.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgInstructionMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }

            Prescription newPrescription = new Prescription();
            // The stroke points are kept as JSON next to the PNG bytes stored below.
            newPrescription.Signature = JsonConvert.SerializeObject(signatureView.Points.ToArray());

            var signatureAsImage = await signatureView.GetImageStreamAsync(SignatureImageFormat.Png);
            // A null image stream is read as an unsigned pad, and nothing is inserted.
            if (signatureAsImage == null)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgYouMustSignPresc);
                btnSavePrescription.IsEnabled = true;
                return;
            }

            newPrescription.AssignmentDate = DateTime.Now;
            newPrescription.HealthProfessionalId = HealthProfessionalSingleton.Instance.CurrentHealthProfessional.HealthProfessionalId;
            // The patient id comes from Settings, while the header above used PatientSingleton.
            newPrescription.PatientId = Settings.PatientId;
            // Titles are stored in upper case, so "blood work" becomes "BLOOD WORK".
            newPrescription.Title = eTitle.Text.ToUpper();
            newPrescription.ClinicId = ClinicSingleton.Instance.CurrentClinic.ClinicId;

            MemoryStream ms = new MemoryStream();
            signatureAsImage.CopyTo(ms);
            newPrescription.SignatureBytes = ms.ToArray();

            // A positive id means the prescription row exists and can be linked. Zero or less
            // skips the reference and leaves the page open for another try.
            int addedprescriptionId = Presenter.InsertPrescription(newPrescription);
            if (addedprescriptionId > 0)
            {
                int referenceId;
                if (selectedReferenceType == LabTestReferenceType)
                {
                    referenceId = Presenter.InsertLabTestRef(new LabTestRef { PrescriptionId = addedprescriptionId, Instruction = eInstruction.Text });
                }
                else
                {
                    referenceId = Presenter.InsertOtherRef(new OtherRef { PrescriptionId = addedprescriptionId, Instruction = eInstruction.Text });
                }

                if (referenceId > 0)
                {
                    prescriptionSaved = true;
                    await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSavedSuccessfully);

                    // The success alert sits above this page: both are closed.
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await PopupNavigation.Instance.PopAsync(true);
                    }
                    // Checked again so an empty stack is never popped if the alert has already
                    // gone.
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await PopupNavigation.Instance.PopAsync(true);
                    }
                }
            }

            // Reached after a failed insert too, so the user can retry.
            btnSavePrescription.IsEnabled = true;
        }

        async void BtnCancelPrescription_Clicked(object sender, EventArgs e)
        {
            // Pops whatever popup is on top and sets no flag, so no CallbackEvent follows.
            await PopupNavigation.Instance.PopAsync(true);
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            // Unlike Cancel, checks the stack first, so a tap with no popup open does nothing.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        /// <summary>
        /// Pushes an alert popup over this page; the save path relies on it being on top of the
        /// stack when it pops twice.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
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
