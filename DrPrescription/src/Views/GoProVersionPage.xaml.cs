/*
 * A popup page lists paid-version features, animates its content in when shown and out when
 * closed, and hands off to the activation popup when the paid option is chosen.
 * OnAppearingAnimationBegin sets each element's starting state, OnAppearingAnimationEndAsync
 * animates those elements to their final state, and OnDisappearingAnimationBeginAsync fades them
 * and collapses the frame before the page goes. The close paths pop the top popup only when the
 * popup stack is not empty.
 */
using System;

using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DrPrescription.Resources;
using System.Threading.Tasks;
using DrPrescription.Presenters;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GoProVersionPage : PopupPage
    {

        public GoProVersionPage()
        {
            InitializeComponent();

            lblmsg1.Text = "PDF conversion: Any prescription can be converted to a PDF format by one click, printed or shared with your patient or a health professional by email, whatsapp, etc." + Environment.NewLine;
            lblmsg4.Text = "Support: You have questions? We are always ready to help as soon as possible." + Environment.NewLine;
        }

        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();

            // A HeightRequest of -1 clears any explicit height, such as the 170 left by the hide
            // animation, so the frame sizes to its content again.
            FrameContainer.HeightRequest = -1;

            // With animations off, the end animation returns at once, so every element must be set
            // to its final visible state here.
            if (!IsAnimationEnabled)
            {
                CloseImage.Rotation = 0.0;
                CloseImage.Scale = 1.0;
                CloseImage.Opacity = 1.0;

                btnOk.Scale = 1.0;
                btnOk.Opacity = 1.0;

                lblmsg1.TranslationX = lblmsg2.TranslationX = 0.0;
                lblmsg1.Opacity = lblmsg2.Opacity = 1.0;

                lblmsg3.TranslationX = lblmsg4.TranslationX = 0.0;
                lblmsg3.Opacity = lblmsg4.Opacity = 1.0;

                return;
            }

            // These starting values (rotated 30, scaled to 0.3, transparent, shifted 10 units
            // left) are the ones the appearing animation brings back to 0 and 1.
            CloseImage.Rotation = 30.0;
            CloseImage.Scale = 0.3;
            CloseImage.Opacity = 0.0;

            btnOk.Scale = 0.3;
            btnOk.Opacity = 0.0;

            lblmsg1.TranslationX = lblmsg2.TranslationX = -10.0;
            lblmsg1.Opacity = lblmsg2.Opacity = 0.0;

            lblmsg3.TranslationX = lblmsg4.TranslationX = -10.0;
            lblmsg3.Opacity = lblmsg4.Opacity = 0.0;
        }

        protected override async Task OnAppearingAnimationEndAsync()
        {
            if (!IsAnimationEnabled)
            {
                return;
            }

            uint translateLength = 400;
            // lblmsg1 and lblmsg3 start at once, while lblmsg2 and lblmsg4 start 200 ms later. The
            // 400 ms slides make this wait end after about 600 ms.
            await Task.WhenAll(

                lblmsg1.TranslateTo(0, 0, translateLength, Easing.SpringOut),
                lblmsg1.FadeTo(1.0, 250),

                lblmsg3.TranslateTo(0, 0, translateLength, Easing.SpringOut),
                lblmsg3.FadeTo(1.0, 250),

                new Func<Task>(async () =>
                {
                    await Task.Delay(200);

                    await Task.WhenAll(
                        lblmsg2.TranslateTo(0, 0, translateLength, Easing.SpringOut),
                        lblmsg2.FadeTo(1.0, 250),

                        lblmsg4.TranslateTo(0, 0, translateLength, Easing.SpringOut),
                        lblmsg4.FadeTo(1.0, 250)

                    );
                })()
            );

            // The close icon and OK button appear only after every label has finished.
            await Task.WhenAll(
                CloseImage.FadeTo(1.0, 250),
                CloseImage.ScaleTo(1.0, 250, Easing.SpringOut),
                CloseImage.RotateTo(0.0, 250),

                btnOk.ScaleTo(1.0, 250),
                btnOk.FadeTo(1.0, 250)
            );

        }

        protected override async Task OnDisappearingAnimationBeginAsync()
        {
                if (!IsAnimationEnabled)
                {
                    return;
                }

                // Animate reports completion through a callback, so this source turns it into
                // something the method can await.
                var taskSource = new TaskCompletionSource<bool>();

                // The frame's current height is read before the fades, so the collapse starts from
                // the size on screen.
                var currentHeight = FrameContainer.Height;

                await Task.WhenAll(
                    lblmsg1.FadeTo(0.0, 250),
                    lblmsg2.FadeTo(0.0, 250),
                    lblmsg3.FadeTo(0.0, 250),
                    lblmsg4.FadeTo(0.0, 250),
                    btnOk.FadeTo(0.0, 250)
                );

                // HeightRequest goes from that height to 170 over 250 ms, with frames every 16 ms.
                // The finished callback then waits another 300 ms before releasing the await
                // below.
                FrameContainer.Animate("HideAnimation",
                    (d) => FrameContainer.HeightRequest = d,
                    currentHeight,
                    170,
                    16, 250, null,
                    async (d, b) =>
                    {
                        await Task.Delay(300);

                        taskSource.TrySetResult(true);
                    });

                await taskSource.Task;
        }

        async void OnLogin(object sender, System.EventArgs e)
        {

        }

         void OnCloseButtonTapped(object sender, EventArgs e) => ClosePopup();

        /// <summary>
        /// ClosePopup does the closing, and the false result keeps the base handling from closing
        /// the popup as well.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            ClosePopup();

            return false;
        }

        /// <summary>
        /// PopAsync removes the topmost popup. The count check avoids popping when the stack is
        /// empty.
        /// </summary>
        async void ClosePopup()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

         async void btnOk_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

         async void btnPaidVersionChoses_Clicked(object sender, EventArgs e)
        {
            // Disabling the button blocks repeated taps while the pop and push run. Turning
            // animation off makes the disappearing animation return at once, so this page closes
            // without the collapse.
            this.btnPaidVersionChoses.IsEnabled = false;
            this.IsAnimationEnabled = false;            

            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);

            // The activation popup is pushed only after this page has been popped.
            ActivateFullVersionPopup page = new ActivateFullVersionPopup();
            page.Animation = new ScaleAnimation()
            {
                PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Right,
                PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Left
            };
            page.fromMenu = false;
            await PopupNavigation.Instance.PushAsync(page, true);

            // The button is re-enabled only once the push has finished.
            this.btnPaidVersionChoses.IsEnabled = true;
        }
    }
}
