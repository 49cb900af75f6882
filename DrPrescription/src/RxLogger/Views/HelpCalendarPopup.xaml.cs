/*
 * Shows a help popup with a text area (edtHelp), a calendar and a close image and button, plus
 * buttons that open the app's store listing or an email draft. Rg.Plugins.Popup runs the animation
 * overrides in order: OnAppearingAnimationBegin sets the starting visuals,
 * OnAppearingAnimationEndAsync animates them into place, and OnDisappearingAnimationBeginAsync
 * fades the content and shrinks the frame before the page goes. Every close path pops
 * PopupNavigation's stack, and only when it is non-empty.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Collections.Generic;
using DrPrescription.Resources;
namespace RxLogger.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpCalendarPopup : PopupPage
    {
        public HelpCalendarPopup()
        {
            // Builds the XAML controls that every other method here reads or animates, so it must
            // run first.
            InitializeComponent();
        }

        #region Animation handling methods

        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();
            // -1 clears any fixed height left by the hide animation, letting the frame size to its
            // content again.
            FrameContainer.HeightRequest = -1;
            // With animation off, controls get their final look at once; otherwise they start
            // rotated 30°, scaled to 0.3, invisible and 10 units to the left, which the end
            // animation then undoes.
            if (!IsAnimationEnabled)
            {
                CloseImage.Rotation = 0;
                CloseImage.Scale = 1;
                CloseImage.Opacity = 1;

                btnClose.Scale = 1;
                btnClose.Opacity = 1;

                edtHelp.TranslationX = calendar.TranslationX = 0;

                edtHelp.Opacity = calendar.Opacity = 1;
            }
            else
            {
                CloseImage.Rotation = 30;
                CloseImage.Scale = 0.3;
                CloseImage.Opacity = 0;

                btnClose.Scale = 0.3;
                btnClose.Opacity = 0;

                edtHelp.TranslationX = calendar.TranslationX = -10;

                edtHelp.Opacity = calendar.Opacity =  0;
            }

        }

        protected override async Task OnAppearingAnimationEndAsync()
        {
            if (!IsAnimationEnabled)
                return;

            // Slides take 400 ms, while the fades below take 250 ms.
            var translateLength = 400U;

            // edtHelp slides and fades at once, while the lambda is invoked immediately and starts
            // the calendar 200 ms later, so the whole group lasts about 200 + 400 = 600 ms before
            // the close controls animate.
            await Task.WhenAll
            (
                edtHelp.TranslateTo(0, 0, translateLength, Easing.SpringOut),
                edtHelp.FadeTo(1, 250),
                new Func<Task>(async () =>
                {
                    await Task.Delay(200);

                    await Task.WhenAll
                    (
                        calendar.TranslateTo(0, 0, translateLength, Easing.SpringOut),
                        calendar.FadeTo(1, 250)
                    );
                }).Invoke()
            );

            // Close Image animation
            await Task.WhenAll
            (
                // Fade and scale up
                CloseImage.FadeTo(1, 250),
                CloseImage.ScaleTo(1, 250, Easing.SpringOut),
                CloseImage.RotateTo(0, 250),
                btnClose.ScaleTo(1, 250),
                btnClose.FadeTo(1, 250)
            );
        }

        protected override async Task OnDisappearingAnimationBeginAsync()
        {
            if (!IsAnimationEnabled)
                return;

            // Animate reports completion only through its finished callback, so this source turns
            // that callback into something the method can await.
            TaskCompletionSource<bool> taskSource = new TaskCompletionSource<bool>();
            // Read before the fade so the shrink starts from the frame's rendered height.
            var currentHeight = FrameContainer.Height;
            await Task.WhenAll
            (
                edtHelp.FadeTo(0, 250),
                calendar.FadeTo(0, 250),
                btnClose.FadeTo(0, 250)
            );
            // Steps HeightRequest from currentHeight down to 170 every 16 ms for 250 ms, then
            // waits 300 ms more before letting the removal go ahead.
            FrameContainer.Animate("HideAnimation", (d) => FrameContainer.HeightRequest = d, currentHeight, 170, 16, 250, finished: async (d, b) =>
            {
                await Task.Delay(300);
                taskSource.TrySetResult(true);
            });

            await taskSource.Task;
        }

        private void OnCloseButtonTapped(object sender, EventArgs e)
        {
            ClosePopup();
        }

        protected override bool OnBackgroundClicked()
        {
            // Return false if you don't want to close this popup page when a background of the popup page is clicked
            ClosePopup();
            // ClosePopup already pops the page, so false keeps the background click from closing
            // it a second time.
            return false;
        }

        /// <summary>
        /// The count check makes a tap after the stack is empty do nothing; being async void,
        /// callers cannot await it.
        /// </summary>
        private async void ClosePopup()
        {
            // Close this page
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync (true);
            }
        }
        #endregion
        private void btnReview_Clicked(object sender, EventArgs e)
        {
            // The store ID is chosen by RuntimePlatform; on any other platform it stays empty.
            btnReview.IsEnabled = false;
            string storeID = string.Empty;
            if (Xamarin.Forms.Device.RuntimePlatform == "UWP")
            {
                storeID = "YOUR_UWP_STORE_ID";
            }
            if (Xamarin.Forms.Device.RuntimePlatform == "Android")
            {
                storeID = "YOUR_ANDROID_PACKAGE_NAME";
            }
            if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
            {
                storeID = "appid";
            }
            Plugin.StoreReview.CrossStoreReview.Current.OpenStoreListing(storeID);
            btnReview.IsEnabled = true;
        }

        private async void btnSupport_Clicked(object sender, EventArgs e)
        {
            // Disabled while the compose call is awaited to block repeat taps; both catches
            // swallow errors so the button is re-enabled.
            btnSupport.IsEnabled = false;
            try
            {
                List<string> recipients = new List<string>();
                recipients.Add("support@rxlogger.example");
                await Xamarin.Essentials.Email.ComposeAsync(new EmailMessage()
                {
                    Subject = "This is Rx Logger user",
                    Body = "Hello",
                    To = recipients
                });
            }
            catch (FeatureNotSupportedException)
            {
                // Email is not supported on this device
            }
            catch (Exception)
            {
                // Some other exception occurred
            }
            btnSupport.IsEnabled = true;
        }
        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            // Same stack check as ClosePopup, done inline.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }
    }
}
