/*
 * Adds one medicine to an existing prescription, which is taken from the page's BindingContext,
 * through a popup form. The constructor fills the drug-form picker and the drug combo box from a
 * presenter. The picker's selection handler and the directions popup's callback store their
 * choices in fields that the save handler reads later. Saving checks the inputs in a fixed order,
 * builds a Medicine, first inserts a new drug name when the name was typed rather than picked, and
 * closes the popup on success. When the page disappears, MedAddedCallbackEvent is raised, but only
 * if a medicine was inserted.
 */
using System;
using System.Linq;
using System.Text;
using DrPrescription.Domain.Models;
using DrPrescription.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Animations;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddMedForExistingPrscPopup : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView
    {
        protected HealthManagerPresenter m_presenter;
        public virtual event EventHandler ViewPrepared;
        private MedicineType selectedMedicineType;
        private SigItem Sigitem;
        /// <summary>
        /// Set only after InsertMedicine returns a positive value; it gates the callback raised
        /// when the popup disappears.
        /// </summary>
        private bool medicineAddedEvent;

        public event EventHandler<object> MedAddedCallbackEvent;

        /// <summary>
        /// Cancel and the X button close the page without setting medicineAddedEvent, so
        /// subscribers hear only about saved medicines.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (MedAddedCallbackEvent != null)
            {
                if (medicineAddedEvent)
                {
                    MedAddedCallbackEvent(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Each access builds a new HealthManagerPresenter for this view, so the constructor's two
        /// calls and each save call work with separate instances rather than one shared presenter.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        public AddMedForExistingPrscPopup()
        {
            InitializeComponent();

            medicineTypePicker.ItemsSource = Presenter.GetMedicineTypes().ToList();
            cboxMedicine.DataSource = Presenter.GetMedicineDatas();
        }

        private async void BtnSaveMedicine_Clicked(object sender, EventArgs e)
        {
            // The button stays disabled across the awaits below, so a second tap cannot start
            // another insert; every early return turns it back on.
            btnSaveMedicine.IsEnabled = false;

            // Checks run in this order and stop at the first failure, so one tap shows at most one
            // warning.
            if (string.IsNullOrEmpty(cboxMedicine.Text) || string.IsNullOrWhiteSpace(cboxMedicine.Text))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDrugMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }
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
            // A non-negative index means a drug form was picked, which
            // MedicineTypePicker_SelectionChanged stores in selectedMedicineType for the type id
            // read below.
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

            Medicine aMed = new Medicine();
            // The dose keeps its fraction, unlike the dispense and refill counts below.
            double tmpDose = double.Parse(eDose.Value.ToString());
            aMed.Dose = tmpDose;
            aMed.DoseUnit = eDoseUnit.Text;
            // The sig is stored, followed by the instruction when one was typed.
            aMed.Instruction = string.IsNullOrWhiteSpace(eInstruction.Text) ? eSig.Text : eSig.Text + Environment.NewLine + eInstruction.Text;
            aMed.MedicineTypeId = selectedMedicineType.MedicineTypeId;


            // No selected item means the name was typed. It is then saved as a new MedicineData
            // row, and its id is kept only when that insert returns a positive value; otherwise
            // MedicineDataId is left unset.
            if (cboxMedicine.SelectedItem == null)
            {
                aMed.Name = cboxMedicine.Text;
                var medicineDataId = Presenter.InsertMedicineData(new MedicineData { Name = cboxMedicine.Text });
                if (medicineDataId > 0)
                {
                    aMed.MedicineDataId = medicineDataId;
                }
            }
            else
            {
                // A picked drug keeps its name in upper case and its stored id, while a typed one
                // is saved as entered. The list offers MedicineData items.
                aMed.Name = ((MedicineData)cboxMedicine.SelectedItem).Name.ToUpper();
                aMed.MedicineDataId = ((MedicineData)cboxMedicine.SelectedItem).MedicineDataId;
            }


            int tmpCount = 0;
            // The cast truncates toward zero: a refill value of 2.7 becomes 2.
            tmpCount = (int)double.Parse(enumberofrenewaltimes.Value.ToString());
            aMed.NbrOfRenewTime = tmpCount;
            // The dispense box takes decimals; as for refills, the cast drops the fraction.
            aMed.Dispense = (int)double.Parse(eDispense.Value.ToString());
            aMed.IsGenericAllowed = false;
            if (eAllowGeneric.IsChecked)
            {
                aMed.IsGenericAllowed = true;
            }
            aMed.StartDate = pickerStartDate.Date;
            // The caller must set BindingContext to a Prescription before a save, because the new
            // medicine is attached to that prescription's id.
            aMed.PrescriptionId = ((Prescription)BindingContext).PrescriptionId;
            // Sigitem is set only by the directions popup callback; text typed directly into eSig
            // leaves it unset, and the four ids are then 0.
            aMed.HowMuchToTakeId = Sigitem?.HowMuchMedicationtoTakeId ?? 0;
            aMed.HowOftenToTakeId = Sigitem?.HowOftentoTakeYourMedicationId ?? 0;
            aMed.HowToUseId = Sigitem?.HowtoUseYourMedicationId ?? 0;
            aMed.WhenToTakeId = Sigitem?.WhentoTakeYourMedicationId ?? 0;

            // When the insert does not return a positive value, the popup stays open with the
            // button re-enabled and no message is shown.
            if (Presenter.InsertMedicine(aMed) > 0)
            {
                medicineAddedEvent = true;
                // The stack check avoids popping when no popup is shown; PopAsync removes the top
                // popup, which is this page when it was the last one pushed.
                if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                }
            }

            btnSaveMedicine.IsEnabled = true;
        }

        private async void BtnCancelMedicine_Clicked(object sender, EventArgs e)
        {
            // Closing here leaves medicineAddedEvent false, so OnDisappearing raises no callback.
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }
        }

        private void MedicineTypePicker_SelectionChanged(object sender, EventArgs e)
        {
            var picker = sender as Picker;
            // Stores the chosen MedicineType for the save handler; the cast relies on the picker
            // items being the MedicineType list set in the constructor.
            selectedMedicineType = (MedicineType)picker.SelectedItem;
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }
        }

        private async void btnSig_Clicked(object sender, EventArgs e)
        {
            // Disabling the button while the directions popup is pushed keeps a double tap from
            // opening two of them; it is turned back on once the push completes.
            btnSig.IsEnabled = false;
            SigPopupPage aPopup = new SigPopupPage();
            var animation = new ScaleAnimation
            {
                PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Right,
                PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Left
            };
            aPopup.Animation = animation;
            // The chosen SigItem comes back through this callback rather than through the awaited
            // push.
            aPopup.CallbackMethod += (SigItem o) =>
            {
                CallbackRefreshMedicineSigCalled(o);
            };
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(aPopup, true);
            btnSig.IsEnabled = true;
        }

        private void CallbackRefreshMedicineSigCalled(SigItem s)
        {
            // Keeping the SigItem lets the save copy its four ids, while the text below only shows
            // abbreviations.
            Sigitem = s;
            // Builds four lines in the order how much, how to use, how often and when. For
            // example, abbreviations 1 TAB, PO, BID and PC give those four values on separate
            // lines. Any sig text typed earlier is replaced.
            StringBuilder sigAbrv = new StringBuilder();
            sigAbrv.Append(s.HowMuchMedicationtoTakeAbrv);
            sigAbrv.Append(Environment.NewLine);
            sigAbrv.Append(s.HowtoUseYourMedicationAbrv);
            sigAbrv.Append(Environment.NewLine);
            sigAbrv.Append(s.HowOftentoTakeYourMedicationAbrv);
            sigAbrv.Append(Environment.NewLine);
            sigAbrv.Append(s.WhentoTakeYourMedicationAbrv);
            this.eSig.Text = sigAbrv.ToString();
        }

        private void cboxMedicine_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Shows a warning as a custom popup with a title and a message, using the same scale
        /// animation as the directions popup. The save handler awaits it before turning its button
        /// back on.
        /// </summary>
        private async System.Threading.Tasks.Task DisplayAlert(string title, string msg)
        {
            var aPopup = new MsgAlertPopup();
            var animation = new ScaleAnimation
            {
                PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Right,
                PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Left
            };
            aPopup.Animation = animation;
            aPopup.title = title;
            aPopup.msg1 = msg;

            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(aPopup, true);
        }
    }
}
