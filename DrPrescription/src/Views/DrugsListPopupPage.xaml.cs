/*
 * Shows, as a popup, the medicines of the Prescription given as BindingContext, with the highest
 * MedicineId first, and lets the user open a second popup to add a medicine to that prescription.
 * When that popup reports an addition, the list is rebuilt from the presenter's medicines filtered
 * by the prescription's id. A flag is also set so that closing this page raises CallbackEvent to
 * the owner. The close and cancel buttons both pop the topmost popup.
 */
using DrPrescription.Converters;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrugsListPopupPage : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView
    {
        /// <summary>
        /// Each access builds a new presenter, so no presenter state is kept between calls.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        private ObservableCollection<Medicine> Medicines = new ObservableCollection<Medicine>();

        private Prescription selectedPrescription;

        private bool updated;

        public event EventHandler<object> CallbackEvent;

        public DrugsListPopupPage()
        {
            InitializeComponent();
        }

        public event EventHandler ViewPrepared;

        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // BindingContext must be a Prescription before the page appears; if it is null, the
            // cast yields null and reading Medicines throws.
            var model = (Prescription)BindingContext;

            if (model.Medicines != null)
            {
                Medicines = new ObservableCollection<Medicine>(model.Medicines);
                // The query is deferred and sorts the copied collection when the list view
                // enumerates it; for example, ids 3, 7 and 5 display as 7, 5, 3.
                lvMedicines.ItemsSource = from order in Medicines
                                          orderby order.MedicineId descending
                                          select order;
            }
            else
            {
                lvMedicines.ItemsSource = null;
            }

            selectedPrescription = model;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The owner is notified only if at least one medicine was added while this page was
            // open.
            if (CallbackEvent != null && updated)
            {
                CallbackEvent.Invoke(this, EventArgs.Empty);
            }
        }

        private async void BtnAddMedicine_Clicked(object sender, EventArgs e)
        {
            // Disabling the button stops repeated taps from opening several add popups; it is
            // re-enabled once the push finishes, not when that popup closes.
            btnAddMedicine.IsEnabled = false;

            var page = new AddMedForExistingPrscPopup();

            page.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };

            page.MedAddedCallbackEvent += (senderc, ec) =>
            {
                updated = true;
                CallbackRefreshMedicineListCalled();
            };

            // Pass exisiting prescription to the model only 
            page.BindingContext = selectedPrescription;

            await PopupNavigation.Instance.PushAsync(page, true);

            btnAddMedicine.IsEnabled = true;
        }

        /// <summary>
        /// Unlike OnAppearing, this rebuild applies no ordering, so rows follow the order returned
        /// by the presenter.
        /// </summary>
        private void CallbackRefreshMedicineListCalled()
        {
            // Referesh the LVmedicines list
            lvMedicines.ItemsSource = Medicines = new ObservableCollection<Medicine>(from v in Presenter.GetMedicines()
                                                                                     where v.PrescriptionId == selectedPrescription.PrescriptionId
                                                                                     select v);
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            // Pops only when a popup is on the stack, so a second tap during closing does nothing.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        private async void BtnCancel_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        /// <summary>
        /// Completes once the alert popup has been pushed, not when the user dismisses it.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            var page = new MsgAlertPopup();

            page.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };

            page.title = title;
            page.msg1 = msg;

            await PopupNavigation.Instance.PushAsync(page, true);
        }
    }
}
