/*
 * Lets the user edit one prescribed medicine in a popup. OnAppearing copies the Medicine given as
 * BindingContext into the form, and the sig button opens a nested SigPopupPage whose callback
 * rebuilds the sig text. The save button validates the fields and builds a fresh Medicine that
 * keeps the original MedicineId. It stores that Medicine and sets two flags before popping the
 * page, so OnDisappearing can report it through CallbackMethod and raise CallbackEvent. Cancel and
 * close pop the page without setting the flags, so neither callback runs.
 */
using DrPrescription.Domain.Models;
using DrPrescription.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.XForms.ComboBox;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditMedicinePopupPage : PopupPage, IHealthManagerView
    {

        /// <summary>
        /// Signature of the callback that receives the Medicine built by a successful save.
        /// </summary>
        public delegate void CallbackDelegate(Medicine oldMedItem);
       
        public CallbackDelegate CallbackMethod { get; set; }
        /// <summary>
        /// Runs on every close of the popup, but each callback fires only when
        /// BtnSaveMedicine_Clicked set its flag before popping. Cancel or close therefore report
        /// nothing. The edited medicine goes to CallbackMethod first, then CallbackEvent is raised
        /// with empty args.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (CallbackMethod != null && medUpdaed)
            {

                CallbackMethod.Invoke(myOldMedicine);
            }
            if (CallbackEvent != null && prescriptionSaved )
            {
                CallbackEvent.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set only by a completed save; gates CallbackMethod in OnDisappearing.
        /// </summary>
        bool medUpdaed = false;

        /// <summary>
        /// MedicineId of the medicine being edited, copied in OnAppearing and written onto the
        /// rebuilt Medicine on save.
        /// </summary>
        int TheMedId = 0;
        #region  const
        /// <summary>
        /// Set by the medicine type picker's selection handler and read on save for MedicineTypeId.
        /// </summary>
        MedicineType selectedMedicineType;
        bool prescriptionSaved = false;
        bool editprescriptionClosed = false;
        /// <summary>
        /// Holds the Medicine built on save, not the one first shown; passed to CallbackMethod.
        /// </summary>
        Medicine myOldMedicine;
        /// <summary>
        /// Sig codes shared with SigPopupPage: filled from the bound Medicine, handed to that popup
        /// as its BindingContext, replaced by its callback and read on save.
        /// </summary>
        SigItem Sigitem;
        #endregion
        #region Properties
        protected HealthManagerPresenter m_presenter;

        public HealthManagerPresenter Presenter
        {
            get
            {
                // Each read builds a new presenter bound to this view, so separate calls below
                // share no presenter instance.
                return new HealthManagerPresenter(this);


            }
        }
        #endregion
        #region Events
        public virtual event EventHandler ViewPrepared;

        public event System.EventHandler<object> CallbackEvent;
        #endregion

        #region IHealthManagerView
        public void Initialize()
        {
        }
        public void Startup()
        {
        }
        #endregion
        Medicine myNewMedicine;
        bool newMedAdded;
        public EditMedicinePopupPage()
        {
            InitializeComponent();
            // Types are sorted by Type; OnAppearing later selects one from this list by id.
            medicineTypePicker.ItemsSource = Presenter.GetMedicineTypes().OrderBy(n => n.Type).ToList();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Expects BindingContext to be a Medicine set before the page appears; any other type
            // makes this cast throw.
            Medicine m = (Medicine)this.BindingContext;
            TheMedId = m.MedicineId;
            eDose.Value = m.Dose;
            eDoseUnit.Text = m.DoseUnit;
            if (Sigitem == null)
            {
                Sigitem = new SigItem();
            }
            Sigitem.HowMuchMedicationtoTakeId = m.HowMuchToTakeId;
            Sigitem.HowOftentoTakeYourMedicationId = m.HowOftenToTakeId;
            Sigitem.HowtoUseYourMedicationId = m.HowToUseId;
            Sigitem.WhentoTakeYourMedicationId = m.WhenToTakeId;
            eSig.Text = m.Instruction;
            // First throws if no loaded type has the medicine's MedicineTypeId, so the bound id
            // must exist in GetMedicineTypes.
            var MedTypeToSelect = (medicineTypePicker.ItemsSource.OfType<MedicineType>().First(g => g.MedicineTypeId == m.MedicineTypeId));
            medicineTypePicker.SelectedItem = MedTypeToSelect;

            cboxMedicine.DataSource = Presenter.GetMedicineDatas();
            if (cboxMedicine.DataSource != null && cboxMedicine.DataSource.Count() > 0)
            {
                // If the stored MedicineDataId is not in the list, the selection stays null but
                // the text falls back to the saved name. Save then treats that text as a typed
                // name.
                var MedDataToSelect = (cboxMedicine.DataSource.OfType<MedicineData>().FirstOrDefault(g => g.MedicineDataId == m.MedicineDataId));
                cboxMedicine.SelectedItem = MedDataToSelect;
                this.cboxMedicine.Text = MedDataToSelect != null ? MedDataToSelect.Name : m.Name;
            }
            enumberofrenewaltimes.Value = m.NbrOfRenewTime;
            this.eDispense.Value = m.Dispense;
            if (m.IsGenericAllowed)
            {
                eAllowGeneric.IsChecked = true;
            }
            else { eAllowGeneric.IsChecked = false; }
        }

        private async void BtnCancelMedicine_Clicked(object sender, System.EventArgs e)
        {
            // Pops only when a popup is on the stack; the save flags stay false, so OnDisappearing
            // reports nothing.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
               await PopupNavigation.Instance.PopAsync();
            }
        }

        private void MedicineTypePicker_SelectionChanged(object sender, System.EventArgs e)
        {
            Picker picker = sender as Picker;
            selectedMedicineType = (MedicineType)picker.SelectedItem;
        }

        private async void BtnX_Clicked(object sender, System.EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
                
            }
        }

        private async void btnSig_Clicked(object sender, System.EventArgs e)
        {
            // Disabled while the sig popup is pushed so repeated taps cannot push it twice;
            // re-enabled once PushAsync completes.
            btnSig.IsEnabled = false;
           
          var   showPopUp = new SigPopupPage()
            {
                CallbackMethod = o => CallbackRefreshMedicineSigCalled(o),
                Animation = new ScaleAnimation
                {
                    PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center,
                    PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Bottom
                },
                
            };
            // The current SigItem seeds the sig popup, so it opens on the codes loaded from the
            // medicine or the last sig choice.
            showPopUp.BindingContext = Sigitem;
           await PopupNavigation.Instance.PushAsync(showPopUp);
            btnSig.IsEnabled = true;
        }

        /// <summary>
        /// Replaces Sigitem with the popup's result and builds the sig line from the text before
        /// the first hyphen of each of the four abbreviations, trimmed and joined by spaces. Each
        /// abbreviation must contain a hyphen, or Substring gets a negative length and throws.
        /// Example: "1 tab - one tablet" contributes "1 tab".
        /// </summary>
        private void CallbackRefreshMedicineSigCalled(SigItem s)
        {
            Sigitem = s;
            var sb = new StringBuilder();
            string partHowmuch = s.HowMuchMedicationtoTakeAbrv;
            sb.Append(partHowmuch.Substring(0, partHowmuch.IndexOf("-")).Trim());
            sb.Append(" ");
            sb.Append(s.HowtoUseYourMedicationAbrv.Substring(0, s.HowtoUseYourMedicationAbrv.IndexOf("-")).Trim());
            sb.Append(" ");
            sb.Append(s.HowOftentoTakeYourMedicationAbrv.Substring(0, s.HowOftentoTakeYourMedicationAbrv.IndexOf("-")).Trim());
            sb.Append(" ");
            sb.Append(s.WhentoTakeYourMedicationAbrv.Substring(0, s.WhentoTakeYourMedicationAbrv.IndexOf("-")).Trim());
            this.eSig.Text = sb.ToString();
           
        }

        private async void BtnSaveMedicine_Clicked(object sender, System.EventArgs e)
        {
            // Disabled first so a second tap cannot start a parallel save. The checks run in
            // order, and the first failing one shows a warning, re-enables the button and stops.
            btnSaveMedicine.IsEnabled = false;
            if (string.IsNullOrEmpty(cboxMedicine.Text) || string.IsNullOrWhiteSpace(cboxMedicine.Text))
            {
               await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDrugMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }
            if (string.IsNullOrEmpty(eDose.Value.ToString()) || string.IsNullOrWhiteSpace(this.eDose.Value.ToString()))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDoseMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }
            if (string.IsNullOrEmpty(this.eDoseUnit.Text) || string.IsNullOrWhiteSpace(this.eDoseUnit.Text))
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
            if (string.IsNullOrEmpty(this.eDispense.Value.ToString()) || string.IsNullOrWhiteSpace(this.eDispense.Value.ToString()))
            {
               await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDispenseMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }
            // A negative SelectedIndex means no drug form was picked.
            if (medicineTypePicker.SelectedIndex < 0)
            {
               await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDrugformMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }
            if (string.IsNullOrEmpty(this.enumberofrenewaltimes.Value.ToString()) || string.IsNullOrWhiteSpace(this.enumberofrenewaltimes.Value.ToString()))
            {
               await DisplayAlert(AppResource.MsgWarning, AppResource.MsgRefillsMustHaveValue);
                btnSaveMedicine.IsEnabled = true;
                return;
            }
            // A new Medicine is built; the bound object is not modified here.
            var med = new Medicine();

            double d = double.Parse(this.eDose.Value.ToString());
            med.Dose = d;
            med.DoseUnit = this.eDoseUnit.Text;
            med.Instruction = this.eInstruction.Text;
            med.MedicineTypeId = selectedMedicineType.MedicineTypeId;
            // A null selection means the name was typed freely. The text is kept as the name and
            // inserted as new MedicineData, whose id is used only if positive; otherwise
            // MedicineDataId keeps its default. A selected entry supplies its catalog name in
            // upper case and its id.
            if (cboxMedicine.SelectedItem == null)
            {
                med.Name = this.cboxMedicine.Text;
               
                int med_Id = Presenter.InsertMedicineData(new MedicineData() { Name = cboxMedicine.Text });
                if (med_Id > 0)
                {
                    med.MedicineDataId = med_Id;
                }
            }
            else
            {
                med.Name = ((MedicineData)this.cboxMedicine.SelectedItem).Name.ToUpper();

                med.MedicineDataId = ((MedicineData)this.cboxMedicine.SelectedItem).MedicineDataId;
            }
            
            med.Dispense = int.Parse(this.eDispense.Value.ToString());
            int i = 0;
            // Parsed as double, then cast to int, which truncates toward zero: 2.9 becomes 2.
            i = (int)(double.Parse(this.enumberofrenewaltimes.Value.ToString()));
            med.NbrOfRenewTime = i;
            med.Dispense = int.Parse(this.eDispense.Value.ToString());
            med.IsGenericAllowed = false;
            if (eAllowGeneric.IsChecked) med.IsGenericAllowed = true;
            med.StartDate = pickerStartDate.Date;
            // With no SigItem, all four sig ids default to 0.
            if (Sigitem == null)
            {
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
            // Final instruction: the sig text alone, or the sig text plus a newline and the free
            // instruction when that is not blank. This replaces the value set earlier from
            // eInstruction alone. Example: sig "1 tab" and instruction "with food" give two lines.
            med.Instruction = string.IsNullOrWhiteSpace(eInstruction.Text) ? eSig.Text : eSig.Text + Environment.NewLine + eInstruction.Text;
            med.MedicineId = TheMedId;
            // Stored and flagged before PopAsync, because popping triggers OnDisappearing, which
            // reads them.
            myOldMedicine = med;
            medUpdaed = true;
            prescriptionSaved = true;
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
                
            }
            btnSaveMedicine.IsEnabled = true;
        }

        private void cboxMedicine_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Shows the title and message in a MsgAlertPopup pushed onto the popup stack above this
        /// page.
        /// </summary>
        async Task DisplayAlert(string title, string msg)
        {
            MsgAlertPopup showPopUp = new MsgAlertPopup()
            {

                Animation = new ScaleAnimation
                {
                    PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center,
                    PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Bottom
                },
            };
            showPopUp.title = title;
            showPopUp.msg1 = msg;
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(showPopUp);
        }
    }

}
