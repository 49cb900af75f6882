/*
 * Shows a stored prescription of the current patient in a popup so it can be renewed with changed
 * medicines or deleted. The constructor builds the whole view in code and fills the patient header
 * from PatientSingleton. The opener then sets a Prescription as BindingContext, which loads its
 * title, signature and medicines into the static mediItems1 list that the list view is bound to.
 * Add and edit popups change that list, and saving checks that it is not empty, asks for storage
 * permission, requires the login flag and inserts a new prescription with those medicines through
 * the presenter. Delete removes the stored medicines and prescription, and closing empties
 * mediItems1 and raises the callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using DrPrescription.Converters;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using SignaturePad.Forms;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.TextInputLayout;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;

using Dropbox.Api;
using Dropbox.Api.Files;
using DrPrescription.Resources;
using Xamarin.Essentials;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;
using DrPrescription.Helpers;
using Rg.Plugins.Popup.Services;
using System.Linq;
using System.Threading;
using UserRegister;

namespace DrPrescription.Views
{
    public partial class EditPrescriptionPopupPage : PopupPage, IHealthManagerView, IView<HealthManagerPresenter>
    {
        #region Propoties
        
        /// <summary>
        /// Created in the constructor with this page as its view; every database insert and delete
        /// here goes through it.
        /// </summary>
        public HealthManagerPresenter Presenter { get; set; }

        /// <summary>
        /// Static, so it outlives this page and is shared by every instance; each prescription
        /// shown appends to it, and the page empties it when it closes.
        /// </summary>
        public static List<Medicine> mediItems1 = new List<Medicine>();

        /// <summary>
        /// Set true by a successful insert in CreateNewPrescription, or by a delete count above
        /// zero; OnDisappearing reads it to decide whether CallbackEvent fires.
        /// </summary>
        private bool prescriptionSaved;

        /// <summary>
        /// Raised on close after the prescription was renewed or deleted, so the opener reloads
        /// its list.
        /// </summary>
        public event EventHandler<object> CallbackEvent;

        /// <summary>
        /// Raised on every close, with the prescription that was shown.
        /// </summary>
        public event EventHandler<object> PrescriptionClosedCallbackEvent;
        #endregion
        #region Controls
        /// <summary>
        /// None of these controls comes from markup: InitializeComponent creates each one, so any
        /// use before it runs would find null.
        /// </summary>
        private Button btnX;
        private SfBorder borderPatient;
        private Label lblHpName;
        private Label lblClinicName;
        private Label lblPatientNameff;
        private Span lblPatientName;
        private Label lblPatientDOB;
        private Label lblPatientGender;
        private Label lblPatientCardnbr;
        private Entry eTitle;
        private SignaturePadView signatureView;
        private Grid gridMsg;
        private Button btnAddMedicine;
        private Label lblAddedDrugs;
        private Grid gridLVMedicines;
        private SfListView lvMedicines;
        private Button btnSavePrescription;
        private Button btnDeletePrescription;
        private Button btnCancelPrescription;
        #endregion
        #region Override methods
        /// <summary>
        /// Order matters here: InitializeComponent must come first because every line after it
        /// touches controls it creates.
        /// </summary>
        public EditPrescriptionPopupPage()
        {
            InitializeComponent();
            Presenter = new HealthManagerPresenter(this);

            // Starting height of the medicines list, in device-independent units.
            lvMedicines.HeightRequest = 120;
            // lblHpName is not filled in anywhere in this file, so the default title is its text
            // (or nothing), a space, then today's date in "dd MM yyyy" form.
            eTitle.Text = lblHpName.Text + " " + DateTime.Now.ToString("dd MM yyyy");
            // The patient may be null. Every use below goes through ?. so the labels then show
            // only their fixed text.
            Patient patient = PatientSingleton.Instance.CurrentPatient;
            lblPatientName.Text = patient?.FullName;
            lblPatientDOB.Text = AppResource.LblDOB + patient?.BirthDate.Date.ToString("dd MMM yyyy");
            // The comparison is false when there is no patient, because null == 0 is false. A
            // GenderId of 0 shows "Male", while any other id, or no patient at all, shows
            // "Female".
            lblPatientGender.Text = "/"+AppResource.LblGender + (patient?.GenderId == 0 ? "Male" : "Female");
            // With no patient or no card number the label reads just "/Health#".
            lblPatientCardnbr.Text = "/Health#"+patient?.MedicalCard;
        }

        /// <summary>
        /// The opener sets the prescription to renew or delete as BindingContext once the page is
        /// built; its title, signature and medicines fill the page here. The list view then holds
        /// the medicines list as its own BindingContext.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only a Prescription fills the page; any other context, or null, leaves the
            // constructor's defaults in place.
            var currentPrescription = BindingContext as Prescription;
            if (currentPrescription != null )
            {
                // Swaps the list heading from the text set in InitializeComponent to the one used
                // when drugs are loaded.
                lblAddedDrugs.Text = AppResource.LblAddedDrugs1;
                // Any value other than "" replaces the default title, and that includes null.
                if (currentPrescription.Title != "")
                    eTitle.Text = currentPrescription.Title;

                // A stored signature is only displayed, and only when its bytes are not null.
                if (currentPrescription.SignatureBytes != null)
                {
                    // A conversion failure is swallowed, which leaves the signature pad in place
                    // for drawing.
                    try
                    {
                        signatureView.Content = new Image
                        {
                            Source = new ByteArrayToImageSourceConverter().Convert(currentPrescription.SignatureBytes, null, null, null) as StreamImageSource
                        };
                    }
                    catch { }
                }
                
                if(lvMedicines.BindingContext is List<Medicine>)
                {
                    // If the list view already has a list bound, that same list is reused, so the
                    // items below are added to the list already on screen.
                    mediItems1 = (List<Medicine>)lvMedicines.BindingContext;
                }


                // Items are appended, not replaced.
                for (int i = 0; i < currentPrescription.Medicines?.Count; i++)
                {
                    mediItems1.Add(currentPrescription.Medicines[i]);
                }
                // Both properties get the same list object. Saving reads BindingContext, while the
                // add and edit callbacks later give ItemsSource fresh copies, so the list that is
                // saved stays mediItems1.
                lvMedicines.BindingContext = mediItems1;
                lvMedicines.ItemsSource = mediItems1;
                ((LinearLayout)lvMedicines.LayoutManager).OrientationType = Syncfusion.ListView.XForms.OrientationType.Vertical;
            }
        }

        /// <summary>
        /// Runs on every way out: X, cancel, delete, or the pop after saving.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Because lvMedicines.BindingContext is this same list object, the bound list is
            // emptied too, and the next page starts without leftover drugs.
            mediItems1.Clear();
            // Only a renewal or delete that succeeded makes the opener reload; a plain close does
            // not.
            if (CallbackEvent != null && prescriptionSaved)
                CallbackEvent.Invoke(this, EventArgs.Empty);
            // Passes the page's BindingContext, the shown prescription, as the event argument
            // rather than EventArgs.
            PrescriptionClosedCallbackEvent?.Invoke(this, BindingContext);
        }
        #endregion
        #region Control events

        /// <summary>
        /// Closes without saving; OnDisappearing still raises PrescriptionClosedCallbackEvent.
        /// </summary>
        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        /// <summary>
        /// Opens the add-drug popup on top of this one, which stays open underneath.
        /// </summary>
        private async void BtnAddMedicine_Clicked(object sender, EventArgs e)
        {
            var page = new AddMedicenePopupPage
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            // The new drug joins the medicines of the renewed prescription.
            page.CallbackMethod += (m) =>
            {
                // List<T> raises no change notifications, so ItemsSource is given a new copy to
                // make the list view redraw. The item is added to mediItems1 itself, which is the
                // list that saving reads.
                mediItems1.Add(m);
                lvMedicines.ItemsSource = mediItems1.ToList();
            };
            await PopupNavigation.Instance.PushAsync(page);
        }

        private async void BtnSavePrescription_Clicked(object sender, EventArgs e)
        {
            // A null binding and an empty list both stop the save with the same dialog.
            if (lvMedicines != null && lvMedicines.BindingContext == null)
            {
                await DisplayAlert(AppResource.MsgNoPresciption, AppResource.MsgUSorchucnang, "Ok");
                return;
            }
            if (lvMedicines != null && lvMedicines.BindingContext != null)
            {
                List<Medicine> medicines = (List<Medicine>)lvMedicines.BindingContext;
                if (medicines.Count == 0)
                {
                    await DisplayAlert(AppResource.MsgNoPresciption, AppResource.MsgUSorchucnang, "Ok");
                    return;
                }
            }

            // Permission, login check and the save itself all happen in PermissionStorageRead.
            await PermissionStorageRead();
        }

        /// <summary>
        /// If storage permission is still not granted after asking, this returns without any
        /// message and the popup stays open.
        /// </summary>
        public async Task PermissionStorageRead()
        {
            PermissionStatus statusRead = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
            if (statusRead != PermissionStatus.Granted)
            {
                // Permission is requested only when it is not already granted. The result is read
                // from the returned map under the Storage key.
                statusRead = (await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage))[Permission.Storage];
            }

            if (statusRead == PermissionStatus.Granted)
            {
                try
                {
                    // Saving requires the stored login flag. Without it, the register popup is
                    // shown and nothing is saved.
                    if (Preferences.Get("IS_UserLogIn", false))
                    {
                        // The save handler has already checked that this binding is a non-empty
                        // List<Medicine>.
                        List<Medicine> medicines = (List<Medicine>)lvMedicines.BindingContext;

                        // A signature is passed only when the pad's content has been replaced by
                        // an Image, as OnBindingContextChanged does for a stored signature. Otherwise the
                        // prescription is created without one.
                        if (signatureView != null && signatureView.Content is Image currentSignature)
                        {
                            CreateNewPrescriptionWithSignature(eTitle.Text, DateTime.Now, PatientSingleton.Instance.CurrentPatient,
                                HealthProfessionalSingleton.Instance.CurrentHealthProfessional, medicines, (currentSignature.Source as StreamImageSource));
                        }
                        else
                        {
                            CreateNewPrescription(eTitle.Text, DateTime.Now, PatientSingleton.Instance.CurrentPatient,
                                HealthProfessionalSingleton.Instance.CurrentHealthProfessional, medicines);
                        }

                        // Then this popup closes with the animation.
                        var anims = new ScaleAnimation()
                        {
                            PositionIn = MoveAnimationOptions.Center,
                            PositionOut = MoveAnimationOptions.Center,
                            ScaleIn = 1.2,
                            ScaleOut = 0.8,
                            EasingIn = Easing.CubicIn,
                            EasingOut = Easing.CubicOut
                        };
                        anims.DurationIn = anims.DurationOut = 400;
                        // Closing runs OnDisappearing, which fires CallbackEvent when the insert
                        // set prescriptionSaved.
                        await Navigation.PopPopupAsync(anims);
                    }
                    else
                    {
                        // The register popup opens over this one, which stays open with its edits.
                        await PopupNavigation.Instance.PushAsync(new UserRegisterPopupPage());
                    }
                }
                catch (Exception ex)
                {
                    // This catches failures from the insert, including a null patient, health
                    // professional or clinic, and from reading the signature or closing, and shows
                    // the message. A failure after the insert can leave prescriptionSaved already
                    // true.
                    await DisplayAlert(AppResource.MsgError, ex.Message, "Ok");
                }
            }
        }
        /// <summary>
        /// Deletes the prescription shown, with its medicines, and closes.
        /// </summary>
        private async void BtnDeletePrescription_Clicked(object sender, EventArgs e)
        {
            var currentPrescription = BindingContext as Prescription;
            if (currentPrescription != null)
            {
                // Only the stored medicines of the bound prescription are deleted; drugs added in
                // this popup exist only in mediItems1. Medicines go before their prescription.
                foreach (var medicine in currentPrescription.Medicines ?? new List<Medicine>())
                {
                    Presenter.DeleteMedicine(medicine);
                }
                // For example, a count of 1 sets the flag and the opener reloads, while 0 leaves
                // the flag false. The popup closes either way, even when nothing was bound.
                prescriptionSaved = Presenter.DeletePrescription(currentPrescription) > 0;
            }
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        private async void BtnCancelPrescription_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        /// <summary>
        /// Wired to ItemTapped in InitializeComponent, so a single tap opens the editor.
        /// </summary>
        private async void lvMedicines_ItemHolding(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var medicine = e.ItemData as Medicine;
            var page = new EditMedicinePopupPage
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            page.BindingContext = medicine;
            // The edited drug takes the place of the one tapped in the bound list.
            page.CallbackMethod += (m) =>
            {
                // When the tapped drug is no longer in mediItems1, index is -1 and nothing is
                // replaced, but the view is still refreshed with a copy.
                var index = mediItems1.IndexOf(medicine);
                if (index >= 0)
                    mediItems1[index] = m;
                lvMedicines.ItemsSource = mediItems1.ToList();
            };
            await PopupNavigation.Instance.PushAsync(page);
        }

        /// <summary>
        /// Saves the renewed prescription: a new prescription of the patient at the current
        /// clinic, by this doctor, holding the listed medicines (saved again under its id).
        /// </summary>
        private void CreateNewPrescription(string title, DateTime assignmentDate, Patient patient, HealthProfessional healthProfessional, List<Medicine> medicines, byte[] signatureBytes = null)
        {
            // No id is set, so this is a new prescription beside the old one, which is left in
            // place.
            var prescription = new Prescription
            {
                Title = title,
                AssignmentDate = assignmentDate,
                PatientId = patient.PatientId,
                HealthProfessionalId = healthProfessional.HealthProfessionalId,
                ClinicId = ClinicSingleton.Instance.CurrentClinic.ClinicId,
                Signature = (BindingContext as Prescription)?.Signature,
                SignatureBytes = signatureBytes
            };
            // An id of 0 or less saves no medicines and leaves prescriptionSaved false, yet the
            // caller still closes the popup without a message.
            int prescriptionId = Presenter.InsertPrescription(prescription);
            if (prescriptionId > 0)
            {
                foreach (var medicine in medicines)
                {
                    // These are the same Medicine objects loaded from the bound prescription, so
                    // its in-memory medicines also take MedicineId 0 and the new PrescriptionId.
                    // The rows of the old prescription are not touched.
                    medicine.MedicineId = 0;
                    medicine.PrescriptionId = prescriptionId;
                }
                // All medicines are passed to the presenter in a single call.
                Presenter.InsertMedicinesViaUOW(medicines);
                prescriptionSaved = true;
            }
        }

        /// <summary>
        /// As CreateNewPrescription, with the signature shown on the pad stored as its PNG bytes.
        /// </summary>
        private void CreateNewPrescriptionWithSignature(string title, DateTime assignmentDate, Patient patient, HealthProfessional healthProfessional, List<Medicine> medicines, StreamImageSource signature)
        {
            var bytes = new MemoryStream();
            // Result blocks the calling thread, here the UI thread, until the image stream is
            // ready; the bytes are then copied whole into memory.
            signature.Stream(CancellationToken.None).Result.CopyTo(bytes);
            CreateNewPrescription(title, assignmentDate, patient, healthProfessional, medicines, bytes.ToArray());
        }

        /// <summary>
        /// Builds one row of the medicines list: the drug, its dose and its directions.
        /// </summary>
        private object LoadMedicineItemTemplate()
        {
            // Each row is bound to one Medicine. The "{0} " format puts a space after the dose, so
            // a Dose of 5 with DoseUnit "mg" reads "5 mg".
            var name = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold };
            name.SetBinding(Label.TextProperty, "Name");
            var dose = new Label { FontSize = 14 };
            dose.SetBinding(Label.TextProperty, new Binding("Dose", stringFormat: "{0} "));
            var doseUnit = new Label { FontSize = 14 };
            doseUnit.SetBinding(Label.TextProperty, "DoseUnit");
            var instruction = new Label { FontSize = 12, LineBreakMode = LineBreakMode.WordWrap };
            instruction.SetBinding(Label.TextProperty, "Instruction");
            return new StackLayout
            {
                Padding = new Thickness(5),
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { name, dose, doseUnit } },
                    instruction
                }
            };
        }
        #endregion

        #region Dropbox method
        /// <summary>
        /// Returns null on any failure, whether opening the local file or uploading it, so callers
        /// cannot tell which step failed.
        /// </summary>
        async static Task<Metadata> Upload(DropboxClient dbx, string folder, string file, string filePath)
        {
            try
            {
                // FileMode.Open throws when filePath does not exist, which ends in the null return
                // below.
                using (var mem = File.Open(filePath, FileMode.Open))
                {
                    // The Dropbox path is folder, a slash, then file: folder "/Rx" and file
                    // "a.pdf" give "/Rx/a.pdf". Add mode does not overwrite an existing file, so a
                    // name clash fails and ends in the null return.
                    var updated = await dbx.Files.UploadAsync(
                        folder + "/" + file,
                        WriteMode.Add.Instance,
                        body: mem);
                    Console.WriteLine("Updated file" + updated.Id);
                    return updated;
                }
            }
            catch { }
            return null;
        }
        #endregion

        #region Layout
        /// <summary>
        /// Builds the whole view tree in code and wires the button and list handlers. The main grid
        /// has a header in row 0, patient details in row 1, the scrolling title, signature and
        /// medicines in row 2 and the actions in row 3. The action columns put save first, cancel
        /// in the middle and delete last, which is not the order they are added. Tapping the
        /// background does not close the popup.
        /// </summary>
        private void InitializeComponent()
        {
            var labelStyle = new Style(typeof(Label));
            labelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#787878") });
            labelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "Roboto" });
            labelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 15d });
            Resources = new ResourceDictionary
            {
                { "BoolToYes_NoConverter", new BoolToYes_NoConverter() },
                { "ByteArrayToImageSourceConverter", new ByteArrayToImageSourceConverter() },
                { "IntToMedicineTypeNameConverter", new IntToMedicineTypeNameConverter() }
            };
            Resources.Add(labelStyle);
            CloseWhenBackgroundIsClicked = false;

            // Header
            var headerGrid = new Grid { BackgroundColor = Color.SkyBlue };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            headerGrid.Children.Add(new Label
            {
                Text = AppResource.TitleUpdateDrugPres,
                TextColor = Color.Black,
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            });
            btnX = new Button
            {
                ImageSource = "Images/close24x24.png",
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.White,
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20
            };
            Grid.SetColumn(btnX, 1);
            btnX.Clicked += BtnX_Clicked;
            headerGrid.Children.Add(btnX);

            // Patient
            lblHpName = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White
            };
            lblClinicName = new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White
            };
            lblPatientNameff = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White
            };
            lblPatientName = new Span
            {
                Text = "",
                FontAttributes = FontAttributes.Bold
            };
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    lblPatientNameff.FontSize = IdiomFontSize(16, 14);
                    lblPatientName.FontSize = IdiomFontSize(12, 14);
                    break;
                case Device.iOS:
                    lblPatientNameff.FontSize = IdiomFontSize(16, 18);
                    lblPatientName.FontSize = IdiomFontSize(12, 14);
                    break;
                case Device.UWP:
                    lblPatientNameff.FontSize = 16;
                    lblPatientName.FontSize = 12;
                    break;
            }
            var patientNameText = new FormattedString();
            patientNameText.Spans.Add(new Span
            {
                Text = "Patient ",
                FontAttributes = FontAttributes.Italic,
                TextColor = Color.White
            });
            patientNameText.Spans.Add(lblPatientName);
            lblPatientNameff.FormattedText = patientNameText;
            var patientNameStack = new StackLayout();
            patientNameStack.Children.Add(lblPatientNameff);

            lblPatientDOB = new Label { FontSize = 12, TextColor = Color.White };
            lblPatientGender = new Label { FontSize = 12, TextColor = Color.White };
            var dobGenderStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            dobGenderStack.Children.Add(lblPatientDOB);
            dobGenderStack.Children.Add(lblPatientGender);

            lblPatientCardnbr = new Label { FontSize = 12, TextColor = Color.White };

            var patientInfoStack = new StackLayout
            {
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            patientInfoStack.Children.Add(lblHpName);
            patientInfoStack.Children.Add(lblClinicName);
            patientInfoStack.Children.Add(patientNameStack);
            patientInfoStack.Children.Add(dobGenderStack);
            patientInfoStack.Children.Add(lblPatientCardnbr);

            var patientInfoGrid = new Grid { HorizontalOptions = LayoutOptions.Center };
            Grid.SetColumn(patientInfoGrid, 1);
            patientInfoGrid.Children.Add(patientInfoStack);

            borderPatient = new SfBorder
            {
                BackgroundColor = Color.SkyBlue,
                BorderColor = Color.Yellow,
                BorderWidth = 1,
                CornerRadius = new Thickness(40, 0, 40, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 305,
                Content = patientInfoGrid
            };
            Grid.SetRow(borderPatient, 0);

            var patientBorderGrid = new Grid { Padding = new Thickness(0) };
            patientBorderGrid.Children.Add(borderPatient);

            var patientGrid = new Grid { Padding = new Thickness(0) };
            patientGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Grid.SetRow(patientGrid, 1);
            patientGrid.Children.Add(patientBorderGrid);

            // Title
            eTitle = new Entry { BackgroundColor = Color.Transparent };
            var titleInputLayout = new SfTextInputLayout
            {
                Hint = AppResource.HintPrescriptionTitle,
                InputViewPadding = new Thickness(5),
                ContainerType = ContainerType.Filled,
                OutlineCornerRadius = 8,
                HelperText = "Enter a title for your prescription",
                ShowHelperText = false,
                InputView = eTitle
            };
            var titleGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(5, 5, 5, 10)
            };
            Grid.SetRow(titleGrid, 0);
            titleGrid.Children.Add(titleInputLayout);

            // Signature
            signatureView = new SignaturePadView
            {
                HeightRequest = 80,
                CaptionText = AppResource.MsgSign,
                CaptionTextColor = Color.DarkGoldenrod,
                ClearTextColor = Color.DarkGoldenrod,
                PromptTextColor = Color.DarkGoldenrod,
                SignatureLineColor = Color.DarkGoldenrod,
                BackgroundColor = Color.LightGoldenrodYellow
            };
            var signatureBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.SkyBlue,
                BorderWidth = 1,
                Margin = new Thickness(0, 0, 0, 25),
                CornerRadius = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Content = new ContentView
                {
                    Padding = new Thickness(1),
                    BackgroundColor = Color.DarkGoldenrod,
                    Content = signatureView
                }
            };
            Grid.SetRow(signatureBorder, 1);

            // Medicines
            var hintStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center
            };
            CompressedLayout.SetIsHeadless(hintStack, true);
            hintStack.Children.Add(new Label
            {
                Text = AppResource.LblTapHereToAddNewDrug,
                FontSize = 11,
                HorizontalOptions = LayoutOptions.Start
            });
            hintStack.Children.Add(new Label
            {
                Text = AppResource.LblHoldToEditOrDelete,
                FontSize = 11,
                HorizontalOptions = LayoutOptions.Start
            });

            btnAddMedicine = new Button
            {
                ImageSource = "Images/addmedicines24x24.png",
                WidthRequest = 44,
                HeightRequest = 44,
                CornerRadius = 22,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill
            };
            btnAddMedicine.Clicked += BtnAddMedicine_Clicked;
            var addMedicineGrid = new Grid();
            addMedicineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
            addMedicineGrid.Children.Add(btnAddMedicine);
            var addMedicineStack = new StackLayout { Orientation = StackOrientation.Vertical };
            CompressedLayout.SetIsHeadless(addMedicineStack, true);
            addMedicineStack.Children.Add(addMedicineGrid);

            var msgStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            CompressedLayout.SetIsHeadless(msgStack, true);
            msgStack.Children.Add(hintStack);
            msgStack.Children.Add(addMedicineStack);

            gridMsg = new Grid { Margin = new Thickness(5, 0, 5, 0) };
            gridMsg.Children.Add(msgStack);

            var msgBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.SkyBlue,
                BorderWidth = 1,
                Margin = new Thickness(0, 0, 0, 0),
                CornerRadius = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Content = gridMsg
            };
            Grid.SetRow(msgBorder, 0);

            lblAddedDrugs = new Label
            {
                Text = AppResource.LblAddedDrugs,
                Margin = new Thickness(5, 5, 5, 0),
                FontSize = 12,
                TextColor = Color.SkyBlue,
                HorizontalOptions = LayoutOptions.Start
            };
            var addedDrugsGrid = new Grid();
            Grid.SetRow(addedDrugsGrid, 1);
            addedDrugsGrid.Children.Add(lblAddedDrugs);

            lvMedicines = new SfListView
            {
                BackgroundColor = Color.White,
                AutoFitMode = Syncfusion.ListView.XForms.AutoFitMode.Height,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single,
                SelectionBackgroundColor = Color.SkyBlue,
                ItemTemplate = new DataTemplate(LoadMedicineItemTemplate)
            };
            lvMedicines.ItemTapped += lvMedicines_ItemHolding;
            lvMedicines.SetBinding(VisualElement.HeightRequestProperty, "CustomHeight");

            gridLVMedicines = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 0, 5, 0),
                RowSpacing = 0
            };
            gridLVMedicines.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            Grid.SetRow(gridLVMedicines, 2);
            gridLVMedicines.Children.Add(lvMedicines);

            var medicinesGrid = new Grid { Margin = new Thickness(5, 0, 5, 0) };
            medicinesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            medicinesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            medicinesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            Grid.SetRow(medicinesGrid, 3);
            medicinesGrid.Children.Add(msgBorder);
            medicinesGrid.Children.Add(addedDrugsGrid);
            medicinesGrid.Children.Add(gridLVMedicines);

            var contentGrid = new Grid
            {
                BackgroundColor = Color.White,
                RowSpacing = 0
            };
            for (int i = 0; i < 8; i++)
            {
                contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            contentGrid.Children.Add(titleGrid);
            contentGrid.Children.Add(signatureBorder);
            contentGrid.Children.Add(medicinesGrid);

            var scrollView = new ScrollView { Content = contentGrid };
            Grid.SetRow(scrollView, 2);

            // Actions
            btnSavePrescription = new Button
            {
                ImageSource = "Images/save24x24.png",
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill
            };
            btnSavePrescription.Clicked += BtnSavePrescription_Clicked;
            var saveStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center
            };
            CompressedLayout.SetIsHeadless(saveStack, true);
            Grid.SetColumn(saveStack, 0);
            saveStack.Children.Add(btnSavePrescription);

            btnDeletePrescription = new Button
            {
                ImageSource = "Images/delete24x24.png",
                BackgroundColor = Color.White,
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill
            };
            btnDeletePrescription.Clicked += BtnDeletePrescription_Clicked;
            var deleteStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center
            };
            CompressedLayout.SetIsHeadless(deleteStack, true);
            Grid.SetColumn(deleteStack, 2);
            deleteStack.Children.Add(btnDeletePrescription);

            btnCancelPrescription = new Button
            {
                ImageSource = "Images/close24x24.png",
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Fill
            };
            btnCancelPrescription.Clicked += BtnCancelPrescription_Clicked;
            var cancelStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center
            };
            CompressedLayout.SetIsHeadless(cancelStack, true);
            Grid.SetColumn(cancelStack, 1);
            cancelStack.Children.Add(btnCancelPrescription);

            var actionsGrid = new Grid
            {
                BackgroundColor = Color.SkyBlue,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0)
            };
            actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
            actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
            actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
            actionsGrid.Children.Add(saveStack);
            actionsGrid.Children.Add(deleteStack);
            actionsGrid.Children.Add(cancelStack);

            var actionsBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.SkyBlue,
                BorderWidth = 1,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Content = actionsGrid
            };
            Grid.SetRow(actionsBorder, 3);

            // Page
            var mainGrid = new Grid
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.White,
                Padding = new Thickness(0, 0, 0, 0)
            };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.Children.Add(headerGrid);
            mainGrid.Children.Add(patientGrid);
            mainGrid.Children.Add(scrollView);
            mainGrid.Children.Add(actionsBorder);

            Content = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderColor = Color.White,
                BorderWidth = 5,
                Margin = new Thickness(0),
                CornerRadius = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = mainGrid
            };
        }

        /// <summary>
        /// Used only on Android and iOS; UWP gets fixed sizes. On an Android tablet, for example,
        /// the "Patient" line gets 14 and on a phone 16.
        /// </summary>
        private static double IdiomFontSize(double phone, double tablet)
        {
            // Only the Tablet idiom gets the tablet size. Phone, desktop and every other idiom get
            // the phone size.
            return Device.Idiom == TargetIdiom.Tablet ? tablet : phone;
        }
        #endregion
    }
}
