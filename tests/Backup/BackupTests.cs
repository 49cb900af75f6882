using System;
using System.IO;
using System.Linq;
using Dropbox.Api.Files;
using DrPrescription.Domain.Models;
using DrPrescription.Host;
using DrPrescription.Models;
using DrPrescription.Resources;
using DrPrescription.Tests.Purchase;
using DrPrescription.Views;
using Microsoft.Data.Sqlite;
using Plugin.InAppBilling;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.Backup
{
    /// <summary>
    /// Backup and restore of the database through the menu's "Backup or restore" entry (DropboxPopup and
    /// DropBoxService), on the Dropbox stand-in whose account is a folder of the test's own. The billing
    /// stand-in holds no purchase: the first commit puts no purchase check before the backup.
    /// </summary>
    [Collection("Database")]
    public class BackupTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "drp-backup-" + Guid.NewGuid().ToString("N"));
        readonly string account = Path.Combine(Path.GetTempPath(), "drp-dropbox-" + Guid.NewGuid().ToString("N"));

        public BackupTests()
        {
            CrossInAppBilling.Current.RemoveStorePurchases();
            Environment.SetEnvironmentVariable("DROPBOX_STANDIN_ROOT", account);
        }

        public void Dispose()
        {
            HostPlatform.Stop();
            Environment.SetEnvironmentVariable("DROPBOX_STANDIN_ROOT", null);
            SqliteConnection.ClearAllPools();
            foreach (string dir in new[] { folder, account })
            {
                try { Directory.Delete(dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        string Database => Path.Combine(folder, AppConstants.NewDbName);

        string Backup => Path.Combine(account, AppConstants.NewDbName);

        /// <summary>
        /// Opens the popup from the menu and taps one of its buttons. The first time, the sign-in page is
        /// shown; the test plays the browser, which comes back to the redirect address with the token.
        /// </summary>
        static DropboxPopup OpenAndTap(string button, bool expectSignIn)
        {
            Ui.OpenFromMenu(MenuItemType.BackupRestore);
            var popup = HostPlatform.FindPopup<DropboxPopup>();
            Ui.Click(popup, button);
            var web = HostPlatform.Find<ContentView>(popup, "signInView").Content as WebView;
            Assert.Equal(expectSignIn, web != null);
            if (web != null)
            {
                string url = ((UrlWebViewSource)web.Source).Url;
                HostPlatform.Do(() => ((IWebViewController)web).SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, web.Source, url)));
                HostPlatform.Settle();
            }
            return popup;
        }

        [Fact]
        public void BackupUploadsTheDatabaseFile()
        {
            HostPlatform.Start(folder);

            OpenAndTap("btnBackup", true);

            Assert.Equal(new[] { AppResource.MsgSuccess + " | " + AppResource.MsgSavedSuccessfully }, Ui.TakeAlerts());
            Assert.Equal(File.ReadAllBytes(Database), File.ReadAllBytes(Backup));
        }

        [Fact]
        public void RestoreListsTheBackupsAndPutsTheChosenOneBack()
        {
            HostPlatform.Start(folder);
            var presenter = HostPlatform.Menu.Presenter;
            presenter.InsertPatient(new Patient { FirstName = "Ann", LastName = "Alpha", FullName = "Ann Alpha", BirthDate = new DateTime(1980, 1, 2) });
            Ui.Click(OpenAndTap("btnBackup", true), "btnX");
            presenter.DeletePatient(presenter.GetPatients().Single());
            HostPlatform.Start(folder);
            Assert.Empty(HostPlatform.Menu.patientpicker.ItemsSource);

            // The token of the first sign-in was kept: no sign-in page this time.
            var popup = OpenAndTap("btnRestore", false);
            var list = HostPlatform.Find<SfListView>(popup, "lvBackups");
            var backups = list.ItemsSource.Cast<FileMetadata>().ToList();
            Assert.Equal(new[] { AppConstants.NewDbName }, backups.Select(b => b.Name));
            HostPlatform.Do(() => list.SendItemTapped(backups[0]));
            HostPlatform.Settle();

            Assert.Equal(new[] { AppResource.MsgSuccess + " | " + AppResource.MsgSavedSuccessfully }, Ui.TakeAlerts());
            Assert.Equal(File.ReadAllBytes(Backup), File.ReadAllBytes(Database));
            Assert.Equal(new[] { "Ann Alpha" }, HostPlatform.Menu.patientpicker.ItemsSource.Cast<Patient>().Select(p => p.FullName));
        }

        [Fact]
        public void LargeDatabaseGoesUpInChunksAndArrivesWhole()
        {
            HostPlatform.Start(folder);
            // A patient's photo of 9 MB: the database no longer fits in one 4 MB chunk.
            var picture = new byte[9 * 1024 * 1024 + 123];
            new Random(7).NextBytes(picture);
            using (var connection = new SqliteConnection("Data Source=" + Database))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "INSERT INTO Photo (Name, Picture) VALUES ($name, $picture)";
                command.Parameters.AddWithValue("$name", "scan");
                command.Parameters.AddWithValue("$picture", picture);
                command.ExecuteNonQuery();
            }

            OpenAndTap("btnBackup", true);

            Assert.Equal(new[] { AppResource.MsgSuccess + " | " + AppResource.MsgSavedSuccessfully }, Ui.TakeAlerts());
            Assert.True(new FileInfo(Database).Length > 2 * 4 * 1024 * 1024);
            Assert.Equal(File.ReadAllBytes(Database), File.ReadAllBytes(Backup));
            // The upload went through a session, which was finished.
            Assert.Empty(Directory.GetFiles(Path.Combine(account, ".upload_sessions")));
        }
    }
}
