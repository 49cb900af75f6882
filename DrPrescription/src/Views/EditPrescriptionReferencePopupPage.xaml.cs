/*
 * Starts from a Prescription given as BindingContext. OnBindingContextChanged fills the title and
 * the first reference's instruction; Save inserts a renewed copy and re-creates every old
 * reference under the id that insert returns; Delete removes each reference before the
 * prescription row. Save leaves the old prescription and its references as they were. Both actions
 * go through a fresh HealthManagerPresenter and set prescriptionSaved, which OnDisappearing checks
 * before raising CallbackEvent, so the opener reloads only after a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    /// <summary>
    /// Renews or deletes a referral prescription (and, as EditPrescriptionLetterPopupPage, a
    /// letter), in the manner of EditPrescriptionPopupPage: the opener sets the prescription as
    /// BindingContext; Save stores a new prescription dated now with a copy of each reference
    /// (same kind, the instruction as edited), Delete removes the prescription with its
    /// references. Either raises CallbackEvent on close.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditPrescriptionReferencePopupPage : PopupPage, IHealthManagerView
    {
        /// <summary>
        /// True after a stored renewal, or after a delete whose prescription row was removed;
        /// cancel leaves it false.
        /// </summary>
        private bool prescriptionSaved;

        public event EventHandler<object> CallbackEvent;

        /// <summary>
        /// A new presenter on every access, so Save and Delete make one for each row they write or
        /// remove.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        public EditPrescriptionReferencePopupPage()
        {
            InitializeComponent();

            // Unlike the add page, a missing patient leaves these labels empty instead of
            // throwing.
            Patient patient = PatientSingleton.Instance.CurrentPatient;
            lblPatientName.Text = patient?.FullName;
            lblPatientDOB.Text = patient?.BirthDate.Date.ToString("dd MMM yyyy");
            lblPatientGender.Text = patient?.GenderId == 0 ? "Male" : "Female";
            lblPatientCardnbr.Text = patient?.MedicalCard;
        }

        /// <summary>
        /// Runs when the opener assigns the prescription; any other context leaves the fields as
        /// they are.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var prescription = BindingContext as Prescription;
            if (prescription == null)
                return;

            eTitle.Text = prescription.Title;
            // Only the first reference's instruction is shown, yet Save writes the edited text
            // into every copied reference.
            eInstruction.Text = prescription.ThePrescriptionReference?.FirstOrDefault()?.Instruction;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (CallbackEvent != null && prescriptionSaved)
                CallbackEvent.Invoke(this, EventArgs.Empty);
        }

        private async void BtnSavePrescription_Clicked(object sender, EventArgs e)
        {
            // Disabled while saving; turned back on at each validation stop and at the end.
            btnSavePrescription.IsEnabled = false;
            if (string.IsNullOrWhiteSpace(eTitle.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgTitleMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }
            if (string.IsNullOrWhiteSpace(eInstruction.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgInstructionMustHaveValue);
                btnSavePrescription.IsEnabled = true;
                return;
            }

            // A direct cast, so Save needs BindingContext to be a Prescription, while Delete
            // checks with as.
            var oldPrescription = (Prescription)BindingContext;
            // Doctor and clinic come from the current menu choice and fall back to the old
            // prescription's only when none is set. The old signature is reused, so a renewal
            // needs no new signing.
            var renewed = new Prescription
            {
                Title = eTitle.Text.ToUpper(),
                AssignmentDate = DateTime.Now,
                PatientId = oldPrescription.PatientId,
                HealthProfessionalId = HealthProfessionalSingleton.Instance.CurrentHealthProfessional?.HealthProfessionalId ?? oldPrescription.HealthProfessionalId,
                ClinicId = ClinicSingleton.Instance.CurrentClinic?.ClinicId ?? oldPrescription.ClinicId,
                Signature = oldPrescription.Signature,
                SignatureBytes = oldPrescription.SignatureBytes
            };
            // Zero or less means nothing was stored: no reference is copied and the page stays
            // open.
            int prescriptionId = Presenter.InsertPrescription(renewed);
            if (prescriptionId > 0)
            {
                // A prescription without references yields a renewal without any. Each copy keeps
                // its kind and title; anything that is neither MedReport nor LabTestRef becomes an
                // OtherRef.
                foreach (var reference in oldPrescription.ThePrescriptionReference ?? new List<PrescriptionReference>())
                {
                    if (reference is MedReport)
                        Presenter.InsertMedReport(new MedReport { PrescriptionId = prescriptionId, Instruction = eInstruction.Text });
                    else if (reference is LabTestRef)
                        Presenter.InsertLabTestRef(new LabTestRef { PrescriptionId = prescriptionId, Title = reference.Title, Instruction = eInstruction.Text });
                    else
                        Presenter.InsertOtherRef(new OtherRef { PrescriptionId = prescriptionId, Title = reference.Title, Instruction = eInstruction.Text });
                }
                prescriptionSaved = true;
                await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSavedSuccessfully);

                // The success alert sits above this page: both are closed.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync(true);
                // Checked again so an empty stack is never popped if the alert has already gone.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync(true);
            }
            btnSavePrescription.IsEnabled = true;
        }

        private async void BtnDeletePrescription_Clicked(object sender, EventArgs e)
        {
            var prescription = BindingContext as Prescription;
            if (prescription != null)
            {
                foreach (var reference in prescription.ThePrescriptionReference ?? new List<PrescriptionReference>())
                {
                    // References of any other kind stay in place; the type patterns give each
                    // Delete method the typed instance it takes.
                    if (reference is MedReport medReport)
                        Presenter.DeleteMedReport(medReport);
                    else if (reference is LabTestRef labTestRef)
                        Presenter.DeleteLabTestRef(labTestRef);
                    else if (reference is OtherRef otherRef)
                        Presenter.DeleteOtherRef(otherRef);
                }
                // Only the prescription delete decides the callback: a positive count raises it on
                // close.
                prescriptionSaved = Presenter.DeletePrescription(prescription) > 0;
            }
            // Removes this page by reference, so it closes even with another popup above it.
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        private async void BtnCancelPrescription_Clicked(object sender, EventArgs e)
        {
            // Closes without setting the flag, so no CallbackEvent is raised.
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        /// <summary>
        /// The same alert popup as the add page, but it slides in from the right and out to the
        /// left.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            var popup = new MsgAlertPopup
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            popup.title = title;
            popup.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(popup, true);
        }
    }
}
