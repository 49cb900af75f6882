using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DrPrescription.Domain.Models;
using DrPrescription.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddMedicenePopupPage : PopupPage, IHealthManagerView
    {
        /// <summary>
        /// Protected/Hidden MVP Presenter
        /// </summary>
        protected HealthManagerPresenter m_presenter;
        /// <summary>
        /// Class local New Medicine class for saving to call backs
        /// </summary>
        private Medicine myNewMedicine;
        /// <summary>
        /// Private bool value that becomes true if a new medicine is added
        /// by user
        /// </summary>
        private bool newMedAdded = false;
        /// <summary>
        /// Selected medicine type to be passed to new medicine
        /// </summary>
        private MedicineType selectedMedicineType;
        /// <summary>
        /// Sig object
        /// </summary>
        private SigItem Sigitem;
        // call back delegate includes new medicine class containing newly added medicines
        public delegate void CallbackDelegate(Medicine newMedItem);
        /// <summary>
        /// Callback mathod for updating main page's medicine list
        /// </summary>
        public CallbackDelegate CallbackMethod { get; set; }
        /// <summary>
        /// On disappearance of the page call back method is called and if a 
        /// new medicine is added - newly added medicine is passed to main page
        /// while calling back mathod
        /// </summary>
        protected override void OnDisappearing()
        {
            // The caller is notified only after a successful save has set newMedAdded. Cancel and
            // the X button close the popup without setting it, so nothing is passed back in those
            // cases.
            if (CallbackMethod != null && newMedAdded)
            {
                CallbackMethod(myNewMedicine);
            }
        }
        /// <summary>
        /// Gets the MVP Presenter for the view
        /// </summary>
        /// <value>The MVP Presenter</value>
        public HealthManagerPresenter Presenter { get { return new HealthManagerPresenter(this); } }

        /// <summary>
        /// Part of IHealthManagerView. This page needs no setup here.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Standard event triggered once the view is completely visible
        /// </summary>
        public virtual event EventHandler ViewPrepared;

        /// <summary>
        /// Part of IHealthManagerView, and intentionally left empty for this page.
        /// </summary>
        public void Startup()
        {
        }

        public AddMedicenePopupPage()
        {
            // InitializeComponent must run first so that the named controls exist before their
            // sources are set.
            InitializeComponent();

            // Sets medicine type picker with refered list of medicine types provided by Presenter interface
            medicineTypePicker.ItemsSource = Presenter.GetMedicineTypes().OrderBy(n => n.Type).ToList();
            // Loads all medicine drugname list into the COMBOBOX locally saved in the app
            cboxMedicine.DataSource = Presenter.GetMedicineDatas();
        }
        /// <summary>
        /// User initiated save medicine with all the assigned and necessary values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnSaveMedicine_Clicked(object sender, EventArgs e)
        {
            // Disabling the button stops a second tap from starting another save while this one is
            // awaiting.
            btnSaveMedicine.IsEnabled = false;
            // Checks run in field order, so the first empty field is the one reported. The button
            // is re-enabled before each early return so the user can correct the field and retry.
            if (string.IsNullOrEmpty(cboxMedicine.Text) || string.IsNullOrWhiteSpace(cboxMedicine.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDrugMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }
            // Numeric boxes start at Value 0, so a zero value passes this check. Only a value that
            // prints as empty text is rejected.
            if (string.IsNullOrEmpty(eDose.Value.ToString()) || string.IsNullOrWhiteSpace(eDose.Value.ToString()))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDoseMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }

            if (string.IsNullOrEmpty(eDoseUnit.Text) || string.IsNullOrWhiteSpace(eDoseUnit.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDoseUnitMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }

            if (string.IsNullOrEmpty(eSig.Text) || string.IsNullOrWhiteSpace(eSig.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSigMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }

            if (string.IsNullOrEmpty(eDispense.Value.ToString()) || string.IsNullOrWhiteSpace(eDispense.Value.ToString()))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDispenseMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }

            if (medicineTypePicker.SelectedIndex < 0)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDrugformMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }

            if (string.IsNullOrEmpty(enumberofrenewaltimes.Value.ToString()) || string.IsNullOrWhiteSpace(enumberofrenewaltimes.Value.ToString()))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgRefillsMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }

            // selectedMedicineType is non-null here only because the SelectedIndex check above
            // passed and the picker handler sets it on every selection change.
            Medicine med = new Medicine
            {
                // Dose
                Dose = double.Parse(eDose.Value.ToString()),
                // Dose Unit
                DoseUnit = eDoseUnit.Text,
                // Instrution
                Instruction = eInstruction.Text,
                // Medicine type selected from Medicine types List provided by Medicine repository
                MedicineTypeId = selectedMedicineType.MedicineTypeId
            };

            //Checks if drug name Item is selected from COMBOBOX list - which means, the drug name exists in the list already
            if (cboxMedicine.SelectedItem == null)
            {
                // If the drug name is written by user and does not exist in the basic COMBOBOX list, then the drug name is saved locally into the medicineDatabase
                med.Name = cboxMedicine.Text;
                // saves into local db and returns the newly added medicine id
                int newId = Presenter.InsertMedicineData(new MedicineData() { Name = cboxMedicine.Text });

                //If new medicine added to medicine database it returns its id, if -1 then there is a problem
                if (newId > 0)
                {
                    // If the insert returns 0 or -1, MedicineDataId keeps its default and the
                    // medicine still carries the typed name.
                    med.MedicineDataId = newId;
                }
            }
            else
            {
                // If the drug name is already in the basic drug name list of COMBOBOX:
                med.Name = ((MedicineData)cboxMedicine.SelectedItem).Name.ToUpper();
                // A drug picked from the list has its name upper-cased and keeps its stored id. A
                // typed name is kept exactly as entered.
                med.MedicineDataId = ((MedicineData)cboxMedicine.SelectedItem).MedicineDataId;
            }

            // The refill count is parsed as a double and then truncated to an int. For example,
            // 2.0 becomes 2.
            int times_of_renewal = 0;
            // Sets the number of renewals
            times_of_renewal = (int)double.Parse(enumberofrenewaltimes.Value.ToString());
            med.NbrOfRenewTime = times_of_renewal;

            // Dispense
            med.Dispense = int.Parse(eDispense.Value.ToString());

            // Generic is allowed only when the box is explicitly checked. Unchecked and
            // indeterminate states both leave it false.
            med.IsGenericAllowed = false;
            if (eAllowGeneric.IsChecked == true)
            {
                med.IsGenericAllowed = true;
            }

            // Start date
            med.StartDate = pickerStartDate.Date;

            // In case of a new sig item, it stores all the parameters in the sig item object
            if (Sigitem == null)
            {
                // Zero ids mean no structured sig was built with the sig popup, and only the typed
                // sig text is used.
                med.HowMuchToTakeId = 0;
                med.HowOftenToTakeId = 0;
                med.HowToUseId = 0;
                med.WhenToTakeId = 0;
            }
            else
            {
                med.HowMuchToTakeId = Sigitem.HowMuchMedicationtoTakeId;
                med.HowOftenToTakeId = Sigitem.HowOftentoTakeYourMedicationId;
                med.HowToUseId = Sigitem.HowtoUseYourMedicationId;
                med.WhenToTakeId = Sigitem.WhentoTakeYourMedicationId;
            }

            // The sig text is required by the check above, so Instruction is never left empty
            // here; a typed instruction follows it on its own line.
            med.Instruction = string.IsNullOrWhiteSpace(eInstruction.Text) ? eSig.Text : eSig.Text + Environment.NewLine + eInstruction.Text;

            // Assigns the locally saved new medicine instance to the page's medicine instance to be passed to the main page
            myNewMedicine = med;
            // Assigns true value to the indicator that main page should be updated
            newMedAdded = true;

            // then close the popup page
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync();
            // This runs after the pop completes and restores the button if the page is shown
            // again.
            btnSaveMedicine.IsEnabled = true;
        }

        /// <summary>
        /// Command to cancel AddMedicine popup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnCancelMedicine_Clicked(object sender, EventArgs e)
        {
            // Popping only when the stack is non-empty avoids calling PopAsync when no popup is
            // open.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync();
        }

        private void MedicineTypePicker_SelectionChanged(object sender, EventArgs e)
        {
            Picker picker = sender as Picker;
            // The sender is this page's Picker, and its items are MedicineType objects set in the
            // constructor.
            selectedMedicineType = (MedicineType)picker.SelectedItem;
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            // The close button behaves the same as Cancel and does not set newMedAdded.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync();
        }

        /// <summary>
        /// Brings popup page for writing sig
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnSig_Clicked(object sender, EventArgs e)
        {
            // The button is disabled while the sig popup is being pushed, to prevent a double
            // open. It is re-enabled once the push finishes, not when the sig popup closes.
            btnSig.IsEnabled = false;
            SigPopupPage page = new SigPopupPage
            {
                Animation = new Rg.Plugins.Popup.Animations.ScaleAnimation
                {
                    PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Right,
                    PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Left
                }
            };

            // The sig popup reports its finished SigItem through this callback, which fills both
            // Sigitem and the sig text.
            page.CallbackMethod += (s) =>
            {
                CallbackRefreshMedicineSigCalled(s);
            };

            // Passing the current Sigitem lets the sig popup bind to the earlier choices. It is
            // null on first use.
            page.BindingContext = Sigitem;
            await PopupNavigation.Instance.PushAsync(page);
            btnSig.IsEnabled = true;
        }
        /// <summary>
        /// When user is done with making medicine sig this method gets called for passing the sig item to edit's local
        /// sig item and asigns the edit's Sig entry with its unabbriviated form
        /// </summary>
        /// <param name="s">sig item</param>
        private void CallbackRefreshMedicineSigCalled(SigItem s)
        {
            // The SigItem is stored before the text is built, so its four ids are used on save
            // even if the user later edits the sig text by hand.
            Sigitem = s;
            var sb = new System.Text.StringBuilder();
            var mu = s.HowMuchMedicationtoTakeAbrv;
            // Each abbreviation keeps only the text before its first "-", trimmed. For example, "2
            // tab - two tablets" becomes "2 tab". Every abbreviation must contain a "-", because
            // IndexOf returns -1 otherwise and Substring then throws.
            sb.Append(mu.Substring(0, mu.IndexOf("-")).Trim());
            sb.Append(" ");
            sb.Append(s.HowtoUseYourMedicationAbrv.Substring(0, s.HowtoUseYourMedicationAbrv.IndexOf("-")).Trim());
            sb.Append(" ");
            sb.Append(s.HowOftentoTakeYourMedicationAbrv.Substring(0, s.HowOftentoTakeYourMedicationAbrv.IndexOf("-")).Trim());
            sb.Append(" ");
            sb.Append(s.WhentoTakeYourMedicationAbrv.Substring(0, s.WhentoTakeYourMedicationAbrv.IndexOf("-")).Trim());
            eSig.Text = sb.ToString();
        }
        /// <summary>
        /// When a drug name is selected from drug name list - reads the selected value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboxMedicine_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            var myValue = e.Value;
        }
        /// <summary>
        /// a method to show an alert popup
        /// </summary>
        /// <param name="title">title of the alert</param>
        /// <param name="msg">message of the alert</param>
        private async System.Threading.Tasks.Task DisplayAlert(string title, string msg)
        {
            // The alert is shown as another popup on the same stack, above this page.
            Rg.Plugins.Popup.Pages.PopupPage page = new MsgAlertPopup
            {
                Animation = new Rg.Plugins.Popup.Animations.ScaleAnimation
                {
                    PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Right,
                    PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Left
                }
            };

            ((MsgAlertPopup)page).title = title;
            ((MsgAlertPopup)page).msg1 = msg;
            // The await finishes once the alert has been pushed, not when the user dismisses it.
            await PopupNavigation.Instance.PushAsync(page);
        }
    }
}
