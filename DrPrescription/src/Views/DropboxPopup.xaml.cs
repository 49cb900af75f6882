using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dropbox.Api.Files;
using DrPrescription.DropBox;
using DrPrescription.Helpers;
using DrPrescription.Resources;
using PCLAppConfig;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    /// <summary>
    /// Backs the database file up to Dropbox, or restores it from a backup there, through
    /// DropBoxService. Either action first signs in: when the service holds no token its sign-in
    /// WebView is shown here, and the action runs once the service reports it is authenticated.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropboxPopup : PopupPage
    {
        /// <summary>
        /// The menu that opened this popup.
        /// </summary>
        public MenuPage menuPage;

        private readonly DropBoxService dropBoxService = new DropBoxService();

        /// <summary>
        /// A database larger than one chunk goes up in an upload session, this many bytes at a time.
        /// </summary>
        private const int ChunkSize = 4 * 1024 * 1024;

        public DropboxPopup()
        {
            InitializeComponent();
        }

        private static string DatabasePath => Path.Combine(ConfigurationManager.TheRootPath, Settings.InstalledDbName);

        private async Task SignInThenAsync(Func<Task> action)
        {
            dropBoxService.OnAuthenticated = () => Device.BeginInvokeOnMainThread(async () =>
            {
                signInView.Content = null;
                signInView.HeightRequest = 0;
                await action();
            });
            var webView = await dropBoxService.Authorize();
            if (webView != null)
            {
                signInView.HeightRequest = 400;
                signInView.Content = webView;
            }
        }

        private async void BtnBackup_Clicked(object sender, EventArgs e)
        {
            await SignInThenAsync(BackupAsync);
        }

        private async Task BackupAsync()
        {
            FileMetadata metadata = null;
            try
            {
                using (var stream = File.OpenRead(DatabasePath))
                {
                    if (stream.Length > ChunkSize)
                    {
                        metadata = await dropBoxService.UploadChunked("/" + Settings.InstalledDbName, stream, ChunkSize, WriteModes.Overwrite, CancellationToken.None, new PercentProgressDisplay(stream.Length));
                    }
                    else
                    {
                        metadata = await dropBoxService.BackupFileAsync(stream, "/" + Settings.InstalledDbName);
                    }
                }
            }
            catch (Exception)
            {
            }
            if (metadata != null)
                await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSavedSuccessfully);
            else
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgError);
        }

        private async void BtnRestore_Clicked(object sender, EventArgs e)
        {
            await SignInThenAsync(ListBackupsAsync);
        }

        private async Task ListBackupsAsync()
        {
            var entries = await dropBoxService.ListFiles("");
            lvBackups.ItemsSource = entries?.OfType<FileMetadata>().ToList();
        }

        /// <summary>
        /// The backup tapped replaces the database file; the app's pages are then made again, so that they
        /// show its rows.
        /// </summary>
        private async void LvBackups_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var backup = e.ItemData as FileMetadata;
            if (backup == null)
                return;

            var bytes = await dropBoxService.DownloadFile(backup.PathDisplay);
            if (bytes != null)
            {
                File.WriteAllBytes(DatabasePath, bytes);
                ((App)Application.Current).ReloadApp(Application.Current.Properties["currentLanguage"] as string);
                await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSavedSuccessfully);
            }
            else
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgError);
            }
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        private async Task DisplayAlert(string title, string msg)
        {
            var popup = new MsgAlertPopup
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            popup.title = title;
            popup.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(popup, true);
        }
    }
}
