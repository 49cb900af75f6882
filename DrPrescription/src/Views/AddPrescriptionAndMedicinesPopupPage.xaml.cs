/*
 * Popup page for writing one prescription for the current patient at the current clinic. The
 * constructor fills the header from the patient, clinic and doctor singletons. Medicines returned
 * by the add and edit medicine popups collect in an in-memory list. Saving checks the title, the
 * list and the signature, inserts the prescription through the presenter, stamps its new id on
 * every medicine, and inserts them together. It then closes the page, and OnDisappearing tells the
 * opener that a save happened.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;
using SignaturePad.Forms;
using SpeedyMVP.Infrastructure.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPrescriptionAndMedicinesPopupPage : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView
    {
        /// <summary>
        /// Medicines waiting to be saved with this prescription; their PrescriptionId is filled in
        /// only after the prescription insert returns an id. It is also the list view's items
        /// source, so adding or removing here updates the screen.
        /// </summary>
        ObservableCollection<Medicine> Medicines = new ObservableCollection<Medicine>();
        string selecteTabTitle = "Medicines";
        int selectedhealthprofessionalid;
        Album m_prescriptionAlbum;
        Prescription selectedPrescription;
        Prescription addedPrescription;
        HealthProfessional theHealthProf;
        /// <summary>
        /// Set only after a successful save; it makes OnDisappearing raise CallbackEvent, so
        /// closing with cancel or X does not notify the opener.
        /// </summary>
        bool prescriptionSaved;
        public event EventHandler<object> CallbackEvent;
        protected override void OnDisappearing()
        {
            if (CallbackEvent != null && prescriptionSaved)
            {
                this.CallbackEvent(this, EventArgs.Empty);
            }
        }
        public virtual event EventHandler ViewPrepared;
        /// <summary>
        /// Each read builds a new HealthManagerPresenter bound to this view, so no presenter state
        /// carries over between calls.
        /// </summary>
        public HealthManagerPresenter Presenter
        {
            get { return new HealthManagerPresenter(this); }
        }

        protected HealthManagerPresenter m_presenter;

        public void Initialize()
        {
        }

        public void Startup()
        {
        }
        public AddPrescriptionAndMedicinesPopupPage()
        {
            this.InitializeComponent();

            // Count label starts as "YOU ADDED 0 DRUGS" and is rewritten each time the list
            // changes.
            lvMedicines.ItemsSource = Medicines;
            lblAddedDrugs.Text = "YOU ADDED " + Medicines.Count.ToString() + " DRUGS";
            borderPatient.CornerRadius = new Thickness(40, 0, 40, 0);
            // The current patient, clinic and doctor must already be set on their singletons
            // before this page is built, since their members are read without null checks.
            Patient pat = PatientSingleton.Instance.CurrentPatient;
            Clinic theClinic = ClinicSingleton.Instance.CurrentClinic;
            HealthProfessional theHealthPro = HealthProfessionalSingleton.Instance.CurrentHealthProfessional;
            lblPatientName.Text = pat.FullName;
            lblPatientCardnbr.Text = pat.MedicalCard;
            // Date only, in day, short month, year form, for example "05 Mar 1980".
            lblPatientDOB.Text = pat.BirthDate.Date.ToString("dd MMM yyyy");
            // GenderId 0 shows Male; any other value shows Female.
            if (pat.GenderId == 0)
            {
                lblPatientGender.Text = "Male";
            }
            else
            {
                lblPatientGender.Text = "Female";
            }
            lblHpName.Text = "DR. " + theHealthPro.Name;
            // The doctor shown is the one saved; this page has no picker to choose another.
            selectedhealthprofessionalid = theHealthPro.HealthProfessionalId;
            lblClinicName.Text = "(" + theClinic.Name + ")";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

        }
        void ProfessionalHealthPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = sender as Picker;
            // Leaves the stored doctor unchanged when the picker fires with no items.
            if (picker.Items.Count == 0)// Ignore mis-fired event
                return;
            var selectedix = picker.SelectedItem as HealthProfessional;
            this.selectedhealthprofessionalid = selectedix.HealthProfessionalId;
            // theHealthProf is what the edit health professional popup receives as its binding
            // context.
            this.theHealthProf = selectedix;
        }

        private void MedicineTypePicker_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {

        }

        private void MedicineTypePicker_Completed(object sender, EventArgs e)
        {
        }
        [Obsolete]
        async void BtnAddMedicine_Clicked(object sender, EventArgs e)
        {
            // Disabled only until the push completes, which blocks a double tap from opening two
            // medicine popups; it does not wait for the popup to close.
            this.btnAddMedicine.IsEnabled = false;
            var Popup = new AddMedicenePopupPage
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };


            // The popup hands back the new medicine through this callback, which appends it to the
            // list.
            Popup.CallbackMethod += CallbackRefreshMedicineListCalled;
            await PopupNavigation.Instance.PushAsync(Popup);
            this.btnAddMedicine.IsEnabled = true;

        }
        void CallbackRefreshMedicineListCalled(Medicine m)
        {

            this.Medicines.Add(m);
            // Example: after two medicines come back the label reads "YOU ADDED 2 DRUGS".
            lblAddedDrugs.Text = "YOU ADDED " + Medicines.Count.ToString() + " DRUGS"; ;
        }
        async void BtnSavePrescription_Clicked(object sender, EventArgs e)
        {

            // Every early return below re-enables the button, so a failed check never leaves it
            // stuck off.
            this.btnSavePrescription.IsEnabled = false;
            // IsNullOrWhiteSpace also covers empty text, so a title of only spaces is refused.
            if (string.IsNullOrEmpty(this.eTitle.Text) || string.IsNullOrWhiteSpace(this.eTitle.Text))
            {
                await this.DisplayAlert(AppResource.MsgWarning, AppResource.MsgDiagnosticMustHveValue);

                this.btnSavePrescription.IsEnabled = true;
                return;

            }
            // Reads the count through the list view's data source, which wraps the Medicines
            // collection; at least one medicine is required.
            if (this.lvMedicines.DataSource.Items.Count == 0) { await this.DisplayAlert(AppResource.MsgWarning, AppResource.YouMustAddOneDrug); this.btnSavePrescription.IsEnabled = true; return; }
            Prescription thePrescription = new Prescription();

            // The signature is kept two ways: the stroke points as JSON, here, and a PNG image
            // below.
            var pointsJson = JsonConvert.SerializeObject(signatureView.Points.ToArray());

            thePrescription.Signature = pointsJson;
            Stream signature = await signatureView.GetImageStreamAsync(SignatureImageFormat.Png, true, true);
            // A null image stream is taken to mean the pad holds no signature, and the save stops
            // with a warning.
            if (signature == null)
            {

                await this.DisplayAlert(AppResource.MsgWarning, AppResource.MsgYouMustSignPresc);
                this.btnSavePrescription.IsEnabled = true;
                return;
            }

            thePrescription.AssignmentDate = DateTime.Now;

            // The current doctor's id, set when the page was built (or by the health professional
            // picker, where a page has one).
            thePrescription.HealthProfessionalId = selectedhealthprofessionalid;
            thePrescription.PatientId = Settings.PatientId;
            // Stored upper-cased, for example "flu" becomes "FLU".
            thePrescription.Title = this.eTitle.Text.ToUpper();

            thePrescription.ClinicId = ClinicSingleton.Instance.CurrentClinic.ClinicId;

            MemoryStream stream = new MemoryStream();
            // Copies the PNG into memory so its bytes can sit on the prescription.
            signature.CopyTo(stream);
            thePrescription.SignatureBytes = stream.ToArray();


            int prescriptionId = Presenter.InsertPrescription(thePrescription);
            // An id of zero or less is treated as a failed insert: no medicines are written and
            // the page stays open with the button re-enabled.
            if (prescriptionId > 0)
            {
                foreach (var med in Medicines)
                {
                    // Links each pending medicine to the new prescription before the batch insert.
                    med.PrescriptionId = prescriptionId;
                }
                Presenter.InsertMedicinesViaUOW(Medicines);
                await this.DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSavedSuccessfully);

                // Kept in addedPrescription so the document and photo handlers can use its id.
                thePrescription.PrescriptionId = prescriptionId;
                this.addedPrescription = thePrescription;

                prescriptionSaved = true;
                // The success message is itself a popup pushed above this page, and the push is
                // awaited rather than the dismissal, so two pops are used: the first takes the
                // message, the second this page, which then fires OnDisappearing.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
            }


            this.btnSavePrescription.IsEnabled = true;
        }

        async void BtnCancelPrescription_Clicked(object sender, EventArgs e)
        {

            // Pops only the top popup; because prescriptionSaved is still false, the opener is not
            // notified.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        async void BtnTakePhoto_Clicked(object sender, EventArgs e)
        {

            // The first string is the title and the second the cancel button, so "Add new" and
            // "Show added" are the two answers this switch matches.
            var action = await DisplayActionSheet("Documents", "Add new", "Show added");
            switch (action)
            {
                case "Add new":
                    // In this call "Gallery" fills the cancel slot and "Camera" the destruction
                    // slot; the switch below treats both as ordinary choices.
                    var actionadd = await DisplayActionSheet("Add from", "Gallery", "Camera");

                    switch (actionadd)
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
                    break;
                case "Show added":
                    var Popup = new ScannedDocumentsPopupPage
                    {
                        Animation = new ScaleAnimation
                        {
                            PositionIn = MoveAnimationOptions.Right,
                            PositionOut = MoveAnimationOptions.Left
                        }
                    };
                    // addedPrescription is only assigned after a successful save, so before that
                    // the documents popup gets a null binding context.
                    Popup.BindingContext = this.addedPrescription;

                    await PopupNavigation.Instance.PushAsync(Popup);


                    break;


            }


        }
        async void InitializeGallery()
        {
        }
        async void InitializeCamera()
        {
        }

        void ShowAlbumPhotos(int prescriptionId)
        {
        }

        [Obsolete]
        async void PrescriptionImageslist_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var scannedPhoto = e.ItemData as Photo;
            var Popup = new ViewImagePopup
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            // The tapped photo becomes the binding context of the full-size image popup.
            Popup.BindingContext = scannedPhoto;

            await PopupNavigation.Instance.PushAsync(Popup);
        }

        async void BtnX_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        async void PrescriptionImageslist_ItemHolding(object sender, Syncfusion.ListView.XForms.ItemHoldingEventArgs e)
        {
            string action = await DisplayActionSheet("Delete Photo?", "Cancel", "Delete");

            switch (action)
            {
                case "Delete":
                    var item = e.ItemData as Photo;
                    // The album is redrawn only when the presenter reports a positive result for
                    // the delete.
                    var res = Presenter.DeletePhoto(item);
                    if (res > 0)
                    {
                        ShowAlbumPhotos(addedPrescription.PrescriptionId);
                    }
                    break;

                default:
                    break;
            }


        }

        [Obsolete]
        async void BtnAddHealthProfessional_Clicked(object sender, EventArgs e)
        {
            var Popup = new AddHealthProfessionalPopupPage
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };

            // Both add and edit health professional popups report back through the same refresh
            // method.
            Popup.CallbackEvent += (object senderc, object ec) =>
            {
                CallbackRefreshProfHealthCalled();
            };


            await PopupNavigation.Instance.PushAsync(Popup);

        }
        void CallbackRefreshProfHealthCalled()
        {


        }
        async void BtnEditHealthProfessional_Clicked(object sender, EventArgs e)
        {
            var Popup = new EditHealthProfessionalPopupPage
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            // Binds theHealthProf, which only the picker handler assigns.
            Popup.BindingContext = theHealthProf;
            Popup.CallbackEvent += (object senderc, object ec) =>
            {
                CallbackRefreshProfHealthCalled();
            };


            await PopupNavigation.Instance.PushAsync(Popup);

        }

        async void btnSignature_Clicked(object sender, EventArgs e)
        {
            var Popup = new SignaturePopup
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };


            Popup.CallbackMethod += CallbackRefreshSignatureCalled;
            await PopupNavigation.Instance.PushAsync(Popup);


        }
        void CallbackRefreshSignatureCalled(Xamarin.Forms.Point[] o)
        {
            // Replaces the pad's strokes with the points drawn in the signature popup, so what the
            // save serializes and images is the signature from that popup.
            signatureView.Points = o;
        }


        async void lvMedicines_ItemHolding(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {

            var dataItem = e.ItemData as Medicine;
            // Title, cancel, no destruction button, then Delete and Edit as the other buttons.
            string action = await DisplayActionSheet("Medicine :" + dataItem.Name + "?", "Cancel", null, "Delete", "Edit");

            switch (action)
            {
                case "Delete":
                    // Removes the medicine through the presenter and also from the local list,
                    // which drives the list view and the later save.
                    Presenter.DeleteMedicine(dataItem);
                    Medicines.Remove(dataItem);
                    lblAddedDrugs.Text = "YOU ADDED " + Medicines.Count.ToString() + " DRUGS";
                    break;
                case "Edit":
                    var Popup = new EditMedicinePopupPage
                    {
                        Animation = new ScaleAnimation
                        {
                            PositionIn = MoveAnimationOptions.Right,
                            PositionOut = MoveAnimationOptions.Left
                        }
                    };
                    Popup.BindingContext = dataItem;
                    // The item leaves the list while it is edited; the popup's callback appends
                    // the edited medicine again, at the end of the list rather than in its old
                    // place.
                    Medicines.Remove(dataItem);
                    lblAddedDrugs.Text = "YOU ADDED " + Medicines.Count.ToString() + " DRUGS";
                    Popup.CallbackMethod += CallbackRefreshMedicineListCalled;
                    await PopupNavigation.Instance.PushAsync(Popup);
                    break;
                case "Cancel":
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Two-argument overload that shows a MsgAlertPopup instead of the platform alert; its task
        /// ends once the popup is pushed, not when the user closes it.
        /// </summary>
        async System.Threading.Tasks.Task DisplayAlert(string title, string msg)
        {
            var Popup = new MsgAlertPopup
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            Popup.title = title;
            Popup.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(Popup);
        }
    }
}
