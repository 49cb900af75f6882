/*
 * Starts the app through the host on a temporary data folder and checks the start-up work:
 * installing or migrating the database, building the main page with its menu, and what the menu's
 * language picker, About entry and clinic and patient pickers change. Several tests call
 * HostPlatform.Start a second time on the same folder to show what lasts across starts. One test
 * switches the app to French, so the instance captures the thread's UI culture and
 * AppResource.Culture on creation and Dispose puts both back after stopping the host, clearing
 * SQLite pools and deleting the folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Host;
using DrPrescription.Models;
using DrPrescription.Resources;
using DrPrescription.Views;
using Microsoft.Data.Sqlite;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.Start
{
    /// <summary>
    /// The program's start: the app started by the host on a data folder, the database
    /// installed or migrated, the main page with its menu, and what the menu itself does.
    /// </summary>
    [Collection("Database")]
    public class StartTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "drp-start-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured when xUnit creates the instance, before the test body changes anything.
        /// </summary>
        readonly CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
        readonly CultureInfo resourceCulture = AppResource.Culture;

        public void Dispose()
        {
            HostPlatform.Stop();
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            AppResource.Culture = resourceCulture;
            SqliteConnection.ClearAllPools();
            // Directory.Delete throws for a folder that does not exist, hence the check.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Looked up afresh on every use, from whatever menu page the host currently holds.
        /// </summary>
        static ListView MenuList
        {
            get { return HostPlatform.Find<ListView>(HostPlatform.Menu, "ListViewMenu"); }
        }

        [Fact]
        public void FirstStartInstallsTheDatabaseAndShowsTheMenuAndHome_SecondStartKeepsIt()
        {
            App app = HostPlatform.Start(folder);

            // A fresh install creates the version-two file in the data folder and records its name
            // and version in Settings.
            string db = Path.Combine(folder, "MyHealth0002.db");
            Assert.True(File.Exists(db));
            Assert.Equal("MyHealth0002.db", Settings.InstalledDbName);
            Assert.Equal(AppConstants.NewDbVersion, Settings.InstalledDbVersion);
            Assert.IsType<MainPage>(app.MainPage);
            Assert.IsType<PrescriptionsPage>(HostPlatform.DetailPage);
            // Seven entries, in this order.
            Assert.Equal(
                new[] { MenuItemType.Home, MenuItemType.MedCenters, MenuItemType.Patients, MenuItemType.BackupRestore, MenuItemType.ProVersion, MenuItemType.RestorePurchases, MenuItemType.About },
                MenuList.ItemsSource.Cast<HomeMenuItem>().Select(i => i.Id));

            // The clinic is written through the presenter and read back after a restart, proving
            // the installed file is kept, not recreated.
            HostPlatform.Menu.Presenter.InsertClinic(new Clinic { Name = "North Clinic" });
            HostPlatform.Start(folder);

            Assert.Equal("North Clinic", Assert.Single(HostPlatform.Menu.clinics).Name);
        }

        /// <summary>
        /// Settings claim the current database is installed, but its file is empty, so the start
        /// must install it again.
        /// </summary>
        [Fact]
        public void AnEmptyDatabaseFileIsInstalledAnew()
        {
            string db = Path.Combine(folder, "MyHealth0002.db");
            HostPlatform.UseDataFolder(folder);
            Settings.InstalledDbVersion = AppConstants.NewDbVersion;
            Settings.InstalledDbName = "MyHealth0002.db";
            File.WriteAllBytes(db, new byte[0]);

            HostPlatform.Start(folder);

            // A non-empty file with no clinics shows a fresh database was written over the empty
            // one.
            Assert.True(new FileInfo(db).Length > 0);
            Assert.Empty(HostPlatform.Menu.clinics);
        }

        [Fact]
        public void StartOnAVersionOneDatabaseMovesItsPatientIntoTheNewFileAndDeletesTheOld()
        {
            string old = Path.Combine(folder, "MyHealth0001.db");
            HostPlatform.UseDataFolder(folder);
            Settings.InstalledDbVersion = 1;
            Settings.InstalledDbName = "MyHealth0001.db";
            // Pooling is off so closing this connection frees the file, letting the app's
            // migration delete it.
            using (var connection = new SqliteConnection("Data Source=" + old + ";Pooling=False"))
            {
                connection.Open();
                var schema = connection.CreateCommand();
                // The version-one schema is read from the test output's data folder.
                schema.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "dbV0001", "schema.sql"));
                schema.ExecuteNonQuery();
                var insert = connection.CreateCommand();
                insert.CommandText = "INSERT INTO Patient (FirstName, LastName, FullName, BirthDate, GenderId, IsDeleted) VALUES ($first, $last, $full, $birth, 1, 0)";
                insert.Parameters.AddWithValue("$first", "Ann");
                insert.Parameters.AddWithValue("$last", "Avery");
                insert.Parameters.AddWithValue("$full", "Ann Avery");
                insert.Parameters.AddWithValue("$birth", new DateTime(1970, 1, 1));
                insert.ExecuteNonQuery();
            }

            HostPlatform.Start(folder);

            // After migration the old file is gone, the version is current, and the patient
            // appears in the new database.
            Assert.False(File.Exists(old));
            Assert.Equal(AppConstants.NewDbVersion, Settings.InstalledDbVersion);
            Assert.Contains(HostPlatform.Menu.Presenter.GetPatientsWithPatientAlbumGraph(), p => p.FullName == "Ann Avery");
        }

        [Fact]
        public void LanguagePickedInTheMenuChangesTheSettingAndCultureAndRebuildsTheMainPage()
        {
            HostPlatform.Start(folder);
            MainPage before = HostPlatform.MainPage;
            var picker = HostPlatform.Find<Picker>(HostPlatform.Menu, "PickerLanguages");

            // Picking index 4 stores language id 5 and switches both cultures to French.
            HostPlatform.Do(() => picker.SelectedIndex = 4);

            Assert.Equal(5, Settings.LanguageId);
            Assert.Equal("fr", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("fr", AppResource.Culture.Name);
            // The main page is replaced by a new instance, which again opens on the prescriptions
            // page.
            Assert.NotSame(before, HostPlatform.MainPage);
            Assert.IsType<PrescriptionsPage>(HostPlatform.DetailPage);

            // The language lasts: the next start reads it from the app's properties.
            HostPlatform.Start(folder);
            Assert.Equal("fr", AppResource.Culture.Name);
            Assert.Equal(5, Settings.LanguageId);
        }

        [Fact]
        public void AboutInTheMenuPutsTheSupportMessageInTheOutbox()
        {
            HostPlatform.Start(folder);

            // Tapping About writes exactly one .eml message into the outbox folder under the data
            // folder.
            HostPlatform.Tap(MenuList, MenuList.ItemsSource.Cast<HomeMenuItem>().Single(i => i.Id == MenuItemType.About));

            string mail = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(folder, "outbox"), "*.eml")));
            Assert.Contains("To: support@mailhost.example", mail);
            Assert.Contains("Subject: " + AppResource.MsgEmail, mail);
            // The message body ends with the resource's greeting.
            Assert.EndsWith(AppResource.WordHello, mail);
        }

        [Fact]
        public void ClinicAndPatientPickedInTheMenuBecomeTheCurrentOnes()
        {
            HostPlatform.Start(folder);
            var presenter = HostPlatform.Menu.Presenter;
            presenter.InsertClinic(new Clinic { Name = "North Clinic" });
            presenter.InsertClinic(new Clinic { Name = "South Clinic" });
            presenter.InsertPatient(new Patient { FirstName = "Ann", LastName = "Avery", FullName = "Ann Avery", BirthDate = new DateTime(1970, 1, 1) });
            presenter.InsertPatient(new Patient { FirstName = "Bob", LastName = "Brown", FullName = "Bob Brown", BirthDate = new DateTime(1980, 1, 1) });
            // Restarting makes the menu load the two clinics and two patients into its pickers.
            HostPlatform.Start(folder);
            MenuPage menu = HostPlatform.Menu;

            // Index 1 picks the second entry in each picker.
            HostPlatform.Do(() => menu.Clinicpicker.SelectedIndex = 1);
            HostPlatform.Do(() => menu.patientpicker.SelectedIndex = 1);

            var clinic = (Clinic)menu.Clinicpicker.SelectedItem;
            Assert.Equal("South Clinic", clinic.Name);
            // The choice is kept in three places: the id and index in Settings, and the same
            // object in the singleton.
            Assert.Equal(clinic.ClinicId, Settings.ClinicId);
            Assert.Equal(1, Settings.ClinicIndex);
            Assert.Same(clinic, ClinicSingleton.Instance.CurrentClinic);
            var patient = (Patient)menu.patientpicker.SelectedItem;
            Assert.Equal("Bob Brown", patient.FullName);
            Assert.Equal(patient.PatientId, Settings.PatientId);
            Assert.Equal(1, Settings.PatientIndex);
            Assert.Same(patient, PatientSingleton.Instance.CurrentPatient);
        }
    }
}
