/*
 * Starts the Xamarin.Forms application: it registers the Syncfusion license, applies the saved UI
 * language, makes sure the shipped database file is on the device, then registers a data store and
 * shows MainPage. Database setup compares the version constant with the one kept in Settings. When
 * the constant is newer, it copies the new asset, moves data out of a version 1 file, records the
 * new name and version, and deletes the old file. Settings.InstalledDbVersion and InstalledDbName
 * carry this state from one start to the next. ReloadApp rebuilds the page after a language
 * change.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Newtonsoft.Json;
using DrPrescription.Helpers;
using DrPrescription.Models;
using DrPrescription.Resources;
using DrPrescription.Services;
using DrPrescription.Views;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace DrPrescription
{
    public partial class App : Application
    {
        /// <summary>
        /// On Android this picks the emulator's alias for the host machine, and every other
        /// platform uses loopback; both use port 5000.
        /// </summary>
        public static string WhiteBackendUrl = Xamarin.Essentials.DeviceInfo.Platform == Xamarin.Essentials.DevicePlatform.Android ? "http://10.0.2.2:5000" : "http://localhost:5000";
        /// <summary>
        /// Chooses which data store the constructor registers: true registers MockDataStore, false
        /// registers WhiteDataStore.
        /// </summary>
        public static bool UseMockDataStore = true;

        #region Conditions to update database

        /// <summary>
        /// True only when the version constant is strictly greater than the stored one; an equal or
        /// lower stored version sends PrepareDatabasesInStorage down the path that only makes sure
        /// the file exists.
        /// </summary>
        bool IsNewVersion()
        {
            bool isnew = false;
            int  selectednewversion = AppConstants.NewDbVersion;
            int  installedversion   = GetInstalledDbVersion();

            if (selectednewversion > installedversion)
            {
                isnew = true;
            }

            return (isnew);
        }

        int GetInstalledDbVersion()
        {
            return (Settings.InstalledDbVersion);
        }

        /// <summary>
        /// Called only once the new file is in place and any transfer has succeeded, so a failed
        /// upgrade leaves the old version recorded and is tried again on the next start.
        /// </summary>
        void StoreInstalledDbVersion()
        {
            Settings.InstalledDbVersion = AppConstants.NewDbVersion;
        }

        string StoreInstalledDbName()
        {
            string nameofdb = AppConstants.NewDbName;
            Settings.InstalledDbName = nameofdb;
            return(nameofdb);
        }

        #endregion Conditions

        public App()
        {
            var configDir = PCLAppConfig.ConfigurationManager.TheRootPath;

            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

            InitializeComponent();
            // Properties keep their values between starts, so later starts reuse the language that
            // ReloadApp stored.
            if (!Application.Current.Properties.ContainsKey("currentLanguage")) // First Run shut down language
            {
                Application.Current.Properties["currentLanguage"] = "en";
            }

            var lang = Application.Current.Properties["currentLanguage"] as string;

            try
            {
                // An unknown culture name throws here, and the catch leaves the thread's previous
                // UI culture in place.
                CultureInfo ci = new CultureInfo(lang);
                Thread.CurrentThread.CurrentUICulture = ci;
                AppResource.Culture = ci;
            }
            catch (Exception ex)
            {
            }

            // This call is not awaited; because the method is async void, it returns at its first
            // incomplete await, so the stores and MainPage below may be set up before a data
            // transfer finishes.
            PrepareDatabasesInStorage();

            // Registration comes before MainPage is created, so the chosen store is already
            // available to anything the page resolves.
            if (UseMockDataStore)
            {
                DependencyService.Register<MockDataStore>();
            }
            else
            {
                DependencyService.Register<WhiteDataStore>();
            }

            MainPage = new MainPage();
        }

        async Task CopyFileIfNotExistsFromAssetToDeviceAsync(string srcFileNameInAsset, string destFolder, string desiredDestFileName)
        {
            // Existence is checked under the asset's name in destFolder, not under
            // desiredDestFileName.
            string pathtofile = Path.Combine(destFolder, srcFileNameInAsset);

            // A zero-length file counts as missing, so an empty file left by an interrupted copy
            // gets replaced.
            if ((!File.Exists(pathtofile)) ||
                (File.ReadAllBytes(pathtofile).Length == 0))
            {
                await CopyFileFromAssetToDeviceAsync(srcFileNameInAsset, destFolder, desiredDestFileName);
            }
        }

        /// <summary>
        /// Copies every time, with no existence check, and blocks the caller in Wait until the
        /// platform service finishes, then returns a task that is already complete. An exception
        /// therefore comes out of Wait as an AggregateException, thrown synchronously. UWP uses the
        /// awaitable ISaveWindowsPhone service; other platforms use ISave.
        /// </summary>
        Task CopyFileFromAssetToDeviceAsync(string srcFileNameInAsset, string destFolder, string desiredDestFileName)
        {
            var fileName = Path.Combine(destFolder, srcFileNameInAsset);

            if (Device.RuntimePlatform == "UWP")
            {
                Task.Run(
                    async() =>
                {
                    await DependencyService.Get <ISaveWindowsPhone>().
                    CopyDatabaseFromAssetToDevice(srcFileNameInAsset, destFolder, desiredDestFileName);
                }).Wait();
            }
            else
            {
                Task.Run(
                    () =>
                {
                    DependencyService.Get <ISave>().
                    CopyDatabaseFromAssetToDevice(srcFileNameInAsset, destFolder, desiredDestFileName);
                }).Wait();
            }

            return(Task.CompletedTask);
        }

        /// <summary>
        /// Applies the culture, stores the choice, and replaces MainPage so that pages built from
        /// AppResource show the new language. The language is stored even when its culture name was
        /// rejected.
        /// </summary>
        public void ReloadApp(string language)
        {
            try
            {
                CultureInfo ci = new CultureInfo(language);
                Thread.CurrentThread.CurrentUICulture = ci;
                AppResource.Culture = ci;
            }
            catch (Exception ex)
            {
            }

            Application.Current.Properties["currentLanguage"] = language;
            MainPage = new MainPage();
        }

        protected override async void OnStart()
        {
            base.OnStart();
        }

        protected override void OnSleep()
        {
            base.OnSleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Despite its name, returns whole years between the two dates. Each date becomes a
        /// yyyymmdd number and the difference is divided by 10000. For example, month 5 day 10 to
        /// month 5 day 9 twenty-four years later differ by 239999, which gives 23 because the
        /// anniversary is not yet reached.
        /// </summary>
        private static int GetNbrOfDays(DateTime fromdate, DateTime toDate)
        {
            var theDate = toDate;
            int numericTime1 = (theDate.Year * 100 + theDate.Month) * 100 + theDate.Day;

            var theDate1 = fromdate;
            int numericTime2 = (theDate1.Year * 100 + theDate1.Month) * 100 + theDate1.Day;
            return (numericTime1 - numericTime2) / 10000;
        }

        async void PrepareDatabasesInStorage()
        {
            // we need to install the db file. if we have no version yet we do install the shipped db file. else we need too deal with the versions.
            string pathrootondevice = PCLAppConfig.ConfigurationManager.TheRootPath;
            string newfile          = Path.Combine(pathrootondevice, AppConstants.NewDbName);   // this is the target installation destination database file full path.
            // if we already have a version installed do we need to update the database to the next version
            if (IsNewVersion())
            {
                // first get the old version and filename
                int    oldversion   = GetInstalledDbVersion();
                // Version 0 means no version has been recorded yet, so the old name is set to the
                // version 0 file name before the old path is built.
                if (Settings.InstalledDbVersion == 0)
                {
                    Settings.InstalledDbName = "MyHealth0000.db";
                }
                string oldfileName   = Path.Combine(pathrootondevice, Settings.InstalledDbName);
                bool   olddoesExist  = File.Exists(oldfileName);
                // first save a new database to the newfilename
                try
                {
                    // Copies only when the new file is missing or empty, so a file left by an
                    // earlier attempt is reused.
                    await CopyFileIfNotExistsFromAssetToDeviceAsync(AppConstants.NewDbName, pathrootondevice, AppConstants.NewDbName);
                }
                catch (Exception ex)
                {
                    var test = ex.Message;
                }
                bool transfered = false;

                // if the old db exists and the new one too we do the transfer tasks
                if (olddoesExist && File.Exists(newfile))
                {
                    // Only an installed version 1 has a transfer. Other old versions fall through
                    // with transfered false, and the block below still records the new version as
                    // long as the new file exists.
                    switch (oldversion)
                    {
                    case 1:
                        try
                        {
                            transfered      = await TransfertDataFromDb0001ToDb0002();
                        }
                        catch (Exception eee)
                        {
                            // Overwrites the partly filled new file with a fresh copy of the
                            // asset. transfered stays false, so the settings are not updated and
                            // the upgrade runs again on the next start.
                            await CopyFileFromAssetToDeviceAsync(AppConstants.NewDbName, pathrootondevice, AppConstants.NewDbName);
                            var test = "Error rrestore your data : " + eee.Message;
                        }
                        break;

                    default:
                        break;
                    }
                }

                // The new name and version are saved when the new file exists and no version 1
                // transfer failed, so this branch is not entered again next start. The old file is
                // deleted only after the settings are saved.
                if (transfered || (File.Exists(newfile) && !(olddoesExist && oldversion == 1)))
                {
                    // we store the new name and version of db
                    StoreInstalledDbName();
                    StoreInstalledDbVersion();

                    // delete the old database
                    if (olddoesExist)
                    {
                        File.Delete(oldfileName);
                    }
                }
            }
            else
            {
                try
                {
                    // Same version as recorded: this only restores the file if it was deleted or
                    // left empty.
                    await CopyFileIfNotExistsFromAssetToDeviceAsync(AppConstants.NewDbName, pathrootondevice, AppConstants.NewDbName);
                }
                catch (Exception ex)
                {
                    var test = ex.Message;
                }
            }
        }

        /// <summary>
        /// Turns any exception from the transfer into false. A false result keeps the old version,
        /// name and file for a retry on the next start.
        /// </summary>
        async Task <bool> TransfertDataFromDb0001ToDb0002()
        {
            bool isOk = false;
            try
            {
                var db0002 = new VersionManager.V0001ToV0002.TablesUpdateService();
                isOk = await db0002.TransfertDataFromDb0001ToDb0002();
            }
            catch (Exception ex)
            {
                isOk = false;
            }

            return(isOk);
        }
    }
}
