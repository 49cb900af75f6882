/*
 * Runs the app's side menu page. The constructor loads the health professional, clinics and
 * patients through the presenter into pickers built in code, restores the saved selections from
 * Settings, fills the language picker and the menu list, and sends each menu tap either to a popup
 * or to the root page's navigation. Each time the page appears it re-checks the stored add-ons
 * against the in-app billing store, at most once per seven days, and writes the results to
 * Settings flags and back through the presenter. Selections are shared with the rest of the app
 * through PatientSingleton, ClinicSingleton and Settings. Popups report edits through callbacks
 * that reload the pickers, and the purchase checks pass results to each other through instance
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.InAppBilling;
using Plugin.Settings;

using DrPrescription.Models;
using DrPrescription.Utils;
using DrPrescription.Helpers;
using SpeedyMVP.Infrastructure.Views;
using System.Threading.Tasks;
using Xamarin.Essentials;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Syncfusion.SfBusyIndicator.XForms;

namespace DrPrescription.Views
{
    [DesignTimeVisible(false)]
    public partial class MenuPage : ContentPage, IView<HealthManagerPresenter>, IHealthManagerView
    {
        protected HealthManagerPresenter m_presenter;
        List<HomeMenuItem> menuItems;
        private HealthProfessional healthProfessional;

        public event EventHandler ViewPrepared;
        /// <summary>
        /// Doctor caption label, created in the constructor and added to stackDoctor; its text is
        /// rebuilt from the professional's name and speciality whenever the professional changes.
        /// </summary>
        public Label lblbtndoctor;
        /// <summary>
        /// Set by WasItemPurchased: false on entry, true only once the store's purchase list has
        /// been read. A "not purchased" answer clears a stored purchase only when this is true, so
        /// a store that could not be reached never revokes anything.
        /// </summary>
        private bool wasItemPuchasedReturned = false;

        public HealthManagerPresenter Presenter
        {
            // Builds a new presenter on every access, so each Presenter call in this page works
            // with its own instance rather than a shared one.
            get { return new HealthManagerPresenter(this); }
        }

        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        /// <summary>
        /// The purchase check runs to completion before permissions are requested, because both
        /// awaits are sequential.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            await StartupAsync();

            await AppPermissions.GetPermissions();
        }

        /// <summary>
        /// Re-validates purchases only when the last check is more than seven days old. For
        /// example, with LastPurchaseCheckDate eight days ago, AddDays(7) lands one day in the past
        /// and is less than now, so the check runs; with a check three days ago it is skipped.
        /// </summary>
        public async Task StartupAsync()
        {
            // The add-on rows loaded here are the local records that each Verify method matches by
            // product id; a product with no row is skipped by that method.
            IList<AddOn> addonList = await Presenter.GetAddOnsAsync();

            if (Settings.LastPurchaseCheckDate.AddDays(7) < DateTime.UtcNow)
            {
                List<Task> list = new List<Task>();
                list.Add(VerifyFullPurchace(addonList));

                // The subscription checks are added only on Android; on other platforms only the
                // full-version purchase is re-checked.
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    list.Add(VerifySubOneMonthPurchace(addonList));
                    list.Add(VerifySubThreeMonthPurchace(addonList));
                    list.Add(VerifySubSixMonthPurchace(addonList));
                    list.Add(VerifySubOneYearPurchace(addonList));
                }

                // All checks are started before any is awaited, so they overlap at their awaits
                // and share the wasItemPuchasedReturned flag and the in-app billing connection.
                await Task.WhenAll(list);

                // The timestamp is written only after every check has finished. If one of them
                // throws, this line is skipped and the next appearance of the page checks again.
                Settings.LastPurchaseCheckDate = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Null when the application's main page is not a MainPage; only the menu's default
        /// navigation branch uses it.
        /// </summary>
        private MainPage RootPage
        {
            get { return Application.Current.MainPage as MainPage; }
        }

        /// <summary>
        /// Fixed list assigned in the constructor. PickerLanguages_SelectedIndexChanged indexes
        /// into it by the picker's SelectedIndex, so its order must match the picker's ItemsSource.
        /// </summary>
        public ObservableCollection<Language> Languages { get; }
        public IList<Clinic> clinics { get; set; }
        IList<Patient> patients { get; set; }

        // Products

        string restorPid = AppConstants.ActivateRestoreDataProductId;
        /// <summary>
        /// Store product ids taken from AppConstants. Each Verify method looks up its local add-on
        /// row by one of them and passes the same id to the billing queries.
        /// </summary>
        string addsPid = AppConstants.RemoveAdsProductId;
        string fullPid = AppConstants.ActivateFullVersionProductId;
        string subsixmonthPid = AppConstants.SubSixMonthsProductId;
        string subthreemonthPid = AppConstants.SubThreeMonthsProductId;
        string subonemonthPid = AppConstants.SubOneMonthProductId;
        string suboneyearPid = AppConstants.SubOneYearProductId;
        /// <summary>
        /// Both pickers are created in code rather than in XAML; the constructor styles them and
        /// adds them to stackprofile and stackClinic.
        /// </summary>
        public Picker patientpicker = new Picker();
        public Picker Clinicpicker = new Picker();
        /// <summary>
        /// Subscription end dates computed by RestoreSubPurchases on Android. They stay at
        /// DateTime.MinValue until a matching subscription is found, and the sub-checks save them
        /// as the add-on's StartDate.
        /// </summary>
        private DateTime endOneMonthDate = DateTime.MinValue;
        private DateTime endThreeMonthsDate = DateTime.MinValue;
        private DateTime endSixMonthsDate = DateTime.MinValue;
        private DateTime endOneYearDate = DateTime.MinValue;

        public MenuPage()
        {
            // Must run first: the XAML-declared controls used below (busy indicator, stacks,
            // PickerLanguages, ListViewMenu) exist only after InitializeComponent.
            this.InitializeComponent();

            busyindbtndoctor.IsBusy = false;

            lblbtndoctor = new Label();
            lblbtndoctor.FontSize = 14;
            lblbtndoctor.TextColor = Color.Red;

            stackDoctor.Children.Add(lblbtndoctor);

            // Uses only the first health professional returned. When there is none, the label
            // prompts the user to start, and btnDotor_Clicked later opens the add popup instead of
            // the edit one.
            healthProfessional = Presenter.GetHealthProfessionals().FirstOrDefault();
            HealthProfessionalSingleton.Instance.CurrentHealthProfessional = healthProfessional;

            if (healthProfessional != null)
            {
                // Specialities are fetched for whatever Settings.LanguageId holds at this point.
                // The language id is re-derived further down in this constructor, so this uses the
                // value saved by the previous run.
                var thehealthprofessionalspeciality = Presenter.GetHealthProfessionalSpecialities(Settings.LanguageId).Where(e => e.HealthProfessionalSpecialityId == healthProfessional.SpecialityId).FirstOrDefault();

                if (thehealthprofessionalspeciality == null)
                {
                    lblbtndoctor.Text = healthProfessional.Name + Environment.NewLine;
                }
                else
                {
                    lblbtndoctor.Text = healthProfessional.Name + Environment.NewLine + "(" + thehealthprofessionalspeciality.Speciality + ")";
                }
            }
            else
            {
                lblbtndoctor.Text = AppResource.LblTapHereToStart;
            }

            Clinicpicker.TextColor = Color.White;
            Clinicpicker.HeightRequest = 40;
            Clinicpicker.HorizontalOptions = LayoutOptions.FillAndExpand;
            Clinicpicker.VerticalOptions = LayoutOptions.Start;
            // The handler is attached before ItemsSource and SelectedIndex are set, so restoring
            // the saved index below also runs the handler and rewrites ClinicId and ClinicIndex in
            // Settings.
            Clinicpicker.SelectedIndexChanged += Clinicpicker_SelectedIndexChanged;

            Clinicpicker.ItemDisplayBinding = new Binding("Name");

            stackClinic.Children.Add(Clinicpicker);
            clinics = Presenter.GetClinics();
            // The clinic picker shows clinics in presenter order, unsorted, so
            // Settings.ClinicIndex is a position in that order.
            Clinicpicker.ItemsSource = clinics.ToList();
            // The saved index is reapplied only when it is within range. With three clinics and a
            // saved index of 2 it selects the third; with a saved index of 3, or of -1 after a
            // cleared selection, nothing is selected and the current clinic is left as it was.
            if (Settings.ClinicIndex >= 0)
            {
                if (clinics != null && clinics.Count > 0)
                {
                    if (clinics.Count > Settings.ClinicIndex)
                    {
                        this.Clinicpicker.SelectedIndex = Settings.ClinicIndex;
                        ClinicSingleton.Instance.CurrentClinic = clinics[Clinicpicker.SelectedIndex];
                    }
                }
            }

            // CreatePatientCombobox
            patientpicker.TextColor = Color.White;
            patientpicker.HeightRequest = 40;
            patientpicker.HorizontalOptions = LayoutOptions.FillAndExpand;
            patientpicker.VerticalOptions = LayoutOptions.Start;
            patientpicker.ItemDisplayBinding = new Binding("FullName");
            patientpicker.SelectedIndexChanged += patientpicker_SelectionChanged;

            stackprofile.Children.Add(patientpicker);
            patients = Presenter.GetPatientsWithPatientAlbumGraph();
            // Patients are shown sorted by FullName, so Settings.PatientIndex refers to a position
            // in the sorted list, and patientpicker_SelectionChanged saves positions in that same
            // sorted list.
            patientpicker.ItemsSource = patients.OrderBy(k => k.FullName).ToList();
            
            if (Settings.PatientIndex >= 0)
            {
                if (patients != null && patients.Count > 0)
                {
                    if (patients.Count > Settings.PatientIndex)
                    {
                        patientpicker.SelectedIndex = Settings.PatientIndex;
                        // The current patient is read from the picker's SelectedItem rather than
                        // patients[index], because the index refers to the sorted list while the
                        // patients field keeps presenter order.
                        PatientSingleton.Instance.CurrentPatient = (Patient)this.patientpicker.SelectedItem;
                    }
                }
            }

            //Languages
            Languages = new ObservableCollection<Language>()
            {
                new Language { Id = 1, DisplayName = "English", ShortName = "en"},
                new Language { Id = 2, DisplayName = "Español - Spanish", ShortName = "es"},
                new Language { Id = 3, DisplayName = "Português - Portuguese", ShortName = "pt"},
                new Language { Id = 4, DisplayName = "Sueco - Swedish", ShortName = "sv"},
                new Language { Id = 5, DisplayName = "Français - French", ShortName = "fr"}
            };

            PickerLanguages.ItemsSource = Languages;

            Language language = null;

            string currentLanguage = "en";
            // Defaults to English (id 1, short name "en") unless a stored "currentLanguage"
            // application property matches one of the short names above.
            Settings.LanguageId = 1;
            if (Application.Current.Properties.ContainsKey("currentLanguage"))
            {
                currentLanguage = Application.Current.Properties["currentLanguage"] as string;
            }

            // A stored short name not in the list leaves language null; the picker then has no
            // selection and LanguageId stays 1.
            language = PickerLanguages.ItemsSource.OfType<Language>().FirstOrDefault(g => g.ShortName == currentLanguage);

            if (language != null)
            {
                PickerLanguages.SelectedItem = language;
                Settings.LanguageId = language.Id;
            }

            // Subscribed only after the saved language has been selected, so restoring the
            // selection does not trigger ReloadApp during construction.
            PickerLanguages.SelectedIndexChanged += PickerLanguages_SelectedIndexChanged;

            menuItems = new List<HomeMenuItem>
                {
                    new HomeMenuItem {Id = MenuItemType.Home, Icon="Images/delete12x12.png", Title=AppResource.MenuMyPrescriptions + "\n"},
                    new HomeMenuItem {Id = MenuItemType.MedCenters, Title=AppResource.MenuManageClinics },
                    new HomeMenuItem {Id = MenuItemType.Patients, Title=AppResource.TitleManagePatient + "\n"},
                };

            // The backup/restore entry is added only on Android, so the menu's item positions
            // differ by platform.
            if (Device.RuntimePlatform == "Android")
            {
                menuItems.Add(new HomeMenuItem { Id = MenuItemType.BackupRestore, Icon = "Images/delete12x12.png", Title = AppResource.MenuBackupOrRestore + "\n" });
            }

            menuItems.Add(new HomeMenuItem { Id = MenuItemType.ProVersion, Icon = "Images/delete12x12.png", Title = AppResource.MenuFullOrSubs });
            menuItems.Add(new HomeMenuItem { Id = MenuItemType.RestorePurchases, Icon = "Images/delete12x12.png", Title = AppResource.MenuRestorePuchaseOrSubs + "\n" });
            menuItems.Add(new HomeMenuItem { Id = MenuItemType.About, Icon = "Images/delete12x12.png", Title = AppResource.MenuAbout });
            ListViewMenu.ItemsSource = menuItems;
            // The first item is preselected; the picker selection handlers clear
            // ListViewMenu.SelectedItem when a patient or clinic is chosen.
            ListViewMenu.SelectedItem = menuItems[0];

            // Each tap is matched against the ids below. Ids handled by a popup or by the email
            // composer return no navigation; any other id, such as Home, MedCenters or
            // BackupRestore, goes to the root page's NavigateFromMenu in the final branch.
            ListViewMenu.ItemTapped += async (sender, e) =>
            {
                if (e.Item == null)
                {
                    return;
                }

                var id = (int)((HomeMenuItem)e.Item).Id;

                if (id == (int)MenuItemType.ProVersion)
                {
                    var activateFullVersionPopup = new ActivateFullVersionPopup();
                    var animationOut = new ScaleAnimation()
                    {
                        PositionIn = MoveAnimationOptions.Right,
                        PositionOut = MoveAnimationOptions.Left
                    };
                    activateFullVersionPopup.Animation = animationOut;
                    // fromMenu is set to false here as well as for the restore popup below.
                    activateFullVersionPopup.fromMenu = false;

                    await PopupNavigation.Instance.PushAsync(activateFullVersionPopup, true);
                }

                if (id == (int)MenuItemType.DownloadAddIn)
                {
                    var dropboxPopup1 = new DropboxPopup();
                    var animationOut1 = new ScaleAnimation()
                    {
                        PositionIn = MoveAnimationOptions.Right,
                        PositionOut = MoveAnimationOptions.Left
                    };
                    dropboxPopup1.Animation = animationOut1;                    
                    // Passes this page to the popup, so the popup can reach this menu's members.
                    dropboxPopup1.menuPage = this;

                    await PopupNavigation.Instance.PushAsync(dropboxPopup1, true);
                }

                if (id == (int)MenuItemType.About)
                {
                    // Opens the platform mail composer with a single recipient. Both a device
                    // without email support and any other failure are swallowed, so the tap simply
                    // does nothing.
                    try
                    {
                        var lstEmails = new List<string>();
                        lstEmails.Add("support@mailhost.example");

                        var message = new EmailMessage
                        {
                            Subject = AppResource.MsgEmail,
                            Body = AppResource.WordHello,
                            To = lstEmails,
                        };
                        await Xamarin.Essentials.Email.ComposeAsync(message);
                    }
                    catch (FeatureNotSupportedException ex)
                    {
                        // Email is not supported on this device
                    }
                    catch (Exception ex)
                    {
                        // Some other exception occurred
                    }
                }

                if (id == (int)MenuItemType.Review)
                {
                    var reviewPopup = new RxLogger.Views.HelpCalendarPopup();
                    var animationOut = new ScaleAnimation()
                    {
                        PositionIn = MoveAnimationOptions.Right,
                        PositionOut = MoveAnimationOptions.Left
                    };
                    reviewPopup.Animation = animationOut;

                    await PopupNavigation.Instance.PushAsync(reviewPopup, true);                    
                }

                if (id == (int)MenuItemType.RestorePurchases)
                {
                    var restorePurchOrSubsPopup = new RestorePurchOrSubsPopup();
                    var animationOut = new ScaleAnimation()
                    {
                        PositionIn = MoveAnimationOptions.Right,
                        PositionOut = MoveAnimationOptions.Left
                    };
                    restorePurchOrSubsPopup.Animation = animationOut;                    
                    restorePurchOrSubsPopup.fromMenu = false;

                    await PopupNavigation.Instance.PushAsync(restorePurchOrSubsPopup, true);
                }

                if (id == (int)MenuItemType.Clinics)
                {
                    var medicalCenteListView = new MedicalCenteListViewPage();
                    var animationOut = new ScaleAnimation()
                    {
                        PositionIn = MoveAnimationOptions.Right,
                        PositionOut = MoveAnimationOptions.Left
                    };
                    medicalCenteListView.Animation = animationOut;

                    // When the clinic list popup reports back, the clinic picker is reloaded and
                    // the previous clinic is kept if it still exists.
                    medicalCenteListView.CallbackEvent += (senderc, ec) =>
                    {
                        this.CallbackRefreshClinicListCalled();
                    };

                    await PopupNavigation.Instance.PushAsync(medicalCenteListView, true);
                }

                if (id == (int)MenuItemType.Patients)
                {
                    var patientListViewPage = new PatientListViewPage();
                    var animationOut = new ScaleAnimation()
                    {
                        PositionIn = MoveAnimationOptions.Right,
                        PositionOut = MoveAnimationOptions.Left
                    };
                    patientListViewPage.Animation = animationOut;

                    // When the patient list popup reports back, the patient picker is reloaded and
                    // the previous patient is kept if it still exists.
                    patientListViewPage.CallbackEvent += (senderc, ec) =>
                    {
                        this.CallbackRefreshPatientListCalled();
                    };

                    await PopupNavigation.Instance.PushAsync(patientListViewPage, true);
                }

                // Must list every id handled above. An id left out here would both open its popup
                // and also be passed to NavigateFromMenu.
                if (id != (int)MenuItemType.Clinics &&
                    id != (int)MenuItemType.Patients &&
                    id != (int)MenuItemType.RestorePurchases &&
                    id != (int)MenuItemType.Review &&
                    id != (int)MenuItemType.DownloadAddIn &&
                   id != (int)MenuItemType.About &&
                   id != (int)MenuItemType.ProVersion)
                {
                    // Throws if the application's main page is not a MainPage, because RootPage is
                    // then null.
                    await RootPage.NavigateFromMenu(id);
                }
            };
        }

        /// <summary>
        /// Same pattern as VerifyFullPurchace, without an offline branch: a confirmed purchase sets
        /// HasPaidForDownloadAddIn and saves the add-on as purchased. A negative answer clears them
        /// only when the store was actually read.
        /// </summary>
        private async Task VerifyRestoreDataPurchace(IList<AddOn> addonList)
        {
            var addonRestore = addonList.Where(g => g.ProductId == restorPid).FirstOrDefault();
            if (addonRestore != null)
            {
                if (await WasItemPurchased(ItemType.InAppPurchase, restorPid))
                {
                    Settings.HasPaidForDownloadAddIn = true;
                    
                    Presenter.UpdateAddOn(new AddOn()
                    {
                        AddOnId = addonRestore.AddOnId,
                        IsPurchased = true,
                        ProductId = restorPid                        
                    });
                }
                else
                {
                    if (wasItemPuchasedReturned) // if null dont take it as false in case the service were not checked
                    {
                        Settings.HasPaidForDownloadAddIn = false;

                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = addonRestore.AddOnId,
                            IsPurchased = false,
                            ProductId = restorPid
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Decides the full-version flag. Offline it trusts the local row, counting it as paid only
        /// when it is marked purchased and its StartDate lies in the future. Online it asks the
        /// store and saves the answer, recording a purchase with Period 100000 and a revocation
        /// with Period 0.
        /// </summary>
        private async Task VerifyFullPurchace(IList<AddOn> addonList)
        {
            var subfull = addonList.Where(g => g.ProductId == fullPid).FirstOrDefault();
            if (subfull != null)
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet) // NOT INTERNET
                {
                    if (subfull.IsPurchased && subfull.StartDate > DateTime.UtcNow)
                    {
                        Settings.HasPaidForFullAddIn = true;
                    }
                    else
                    {
                        Settings.HasPaidForFullAddIn = false;
                    }

                    return;
                }

                // WasItemPurchased returns false both for "not owned" and for "couldn't ask";
                // wasItemPuchasedReturned, checked below, tells the two apart.
                if (await WasItemPurchased(ItemType.InAppPurchase, fullPid))
                {
                    Settings.HasPaidForFullAddIn = true;

                    Presenter.UpdateAddOn(new AddOn()
                    {
                        AddOnId = subfull.AddOnId,
                        IsPurchased = true,
                        ProductId = fullPid,
                        Period = 100000
                    });
                }
                else
                {
                    if (wasItemPuchasedReturned) // if null dont take it as false in case the service were not checked 
                    {
                        Settings.HasPaidForFullAddIn = false;

                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = subfull.AddOnId,
                            IsPurchased = false,
                            ProductId = fullPid,
                            Period = 0
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Decides the one-month subscription flag. With no internet, or when the billing service
        /// cannot connect, it falls back to the stored StartDate, which holds the end date saved by
        /// an earlier successful check. Otherwise it asks RestoreSubPurchases and saves the result.
        /// Exceptions are swallowed, leaving the flag unchanged.
        /// </summary>
        private async Task VerifySubOneMonthPurchace(IList<AddOn> addonList)
        {
            var subonemonth = addonList.Where(g => g.ProductId == subonemonthPid).FirstOrDefault();
            if (subonemonth != null)
            {
                try
                {
                    if (Connectivity.NetworkAccess != NetworkAccess.Internet) // NOT INTERNET
                    {
                        if (subonemonth.StartDate > DateTime.UtcNow)
                        {
                            Settings.HasPaidForSub1Month = true;
                        }
                        else
                        {
                            Settings.HasPaidForSub1Month = false;
                        }

                        return;
                    }

                    // A failed connection is treated like being offline, so a subscription with a
                    // saved end date in the future keeps working without the store.
                    if (!await CrossInAppBilling.Current.ConnectAsync()) // NOT CONNECTED
                    {
                        if (subonemonth.StartDate > DateTime.UtcNow)
                        {
                            Settings.HasPaidForSub1Month = true;
                        }
                        else
                        {
                            Settings.HasPaidForSub1Month = false;
                        }


                        return;
                    }

                    // A success here means RestoreSubPurchases found the subscription and wrote
                    // endOneMonthDate, which is saved as the add-on's StartDate. For example, an
                    // end date ten days ahead keeps the offline fallback returning true for ten
                    // days.
                    if (await RestoreSubPurchases(subonemonthPid, 1))
                    {
                        Settings.HasPaidForSub1Month = true;

                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = subonemonth.AddOnId,
                            IsPurchased = true,
                            ProductId = subonemonthPid,
                            StartDate = endOneMonthDate,
                            Period = 1
                        });
                    }
                    else
                    {
                        // Unlike the full-version check, a negative answer here always revokes and
                        // resets Period to 0. RestoreSubPurchases returns false both when nothing
                        // was found and when its own store calls failed.
                        Settings.HasPaidForSub1Month = false;
                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = subonemonth.AddOnId,
                            IsPurchased = false,
                            ProductId = subonemonthPid,
                            Period = 0
                        });
                    }
                }
                catch (Exception ex)
                {
                }
                
                finally
                {
                    // RestoreSubPurchases already disconnects in its own finally block, so this is
                    // a second disconnect on the same shared billing instance.
                    if (CrossInAppBilling.Current != null)
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                    }
                }
            }            
        }

        /// <summary>
        /// Same flow as VerifySubOneMonthPurchace, for the three-month product: the period passed
        /// to RestoreSubPurchases is 3, and the end date saved as StartDate comes from
        /// endThreeMonthsDate.
        /// </summary>
        private async Task VerifySubThreeMonthPurchace(IList<AddOn> addonList)
        {
            var subthreemonth = addonList.Where(g => g.ProductId == subthreemonthPid).FirstOrDefault();
            if (subthreemonth != null)
            {
                try
                {
                    if (Connectivity.NetworkAccess != NetworkAccess.Internet) // NOT INTERNET
                    {
                        if (subthreemonth.StartDate > DateTime.UtcNow)
                        {
                            Settings.HasPaidForSub3Months = true;
                        }
                        else
                        {
                            Settings.HasPaidForSub3Months = false;
                        }

                        return;
                    }

                    if (!await CrossInAppBilling.Current.ConnectAsync()) // NOT CONNECTED
                    {
                        if (subthreemonth.StartDate > DateTime.UtcNow)
                        {
                            Settings.HasPaidForSub3Months = true;
                        }
                        else
                        {
                            Settings.HasPaidForSub3Months = false;
                        }


                        return;
                    }

                    // With period 3, RestoreSubPurchases steps the end date forward three calendar
                    // months at a time and stores it in endThreeMonthsDate.
                    if (await RestoreSubPurchases(subthreemonthPid, 3))
                    {
                        Settings.HasPaidForSub3Months = true;

                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = subthreemonth.AddOnId,
                            IsPurchased = true,
                            ProductId = subthreemonthPid,
                            StartDate = endThreeMonthsDate,
                            Period = 3
                        });
                    }
                    else
                    {
                        Settings.HasPaidForSub3Months = false;
                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = subthreemonth.AddOnId,
                            IsPurchased = false,
                            ProductId = subthreemonthPid,
                            Period = 0
                        });
                    }
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    if (CrossInAppBilling.Current != null)
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as VerifySubOneMonthPurchace, for the six-month product: the period is 6, and
        /// the end date saved as StartDate comes from endSixMonthsDate.
        /// </summary>
        private async Task VerifySubSixMonthPurchace(IList<AddOn> addonList)
        {
            var subsixmonth = addonList.Where(g => g.ProductId == subsixmonthPid).FirstOrDefault();
            if (subsixmonth != null)
            {
                try
                {
                    if (Connectivity.NetworkAccess != NetworkAccess.Internet) // NOT INTERNET
                    {
                        if (subsixmonth.StartDate > DateTime.UtcNow)
                        {
                            Settings.HasPaidForSub6Months = true;
                        }
                        else
                        {
                            Settings.HasPaidForSub6Months = false;
                        }

                        return;
                    }

                    if (!await CrossInAppBilling.Current.ConnectAsync()) // NOT CONNECTED
                    {
                        if (subsixmonth.StartDate > DateTime.UtcNow)
                        {
                            Settings.HasPaidForSub6Months = true;
                        }
                        else
                        {
                            Settings.HasPaidForSub6Months = false;
                        }


                        return;
                    }

                    // With period 6, RestoreSubPurchases steps the end date forward six months at
                    // a time and stores it in endSixMonthsDate.
                    if (await RestoreSubPurchases(subsixmonthPid, 6))
                    {
                        Settings.HasPaidForSub6Months = true;

                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = subsixmonth.AddOnId,
                            IsPurchased = true,
                            ProductId = subsixmonthPid,
                            StartDate = endSixMonthsDate,
                            Period = 6
                        });
                    }
                    else
                    {
                        Settings.HasPaidForSub6Months = false;
                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = subsixmonth.AddOnId,
                            IsPurchased = false,
                            ProductId = subsixmonthPid,
                            Period = 0
                        });
                    }
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    if (CrossInAppBilling.Current != null)
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                    }
                }
            }            
        }

        /// <summary>
        /// Same flow as VerifySubOneMonthPurchace, for the yearly product: the period is 12 months,
        /// and the end date saved as StartDate comes from endOneYearDate.
        /// </summary>
        private async Task VerifySubOneYearPurchace(IList<AddOn> addonList)
        {
            var suboneyear = addonList.Where(g => g.ProductId == suboneyearPid).FirstOrDefault();
            if (suboneyear != null)
            {
                try
                {
                    if (Connectivity.NetworkAccess != NetworkAccess.Internet) // NOT INTERNET
                    {
                        if (suboneyear.StartDate > DateTime.UtcNow)
                        {
                            Settings.HasPaidForSubOneYear = true;
                        }
                        else
                        {
                            Settings.HasPaidForSubOneYear = false;
                        }

                        return;
                    }

                    if (!await CrossInAppBilling.Current.ConnectAsync()) // NOT CONNECTED
                    {
                        if (suboneyear.StartDate > DateTime.UtcNow)
                        {
                            Settings.HasPaidForSubOneYear = true;
                        }
                        else
                        {
                            Settings.HasPaidForSubOneYear = false;
                        }


                        return;
                    }

                    // The period is passed in months, so a year is 12; that value also selects
                    // endOneYearDate in RestoreSubPurchases' switch.
                    if (await RestoreSubPurchases(suboneyearPid, 12))
                    {
                        Settings.HasPaidForSubOneYear = true;

                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = suboneyear.AddOnId,
                            IsPurchased = true,
                            ProductId = suboneyearPid,
                            StartDate = endOneYearDate,
                            Period = 12
                        });
                    }
                    else
                    {
                        Settings.HasPaidForSubOneYear = false;
                        Presenter.UpdateAddOn(new AddOn()
                        {
                            AddOnId = suboneyear.AddOnId,
                            IsPurchased = false,
                            ProductId = suboneyearPid,
                            Period = 0
                        });
                    }
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    if (CrossInAppBilling.Current != null)
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the store lists a non-subscription purchase with this product id. On
        /// Android, a purchase not yet acknowledged is finalized first and the finalize result
        /// decides the answer. Every exit path disconnects the billing service. The shared flag
        /// reports whether the purchase list was actually read.
        /// </summary>
        public async Task<bool> WasItemPurchased(ItemType purchasetype, string productId)
        {
            // Reset on each call so a stale true from an earlier check cannot make a failed query
            // look like a real "not purchased".
            wasItemPuchasedReturned = false;

            try
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet) // NOT INTERNET
                {
                    // The three early returns below leave the flag false, so callers keep their
                    // stored state instead of revoking.
                    return false;
                }

                if (!CrossInAppBilling.IsSupported) // NOT SUPPORTED
                {
                    return false;
                }

                if (!await CrossInAppBilling.Current.ConnectAsync()) // NOT CONNECTED
                {
                    return false;
                }


                var itempurchased = await CrossInAppBilling.Current.GetPurchasesAsync(purchasetype);

                // Is returns comp and try wiev if an item has been purchased
                if (itempurchased != null && itempurchased.Any(p => p.ProductId == productId))
                {
                    wasItemPuchasedReturned = true;

                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        var purchase = itempurchased.FirstOrDefault(p => p.ProductId == productId);

                        // A null purchase counts as acknowledged through the ?? true, so
                        // finalization is skipped for it.
                        if (!(purchase?.IsAcknowledged ?? true))
                        {
                            try
                            {
                                var result = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                                // Looks up the finalize result for this purchase's transaction id;
                                // Item2 is that transaction's success value.
                                if (result.FirstOrDefault(a => a.Item1 == purchase.TransactionIdentifier).Item2)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }

                    // Also reached when finalizing threw, because the inner catch swallows it and
                    // control falls out of the Android block.
                    return true;
                }
                else
                {
                    // The store was read but no matching product was listed (or the list was
                    // null), so "not purchased" is definite and callers may revoke.
                    wasItemPuchasedReturned = true;
                    return false;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (CrossInAppBilling.Current != null)
                {
                    await CrossInAppBilling.Current.DisconnectAsync();
                }
            }

            // Reached only after an exception in the outer try was swallowed; the flag keeps
            // whatever value it had when the exception was thrown.
            return false;
        }

        /// <summary>
        /// Queries non-subscription purchases for one product id. purchaseRestored is set only
        /// inside the Android branch that finalizes an unacknowledged purchase, and there it takes
        /// the finalize result; every other path returns false.
        /// </summary>
        async Task<bool> RestorePurchases(string productId)
        {
            bool purchaseRestored = false;

            try
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet) // NOT INTERNET
                {
                    return false;
                }

                if (!await CrossInAppBilling.Current.ConnectAsync()) // NOT CONNECTED
                {
                    return false;
                }

                var itemToPurchase = await CrossInAppBilling.Current.GetPurchasesAsync(Plugin.InAppBilling.ItemType.InAppPurchase);
                if (itemToPurchase != null)
                {
                    if (itemToPurchase.Any(p => p.ProductId == productId))
                    {
                        if (DeviceInfo.Platform == DevicePlatform.Android)
                        {
                            var purchase = itemToPurchase.FirstOrDefault(p => p.ProductId == productId);

                            if (!(purchase?.IsAcknowledged ?? true))
                            {
                                try
                                {
                                    var result = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                                    if (result.FirstOrDefault(a => a.Item1 == purchase.TransactionIdentifier).Item2)
                                    {
                                        purchaseRestored = true;
                                    }
                                    else
                                    {
                                        purchaseRestored = false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // This finally calls DisconnectAsync without the null check used in
                // WasItemPurchased.
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return purchaseRestored;
        }

        /// <summary>
        /// Finds the most recent subscription purchase for the product. On Android it computes the
        /// current period's end date into the matching end-date field and reports success once the
        /// purchase is acknowledged or finalized. Elsewhere it reports success only when the
        /// purchase date plus one period is still ahead. Failures return false and always
        /// disconnect.
        /// </summary>
        async Task<bool> RestoreSubPurchases(string productIdSub, int periodinmounths)
        {
            bool purchaseRestored = false;

            try
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet) // NOT INTERNET
                {
                    return false;
                }

                if (!await CrossInAppBilling.Current.ConnectAsync()) // NOT CONNECTED
                {
                    return false;
                }

                var itemToPurchase = await CrossInAppBilling.Current.GetPurchasesAsync(Plugin.InAppBilling.ItemType.Subscription);
                if (itemToPurchase != null && itemToPurchase.Any(p => p.ProductId == productIdSub))
                {
                    // Sorting by TransactionDateUtc descending puts the newest purchase first, so
                    // earlier renewals or older orders are ignored.
                    var purchase = itemToPurchase.Where(p => p.ProductId == productIdSub).OrderByDescending(i => i.TransactionDateUtc).ToList();
                    var recentSub = purchase[0];

                    if (recentSub == null)
                    {
                        return false;
                    }

                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        #region android subscriptions

                        // Rolls the purchase date forward one period at a time until it passes
                        // now. For example, a one-month subscription bought 75 days ago moves to
                        // about 45 days ago, then 15 days ago, then about 15 days ahead, where the
                        // loop stops. Callers here pass 1, 3, 6 or 12; a period of zero or less
                        // would never move the date forward.
                        var sEndDate = recentSub.TransactionDateUtc;

                        while (sEndDate < DateTime.UtcNow)
                        {
                            sEndDate = sEndDate.AddMonths(periodinmounths);
                        }

                        // Only the four known periods store their end date. Any other period still
                        // computes it but leaves every end-date field unchanged.
                        switch (periodinmounths)
                        {
                            case 1:
                                endOneMonthDate = sEndDate;
                                break;
                            case 3:
                                endThreeMonthsDate = sEndDate;
                                break;
                            case 6:
                                endSixMonthsDate = sEndDate;
                                break;
                            case 12:
                                endOneYearDate = sEndDate;
                                break;
                        }

                        // The end date is written before this step, so it is set even when
                        // finalization fails and false is returned.
                        if (!(recentSub?.IsAcknowledged ?? true))
                        {
                            try
                            {
                                var result = await CrossInAppBilling.Current.FinalizePurchaseAsync(recentSub.TransactionIdentifier);
                                if (result.FirstOrDefault(a => a.Item1 == recentSub.TransactionIdentifier).Item2)
                                {
                                    purchaseRestored = true;
                                }
                                else
                                {
                                    purchaseRestored = false;
                                }
                            }
                            catch (Exception ex)
                            {
                            }

                        }
                        else
                        {
                            // An already acknowledged subscription counts as restored. Because of
                            // the loop above, its end date is always in the future.
                            purchaseRestored = true;
                        }

                        #endregion
                    }
                    else
                    {
                        // Outside Android there is no roll-forward: a one-month subscription
                        // bought 20 days ago is active, one bought 40 days ago is not, and no
                        // end-date field is written.
                        if (recentSub.TransactionDateUtc.AddMonths(periodinmounths) > DateTime.UtcNow)
                        {
                            purchaseRestored = true;
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return purchaseRestored;
        }

        /// <summary>
        /// Runs after a patient is edited. It reloads the sorted list and selects the first patient
        /// rather than the edited one.
        /// </summary>
        private void CallbackRefreshUpdatePatientListCalled()
        {
            // Selecting index 0 before the reload runs patientpicker_SelectionChanged against the
            // old list first.
            patientpicker.SelectedIndex = 0;

            patients = Presenter.GetPatientsWithPatientAlbumGraph();
            patientpicker.ItemsSource = patients.OrderBy(k => k.FullName).ToList();

            if (patients.Count > 0)
            {
                patientpicker.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Runs after a patient is added and selects patients[Count - 1], the last patient in
        /// presenter order. It is matched as an object, so it is found in the sorted picker list
        /// even though its position there differs.
        /// </summary>
        private void CallbackRefreshAddPatientListCalled()
        {
            patients = Presenter.GetPatientsWithPatientAlbumGraph();
            patientpicker.ItemsSource = patients.OrderBy(k => k.FullName).ToList();

            if (patients.Count > 0)
            {
                patientpicker.SelectedItem = patients[patients.Count - 1];
            }
        }

        /// <summary>
        /// Keeps the previously current patient selected when its PatientId is still present,
        /// otherwise falls back to the last patient in presenter order. With an empty list, the
        /// previous selection is left to whatever the picker does on the new ItemsSource.
        /// </summary>
        private void CallbackRefreshPatientListCalled()
        {
            var currentPatient = PatientSingleton.Instance.CurrentPatient;
            patients = Presenter.GetPatientsWithPatientAlbumGraph();
            patientpicker.ItemsSource = patients.OrderBy(k => k.FullName).ToList();

            if (patients.Count > 0)
            {
                patientpicker.SelectedItem = patients.FirstOrDefault(k => k.PatientId == currentPatient?.PatientId) ?? patients[patients.Count - 1];
            }
        }

        /// <summary>
        /// Same keep-or-fall-back rule as the patient refresh, matched by ClinicId. Clinics are
        /// unsorted, so presenter order and picker order are the same.
        /// </summary>
        private void CallbackRefreshClinicListCalled()
        {
            var currentClinic = ClinicSingleton.Instance.CurrentClinic;
            clinics = Presenter.GetClinics();
            Clinicpicker.ItemsSource = clinics.ToList();

            if (clinics.Count > 0)
            {
                Clinicpicker.SelectedItem = clinics.FirstOrDefault(k => k.ClinicId == currentClinic?.ClinicId) ?? clinics[clinics.Count - 1];
            }
        }

        /// <summary>
        /// Selects the last clinic by index; this matches clinics[Count - 1] because the picker
        /// shows clinics in presenter order.
        /// </summary>
        private void CallbackRefreshAddClinicListCalled()
        {
            clinics = Presenter.GetClinics();
            Clinicpicker.ItemsSource = clinics.ToList();

            if (clinics.Count > 0)
            {
                Clinicpicker.SelectedIndex = clinics.Count - 1;
            }
        }

        /// <summary>
        /// Reloads clinics after an edit and selects the first one. The current clinic is then
        /// resolved from Settings.ClinicId, which the clinic selection handler rewrites whenever
        /// the selection changes; with no match it becomes null.
        /// </summary>
        private async Task CallbackRefreshEditClinicListCalled()
        {
            clinics = await Presenter.GetClinicsAsync();
            Clinicpicker.ItemsSource = clinics.ToList();

            if (clinics.Count > 0)
            {
                Clinicpicker.SelectedIndex = 0;
            }

            ClinicSingleton.Instance.CurrentClinic = clinics.Where(p => p.ClinicId == Settings.ClinicId).FirstOrDefault();
        }

        /// <summary>
        /// Keeps PatientSingleton and Settings in step with the picker. A cleared selection stores
        /// PatientId 0 and PatientIndex -1, which the constructor's range check then ignores on the
        /// next start. Any exception is swallowed, so a failure can leave Settings partly updated.
        /// </summary>
        void patientpicker_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                var picker = sender as Picker;
                if (picker == null)
                {
                    return;
                }
                else if (picker.SelectedItem == null)
                {
                    PatientSingleton.Instance.CurrentPatient = null;
                    Settings.PatientId = 0;
                    Settings.PatientIndex = -1;
                    return;
                }

                PatientSingleton.Instance.CurrentPatient = picker.SelectedItem as Patient;
                Settings.PatientId = ((Patient)picker.SelectedItem).PatientId;

                if (((Patient)picker.SelectedItem).ThePatientAlbum != null && ((Patient)picker.SelectedItem).ThePatientAlbum.Photos != null)
                {
                    // Reads Photos[0], which throws on an album with no photos. The catch below
                    // then skips saving PatientIndex and clearing the menu selection.
                    var picture = ((Patient)picker.SelectedItem).ThePatientAlbum.Photos[0].Picture;
                }

                // Saves the position in the sorted list, which is the list the constructor
                // reapplies it to.
                Settings.PatientIndex = patientpicker.SelectedIndex;
                ListViewMenu.SelectedItem = null;
            }
            catch (Exception ex)
            {

            }
        }

        void PickerLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the picker's index directly into Languages, relying on both having the same
            // order; the initial selection made in the constructor does not reach this handler.
            Language language = Languages[(sender as Picker).SelectedIndex];

            Settings.LanguageId = language.Id;
            ((App)Application.Current).ReloadApp(language.ShortName);
        }

        /// <summary>
        /// The button stays disabled while the popup is being pushed, so a double tap cannot open
        /// two popups. The try/catch makes sure it is re-enabled even if the push fails.
        /// </summary>
        async void BtnAddPatient_Clicked(object sender, EventArgs e)
        {
            btnAddPatient.IsEnabled = false;
            try
            {
                var addPatientProfilePopupPage = new AddPatientProfilePopupPage();
                var animationOut = new ScaleAnimation()
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                };
                addPatientProfilePopupPage.Animation = animationOut;

                addPatientProfilePopupPage.CallbackEvent += (senderc, ec) =>
                {
                    this.CallbackRefreshAddPatientListCalled();
                };
                await PopupNavigation.Instance.PushAsync(addPatientProfilePopupPage, true);
            }
            catch (Exception ex)
            {
            }

            btnAddPatient.IsEnabled = true;
        }

        /// <summary>
        /// Does nothing when no patient is selected. Otherwise it opens the edit popup bound to the
        /// current patient; the popup's callback reloads the list and selects the first patient.
        /// </summary>
        async void BtnEditPatient_Clicked(object sender, EventArgs e)
        {
            btnEditPatient.IsEnabled = false;

            var currentPatient = PatientSingleton.Instance.CurrentPatient;

            if (currentPatient == null)
            {
                btnEditPatient.IsEnabled = true;
                return;
            }

            var editPatientProfilePopupPage = new EditPatientProfilePopupPage();

            var animationOut = new ScaleAnimation()
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            editPatientProfilePopupPage.Animation = animationOut;
            editPatientProfilePopupPage.BindingContext = currentPatient;

            editPatientProfilePopupPage.CallbackEvent += (senderc, ec) =>
            {
                this.CallbackRefreshUpdatePatientListCalled();
            };

            await PopupNavigation.Instance.PushAsync(editPatientProfilePopupPage, true);

            btnEditPatient.IsEnabled = true;
        }

        /// <summary>
        /// Does nothing when no clinic is selected. The edit popup is bound to the current clinic
        /// object and reports back through CallbackRefreshEditClinicListCalled, whose task the
        /// lambda does not await.
        /// </summary>
        async void BtnEditClinic_Clicked(object sender, EventArgs e)
        {
            btnEditClinic.IsEnabled = false;

            var currentClinic = ClinicSingleton.Instance.CurrentClinic;

            if (currentClinic == null)
            {
                btnEditClinic.IsEnabled = true;
                return;
            }

            var editClinicPopup = new EditClinicPopup();

            var animationOut = new ScaleAnimation()
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            editClinicPopup.Animation = animationOut;
            editClinicPopup.BindingContext = currentClinic;

            editClinicPopup.CallbackEvent += (senderc, ec) =>
            {
                this.CallbackRefreshEditClinicListCalled();
            };
            await PopupNavigation.Instance.PushAsync(editClinicPopup, true);

            btnEditClinic.IsEnabled = true;
        }

        /// <summary>
        /// Opens the add-clinic popup; its callback reloads clinics and selects the newest one, the
        /// last in presenter order.
        /// </summary>
        async void BtnAddClinic_Clicked(object sender, EventArgs e)
        {
            btnAddClinic.IsEnabled = false;

            var addClinicPopup = new AddClinicPopup();
            var animationOut = new ScaleAnimation()
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            addClinicPopup.Animation = animationOut;

            addClinicPopup.CallbackEvent += (senderc, ec) =>
            {
                this.CallbackRefreshAddClinicListCalled();
            };
            await PopupNavigation.Instance.PushAsync(addClinicPopup, true);

            btnAddClinic.IsEnabled = true;
        }

        /// <summary>
        /// Mirrors the patient handler for clinics, storing ClinicId and ClinicIndex. Unlike it,
        /// there is no try/catch and no null check on sender before ItemsSource is read.
        /// </summary>
        void Clinicpicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = sender as Picker;

            if (picker.ItemsSource == null)
            {
                return;
            }

            // possible in case the from the popup uoload return 0 
            if (picker.SelectedIndex == -1)
            {
                ClinicSingleton.Instance.CurrentClinic = null;
                Settings.ClinicId = 0;
                Settings.ClinicIndex = -1;
                return;
            }

            ClinicSingleton.Instance.CurrentClinic = picker.SelectedItem as Clinic;
            Settings.ClinicId = ((Domain.Models.Clinic)picker.SelectedItem).ClinicId;
            Settings.ClinicIndex = Clinicpicker.SelectedIndex;
            ListViewMenu.SelectedItem = null;
        }

        /// <summary>
        /// Opens the edit popup when a health professional already exists, otherwise the add popup.
        /// Both report the saved professional back to CallbackRefreshHealthProfCalled. The button
        /// and busy indicator are restored once the push returns.
        /// </summary>
        async void btnDotor_Clicked(object sender, System.EventArgs e)
        {
            btnDotor.IsEnabled = false;
            busyindbtndoctor.IsBusy = true;

            if (healthProfessional != null)
            {
                var editHealthProfessionalPopupPage = new EditHealthProfessionalPopupPage();

                var animationIn = new ScaleAnimation()
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                };
                editHealthProfessionalPopupPage.Animation = animationIn;
                editHealthProfessionalPopupPage.BindingContext = healthProfessional;

                editHealthProfessionalPopupPage.CallbackMethod += (Domain.Models.HealthProfessional o) =>
                {
                    this.CallbackRefreshHealthProfCalled(o);
                };
                await PopupNavigation.Instance.PushAsync(editHealthProfessionalPopupPage, true);
            }
            else
            {
                var addHealthProfessionalPopupPage = new AddHealthProfessionalPopupPage();
                var animationOut = new ScaleAnimation()
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                };
                addHealthProfessionalPopupPage.Animation = animationOut;

                addHealthProfessionalPopupPage.CallbackMethod += (Domain.Models.HealthProfessional o) =>
                {
                    this.CallbackRefreshHealthProfCalled(o);
                };
                await PopupNavigation.Instance.PushAsync(addHealthProfessionalPopupPage, true);
            }

            busyindbtndoctor.IsBusy = false;
            btnDotor.IsEnabled = true;
        }

        /// <summary>
        /// Replaces the page's professional and the shared singleton with the popup's result. When
        /// the result is null, the singleton is cleared but the label keeps its previous text.
        /// </summary>
        private void CallbackRefreshHealthProfCalled(Domain.Models.HealthProfessional o)
        {
            this.healthProfessional = o;
            HealthProfessionalSingleton.Instance.CurrentHealthProfessional = healthProfessional;

            if (healthProfessional != null)
            {
                // Uses the language id that is current now, so after a language change the
                // speciality shows in the selected language.
                var thehealthprofessionalspeciality = Presenter.GetHealthProfessionalSpecialities(Settings.LanguageId).Where(e => e.HealthProfessionalSpecialityId == healthProfessional.SpecialityId).FirstOrDefault();

                if (thehealthprofessionalspeciality == null)
                {
                    lblbtndoctor.Text = healthProfessional.Name + Environment.NewLine;
                }
                else
                {
                    lblbtndoctor.Text = healthProfessional.Name + Environment.NewLine + "(" + thehealthprofessionalspeciality.Speciality + ")";
                }
            }
        }

        /// <summary>
        /// Shows the message in a MsgAlertPopup, passing title and text through the popup's title
        /// and msg1 fields.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            MsgAlertPopup msgAlertPopup = new MsgAlertPopup();
            var animationOut = new ScaleAnimation()
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            msgAlertPopup.Animation = animationOut;
            msgAlertPopup.title = title;
            msgAlertPopup.msg1 = msg;

            await PopupNavigation.Instance.PushAsync(msgAlertPopup, true);
        }
    }
}
