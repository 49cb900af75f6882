/*
 * Shows the current patient's prescriptions for the current clinic on three tabs: drugs, referrals
 * and medical letters. Each tab uses a Syncfusion list grouped by prescription id. The constructor
 * builds the drug list at once. Switching tabs refreshes the header labels and builds the referral
 * and letter lists on first view. The toolbar button opens the add popup that matches the open
 * tab. Long-pressing a drug, or tapping the button in a drug prescription's header, opens delete,
 * edit or PDF actions. Every popup's callback reloads its tab's list. All loads read
 * Settings.PatientId and the clinic, patient and health-professional singletons.
 */
using DrPrescription.Models;
using DrPrescription.Presenters;
using Newtonsoft.Json;
using SpeedyMVP.Infrastructure.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using System;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;
using DrPrescription.Datas;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.ListView.XForms;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Plugin.Settings;
using Syncfusion.Pdf;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {
        ObservableCollection<MedicineGroup> _allGroups;
        ObservableCollection<MedicineGroup> _expandedGroups;
        /// <summary>
        /// Referral groups for the current clinic, one per prescription. It is null when there is
        /// no clinic or the presenter returned no patient, and null is what makes the tab reload on
        /// its next visit.
        /// </summary>
        ObservableCollection<ReferenceGroup> _allRefGroups;
        ObservableCollection<ReferenceGroup> _expandedRefGroups;
        ObservableCollection<MedLetterGroup> _allLetterGroups;
        ObservableCollection<MedLetterGroup> _expandedLetterGroups;
        /// <summary>
        /// Patient returned by the presenter for the last referral load, with its referral
        /// prescriptions.
        /// </summary>
        Patient patientwithprescrRef;
        Patient patientwithprescrLetter;
        /// <summary>
        /// Patient returned by the last drug load. It is kept between loads but only read inside
        /// that load.
        /// </summary>
        Patient p;

        /// <summary>
        /// Flat list of drug lines, one MedicineGroup per medicine. The list view regroups them by
        /// prescription.
        /// </summary>
        ObservableCollection<MedicineGroup> medicineGroupitems = new ObservableCollection<MedicineGroup>();
        public ObservableCollection<MedicineGroup> MedicineGroupItems
        {
            get { return medicineGroupitems; }
            set
            {
                SetProperty(ref medicineGroupitems, value, nameof(MedicineGroupItems));
            }
        }
        public bool isExpanded = false;
        /// <summary>
        /// Assigns and raises PropertyChanged only when the value differs by the default equality
        /// comparer. For collections this means reference equality, so filling the same collection
        /// raises nothing. onChanged runs before the notification, and the return value tells
        /// whether anything changed.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
       [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "",
       Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }
        bool isEmpty;
        /// <summary>
        /// Plain property with no change notification, so bindings do not see later sets.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return this.isEmpty;
            }
            set
            {
                this.isEmpty = value;

            }
        }

        protected HealthManagerPresenter m_presenter;
        /// <summary>
        /// Each access builds a new presenter bound to this view, so no presenter state carries
        /// from one call to the next.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        PdfDocument doc;
        PdfPage page;

        Syncfusion.Drawing.Color aliceblue = Syncfusion.Drawing.Color.AliceBlue;
        Syncfusion.Drawing.Color skyblue = Syncfusion.Drawing.Color.SkyBlue;
        Syncfusion.Drawing.Color red = Syncfusion.Drawing.Color.Red;
        Syncfusion.Drawing.Color black = Syncfusion.Drawing.Color.FromArgb(255, 0, 0, 0);
        Syncfusion.Drawing.Color white = Syncfusion.Drawing.Color.FromArgb(255, 255, 255, 255);
        Syncfusion.Drawing.Color violet = Syncfusion.Drawing.Color.FromArgb(255, 151, 108, 174);

        public PrescriptionsPage()
        {
            InitializeComponent();        
            // The group headers of the drugs and referrals lists are built in code.
            listView.GroupHeaderTemplate = LoadDataTemplate();
            // The referral header template gets this page as root, so its header controls can
            // reach the page.
            listViewRef.GroupHeaderTemplate = new DataTemplate(new ReferralGroupHeaderTemplate { root = this }.LoadDataTemplate);
            medicineGroupitems = new ObservableCollection<MedicineGroup>();
            // The new collection is a different reference from the one just assigned, so
            // SetProperty stores it and raises PropertyChanged.
            MedicineGroupItems = new ObservableCollection<MedicineGroup>();
            // Subscribed before the first load so that later tab switches update titles and
            // lazy-load lists.
            CurrentPageChanged += PrescriptionsPage_CurrentPageChanged;
            // The load awaits an already completed task, so it runs to the end here and the drug
            // ItemsSource is set before the descriptors below are added.
            PopulateMedicineListview();

           
            // The descriptor is added only when none exist, so there is never a second one.
            // Grouping by PrescriptionId makes each prescription one group whose items are its
            // medicine lines. The key selector needs every item to be a MedicineGroup with
            // ThePrescription set.
            if (listView.DataSource.GroupDescriptors.Count == 0)
            {
                listView.DataSource.GroupDescriptors.Add(new GroupDescriptor()
                {
                    PropertyName = "PrescriptionId",
                    KeySelector = (object obj1) =>
                    {
                        var item1 = (obj1 as MedicineGroup);
                        return item1.ThePrescription.PrescriptionId;
                    }
                });
            }
            // Each ReferenceGroup already stands for one prescription, so each referral group
            // holds one item.
            if (listViewRef.DataSource.GroupDescriptors.Count == 0)
            {
                listViewRef.DataSource.GroupDescriptors.Add(new GroupDescriptor()
                {
                    PropertyName = "PrescriptionId",
                    KeySelector = (object obj1) =>
                    {
                        var item1 = (obj1 as ReferenceGroup);
                        return item1.ThePrescription.PrescriptionId;
                    }
                });
            }
            if (listViewLetter.DataSource.GroupDescriptors.Count == 0)
            {
                listViewLetter.DataSource.GroupDescriptors.Add(new GroupDescriptor()
                {
                    PropertyName = "PrescriptionId",
                    KeySelector = (object obj1) =>
                    {
                        var item1 = (obj1 as MedLetterGroup);
                        return item1.ThePrescription.PrescriptionId;
                    }
                });
            }

        }

        /// <summary>
        /// Number of drug prescriptions for the current clinic from the last drug load. The
        /// add-limit check uses it, and it keeps its old value when a load finds no patient.
        /// </summary>
        int prescriptionsnbr;
        /// <summary>
        /// Nothing happens while Settings.PatientId is 0. Otherwise the header shows the patient's
        /// names and age, and the tab index (0 drugs, 1 referrals, 2 letters) picks the subtitle
        /// and which list to load.
        /// </summary>
        private void PrescriptionsPage_CurrentPageChanged(object sender, EventArgs e)
        {
            var index = Children.IndexOf(CurrentPage);
            if (Settings.PatientId == 0)
            {
            }
            else
            {
                var patientd = PatientSingleton.Instance.CurrentPatient;
                if (patientd != null)
                {
                    lblTabpageTitle.Text = patientd.FirstName + patientd.LastName + " (" + GetAge(patientd.BirthDate).ToString() + " " + AppResource.LblYearsOld + ")";
                }

                switch (index)
                {
                    case 0:
                        //First Tab selected
                        lblTabpageTitle1.Text = AppResource.LblPrescriptionsForDrugs;
                        tabDrugs.Title = AppResource.TabMedicines;
                        if (MedicineGroupItems == null)
                        {
                            // The drug list is reloaded only when the collection is null.
                            // Otherwise it keeps the data from the constructor or the last
                            // refresh.
                            PopulateMedicineListview();
                        }
                        break;
                    case 1:
                        //Second Tab selected
                        lblTabpageTitle1.Text = "Prescriptions for referrals";
                        tabReferrals.Title = AppResource.TabReferrals;
                        // The referral list is built only when the cached groups are null. That is
                        // the case on the first visit and after a load that found no clinic or
                        // patient. Its groups are collapsed on every visit.
                        if (_allRefGroups == null)
                        {
                            PopulateRefListview();
                        }
                        listViewRef.CollapseAll();
                        break;
                    case 2:
                        //Third Tab selected
                        lblTabpageTitle1.Text = AppResource.TitlePrecMedLetter;
                        tabMedLetters.Title = AppResource.TabMedLetters;
                        // Same lazy load as for referrals, keyed on the cached letter groups.
                        if (_allLetterGroups == null)
                        {
                            PopulateLetterListview();
                        }
                        listViewLetter.CollapseAll();
                        break;
                }
            }
            
        }
        /// <summary>
        /// Returning true cancels the default back navigation. The Tabs_Presenter back step runs
        /// instead, on the main thread, after this method has returned.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                Tabs_Presenter t = new Tabs_Presenter();
                await t.Back();
            });
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Refreshes the header and the tab titles every time the page appears. With no current
        /// patient, the two labels ask the user to select one.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            var patientd = PatientSingleton.Instance.CurrentPatient;
            if (patientd != null)
            {
                lblTabpageTitle.Text = patientd.FirstName + patientd.LastName + " (" + GetAge(patientd.BirthDate).ToString() + " " + AppResource.LblYearsOld + ")";
                lblTabpageTitle1.Text = AppResource.LblPrescriptionsForDrugs;
            }
            else
            {

                lblTabpageTitle.Text = AppResource.MsgPleaseSelect;
                lblTabpageTitle1.Text = AppResource.WordAPatient;
            }
            tabDrugs.Title = AppResource.TabMedicines;
            tabMedLetters.Title = AppResource.TabMedLetters;
            tabReferrals.Title = AppResource.TabReferrals;
        }

        /// <summary>
        /// Each date is encoded as year*10000 + month*100 + day. The month-day part stays between
        /// 101 and 1231, so the difference crosses the next multiple of 10000 only once this year's
        /// birthday is reached. For example, a difference of 339595 gives 33 full years, and 340000
        /// gives 34.
        /// </summary>
        static int GetAge(DateTime dateOfBirth)
        {
            var today = DateTime.Today;

            // Calculate the age.
            var a = (today.Year * 100 + today.Month) * 100 + today.Day;
            var b = (dateOfBirth.Year * 100 + dateOfBirth.Month) * 100 + dateOfBirth.Day;

            return (a - b) / 10000;

        }

        /// <summary>
        /// Does all its work synchronously and returns a completed task. IsBusy stops a nested call
        /// from clearing the list while a load is running.
        /// </summary>
        Task ExecuteLoadItemsCommandAsync()
        {
            try
            {
                if (IsBusy)
                {
                    return Task.FromResult<object>(null);
                }

                IsBusy = true;
                MedicineGroupItems.Clear();
                // Clinic id 0 is used when no clinic is set, so only prescriptions stored with
                // ClinicId 0 match.
                int clinicid = 0;
                if (ClinicSingleton.Instance.CurrentClinic != null)
                {
                    clinicid = ClinicSingleton.Instance.CurrentClinic.ClinicId;
                }
                var currenthealthprofessional = HealthProfessionalSingleton.Instance.CurrentHealthProfessional;
                p = Presenter.GetPrescriptionsForMedicinesByPatientId(Settings.PatientId);

                if (p != null)
                {
                    // Only prescriptions of the current clinic are counted and listed. The count
                    // feeds the free-use limit and the total label.
                    var prescriptionmedstouse = p.Prescriptions.Where(n => n.ClinicId == clinicid).ToList();
                    prescriptionsnbr = prescriptionmedstouse.Count;
                    lblpresCount.Text = AppResource.WordTotal + prescriptionmedstouse.Count.ToString() + AppResource.MsgPrescriptionsForDrugs;
                    foreach (var med in prescriptionmedstouse)
                    {
                        var shortname = string.Empty;

                        // Each medicine becomes its own list item carrying its prescription, and
                        // grouping puts the lines back together. A prescription with no medicines
                        // adds no item, so it is counted in the total but does not appear in the
                        // list.
                        foreach (var item in med.Medicines)
                        {
                            var mge = new MedicineGroup(med.Title, shortname, false);
                            // The line count of the whole prescription, copied onto each of its
                            // lines.
                            mge.MedicineCount = med.Medicines.Count;
                            mge.ShortName = shortname;
                            mge.MedicineName = item.Name;
                            mge.TheMedicine = item;
                            mge.ThePrescription = med;
                            MedicineGroupItems.Add(mge);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                IsBusy = false;
            }
            finally
            {
                IsBusy = false;
            }
            return Task.FromResult<object>(null);
        }
        private async void PopulateMedicineListview()
        {

            await ExecuteLoadItemsCommandAsync();
            if (MedicineGroupItems != null)
            {
                // ItemsSource is a sorted query, not the collection itself, so later changes to
                // the collection do not notify the list. Changes are shown by reassigning it
                // through this method. The highest PrescriptionId comes first.
                listView.ItemsSource = MedicineGroupItems.OrderByDescending(a => a.ThePrescription.PrescriptionId);
            }
            else
            {
                listView.ItemsSource = null;
            }

        }
        void CallbackRefreshPrescriptionCalled()
        {
            PopulateMedicineListview();
        }

        /// <summary>
        /// Builds one ReferenceGroup per referral prescription of the current clinic and stores the
        /// result in _allRefGroups. It writes null when there is no clinic or no patient is
        /// returned.
        /// </summary>
        private void PopulatePrescriptionRefList(int patientid)
        {


            if (ClinicSingleton.Instance.CurrentClinic == null)
            {
                _allRefGroups = null;
            }
            else
            {
                var cinicid = ClinicSingleton.Instance.CurrentClinic.ClinicId;


                var reflist = new ObservableCollection<ReferenceGroup>();
                patientwithprescrRef = Presenter.GetPrescriptionsForRefByPatientId(patientid);
                if (patientwithprescrRef != null)
                {
                    var prescriptionreftouse = patientwithprescrRef.Prescriptions.Where(n => n.ClinicId == cinicid).ToList();
                    lblpresRefCount.Text = AppResource.WordTotal + prescriptionreftouse.Count.ToString() + AppResource.MsgReferralPresc;
                    foreach (var pres in prescriptionreftouse)
                    {
                        var shortname = string.Empty;


                        var ressg = new ReferenceGroup(pres.Title, shortname, "", false);
                        // The checks compare exact types, so only a reference whose runtime type
                        // is LabTestRef gets "LAB-ref". Each pass overwrites SubTitle and
                        // ThePrescriptionReference, so both end up describing the last reference.
                        // Every reference is still added to the group.
                        foreach (var item in pres.ThePrescriptionReference)
                        {
                            if (item.GetType() == typeof(LabTestRef))
                            {
                                ressg.SubTitle = "LAB-ref";
                            }
                            else
                            {
                                ressg.SubTitle = "Spec.-ref";
                            }
                            ressg.ThePrescriptionReference = item;
                            ressg.Add(item);
                        }
                        ressg.ThePrescription = pres;
                        reflist.Add(ressg);
                    }
                    _allRefGroups = reflist;
                }
                else
                {
                    _allRefGroups = null;
                }
            }
        }
        private void PopulateRefListview()
        {
            PopulatePrescriptionRefList(Settings.PatientId);
            if(_allRefGroups != null)
            {
                // Referral prescriptions are shown newest first, by AssignmentDate.
                listViewRef.ItemsSource = _allRefGroups.OrderByDescending(a => a.ThePrescription.AssignmentDate);
            }
            else
            {
                listViewRef.ItemsSource = null;
            }
            
        }
        void CallbackRefreshPrescriptionRefCalled()
        {
            PopulateRefListview();
        }

        [Obsolete]
        private void ListView_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
         
        }
        [Obsolete]
        private async void ToolbarAddItem_Clicked(object sender, EventArgs e)
        {

            // The button stays disabled while dialogs and popups are awaited, so repeated taps
            // cannot open several popups. It is enabled again at the end on every path.
            btnToolbarAddPresc.IsEnabled = false;
            var patient = PatientSingleton.Instance.CurrentPatient;
            var clinic = ClinicSingleton.Instance.CurrentClinic;
            var healthprof = HealthProfessionalSingleton.Instance.CurrentHealthProfessional;
            // An add needs a patient, a clinic and a health professional. When any is missing, a
            // warning is shown for each missing one in turn and no popup opens.
            if (patient != null && clinic != null && healthprof != null)
            {

                var index = Children.IndexOf(CurrentPage);
                // The open tab decides which add popup appears. Each popup's CallbackEvent reloads
                // only that tab's list.
                switch (index)
                {
                    case 1:
                        var popref = new AddPrescriptionAndReferencePopupPage();
                        var animationRef = new ScaleAnimation
                        {
                            PositionIn = MoveAnimationOptions.Right,
                            PositionOut = MoveAnimationOptions.Left
                        };
                        popref.Animation = animationRef;
                        popref.CallbackEvent += (senderc, ec) =>
                        {
                            CallbackRefreshPrescriptionRefCalled();
                        };
                        await PopupNavigation.Instance.PushAsync(popref);
                        break;

                    case 2:
                        var poplet = new AddPrescriptionAndLetterPopupPage();
                        var animationpoplet = new ScaleAnimation
                        {
                            PositionIn = MoveAnimationOptions.Right,
                            PositionOut = MoveAnimationOptions.Left
                        };
                        poplet.Animation = animationpoplet;
                        poplet.CallbackEvent += (senderc, ec) =>
                        {
                            CallbackRefreshPrescriptionLetterCalled();
                        };
                        await PopupNavigation.Instance.PushAsync(poplet);
                        break;
                    case 0:
                         
                        // Free users may add drug prescriptions only while the count loaded for
                        // this clinic is 3 or less. The value comes from the last
                        // ExecuteLoadItemsCommandAsync run and stays 0 if the patient had no
                        // prescriptions loaded. At 4 or more, any one of these paid flags lifts
                        // the limit; with none set, the user is warned and offered the upgrade
                        // popup in place of the add popup.
                        if (prescriptionsnbr > 3 && !(Settings.HasPaidForSub1Month || Settings.HasPaidForSub3Months || Settings.HasPaidForSub6Months || Settings.HasPaidForSubOneYear || Settings.HasPaidForFullAddIn))
                        {
                            await DisplayAlert(AppResource.MsgWarning, AppResource.MsgCanNotExcedThreePresc);

                            var popactive = new ActivateFullVersionPopup();
                            var animationactive = new ScaleAnimation
                            {
                                PositionIn = MoveAnimationOptions.Right,
                                PositionOut = MoveAnimationOptions.Left
                            };
                            popactive.Animation = animationactive;
                            popactive.fromMenu = false;
                            await PopupNavigation.Instance.PushAsync(popactive);

                        }
                        else
                        {
                            var popmed = new AddPrescriptionAndMedicinesPopupPage();
                            var animationmed = new ScaleAnimation
                            {
                                PositionIn = MoveAnimationOptions.Right,
                                PositionOut = MoveAnimationOptions.Left
                            };
                            popmed.Animation = animationmed;
                            popmed.CallbackEvent += (senderc, ec) =>
                            {
                                CallbackRefreshPrescriptionCalled();
                            };
                            await PopupNavigation.Instance.PushAsync(popmed);
                        }
                        break;
                }
            }
            else
            {
                if (patient == null)
                {
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSelectOrAddPatient);
                }
                if (clinic == null)
                {
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSelectOrAddClinic);
                }
                if (healthprof == null)
                {
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSelectOrAddProfile);
                }

            }

            btnToolbarAddPresc.IsEnabled = true;

        }

        public event EventHandler ViewPrepared;
        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = ((ListView)sender).SelectedItem;

        }

        /// <summary>
        /// Long press applies only to items whose exact type is MedicineGroup. Any other item
        /// returns at once.
        /// </summary>
        private async void listView_ItemHolding(object sender, ItemHoldingEventArgs e)
        {
            if(e.ItemData.GetType() != typeof(MedicineGroup))
            {
                return;
            }

            var dataItem = e.ItemData as MedicineGroup;

            // The sheet returns the text of the tapped button, and the cases below match those
            // exact strings, so renaming a button needs the matching case renamed too. Dismissing
            // the sheet matches no case and does nothing.
            string result = await DisplayActionSheet("Medicine :" + dataItem.MedicineName + "?", "Cancel", null, "Delete"
                , "Renew or Delete");

            switch (result)
            {
                case "Delete":
                    if (dataItem.TheMedicine == null)
                    {
                        await DisplayAlert(AppResource.MsgWarning, AppResource.MsgYouDontHaveAnyDrugForPresc, "Ok");
                        break;
                    }
                    // A positive result from DeleteMedicine counts as success. The line is then
                    // removed and the list reloaded, because the sorted ItemsSource does not
                    // follow collection changes. A result of 0 or less leaves the list unchanged.
                    if (Presenter.DeleteMedicine(dataItem.TheMedicine) > 0)
                    {
                        MedicineGroupItems.Remove(dataItem);
                        PopulateMedicineListview();

                    }
                    break;

                case "Renew or Delete":

                    if (dataItem.TheMedicine == null)
                    {
                        await DisplayAlert(AppResource.MsgWarning, AppResource.MsgYouDontHaveAnyDrugForPrescPlease, "Ok");
                        break;
                    }
                    var popmede = new EditMedicinePopupPage();
                    var animationmed = new ScaleAnimation
                    {
                        PositionIn = MoveAnimationOptions.Right,
                        PositionOut = MoveAnimationOptions.Left
                    };
                    popmede.Animation = animationmed;
                    // The edit popup binds directly to the stored medicine line.
                    popmede.BindingContext = dataItem.TheMedicine;
                    // The edit popup hands back the changed line (same MedicineId); it is saved
                    // under the same prescription before the list reloads.
                    popmede.CallbackMethod += (m) =>
                    {
                        m.PrescriptionId = dataItem.TheMedicine.PrescriptionId;
                        Presenter.UpdateMedicine(m);
                    };
                    popmede.CallbackEvent += (senderc, ec) =>
                    {
                        CallbackRefreshPrescriptionCalled();
                    };
                    await PopupNavigation.Instance.PushAsync(popmede);
                    break;

                case "Cancel":
                    break;
            }
        }
        /// <summary>
        /// Groups start collapsed, so only the prescription headers show until one is opened.
        /// </summary>
        private void listView_Loaded(object sender, ListViewLoadedEventArgs e)
        {
            listView.CollapseAll();
        }
        private void listViewRef_Loaded(object sender, ListViewLoadedEventArgs e)
        {
            listViewRef.CollapseAll();
        }

        private void listViewRef_ItemHolding(object sender, ItemHoldingEventArgs e)
        {
           
        }

        /// <summary>
        /// The button sits in a group header, so its BindingContext is the Syncfusion group. All
        /// items in a group share one prescription, so the first medicine line supplies the
        /// prescription to edit or export.
        /// </summary>
        private async void btnEditPrsMed_Clicked(object sender, EventArgs e)
        {

            var element = sender as ImageButton;
            var selectedPrescriptionmed = (element).BindingContext as GroupResult;
            if (selectedPrescriptionmed == null)
            {
                return;
            }
            var listmed = selectedPrescriptionmed.Items.ToList<MedicineGroup>() as IEnumerable<MedicineGroup>;
            var selectedPrescriptionMed = listmed.FirstOrDefault();
            string result = await DisplayActionSheet("Prescription : " + selectedPrescriptionMed.ThePrescription.Title, "Cancel", null, "Renew or Delete", "PDF & Share");

            switch (result)
            {
                case "Renew or Delete":

                    var popmed = new EditPrescriptionPopupPage();
                    var animationmed = new ScaleAnimation
                    {
                        PositionIn = MoveAnimationOptions.Right,
                        PositionOut = MoveAnimationOptions.Left
                    };
                    popmed.Animation = animationmed;
                    // The edit popup binds to the prescription itself. Its CallbackEvent reloads
                    // the drug list.
                    popmed.BindingContext = selectedPrescriptionMed.ThePrescription;
                    popmed.CallbackEvent += (senderc, ec) =>
                    {
                        CallbackRefreshPrescriptionCalled();
                    };
                    popmed.PrescriptionClosedCallbackEvent += Pr_PrescriptionClosedCallbackEvent;

                    await PopupNavigation.Instance.PushAsync(popmed);
                    break;
                case "PDF & Share":
                    GeneratePDFmed(selectedPrescriptionMed.ThePrescription);
                    break;
               
                case "Cancel":
                    break;
            }
        }

        /// <summary>
        /// Asks for storage-write permission only when it is not already granted. The outcome of
        /// the request is not checked here.
        /// </summary>
        private async Task RequestPermissionAsync()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            if (status != PermissionStatus.Granted)
            {
                await Permissions.RequestAsync<Permissions.StorageWrite>();
            }
        }
    }
}
