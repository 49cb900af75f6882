/*
 * Shows a modal popup with a title and message, which callers set through the public fields before
 * it appears, using Rg.Plugins.Popup. On entry the OK button starts small and hidden, then the
 * message springs into place and the button scales in. On exit the label and button fade out and
 * the frame height shrinks before the popup finishes closing. The close button, the OK button and
 * a background tap all pop the top popup.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;

namespace DrPrescription.Views
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MsgAlertPopup : PopupPage
    {
        /// <summary>
        /// These are copied into the labels only in OnAppearing, so they must be set before the
        /// page is shown.
        /// </summary>
        public string title = "";
        public string msg1 = "";

        public MsgAlertPopup()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            lblTitle.Text = title;
            lblmsg1.Text = msg1;
        }
        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();
            // Setting -1 clears any height left by the hide animation, so the frame sizes to its
            // content again.
            FrameContainer.HeightRequest = -1;

            if (!IsAnimationEnabled)
            {
                btnOk.Scale = 1;
                btnOk.Opacity = 1;
                return;
            }
            // The button starts small and transparent so OnAppearingAnimationEndAsync can grow it
            // to full scale and opacity.
            btnOk.Scale = 0.3;
            btnOk.Opacity = 0;
        }

        protected override async Task OnAppearingAnimationEndAsync()
        {
            if (!IsAnimationEnabled)
                return;
            await Task.WhenAll(
                lblmsg1.TranslateTo(0, 0, length: 400, easing: Easing.SpringOut),
                lblmsg1.FadeTo(1, length: 250),
                new Func<Task>(async () =>
                {
                    await Task.Delay(200);
                    await Task.WhenAll();
                })());

            await Task.WhenAll(
                btnOk.ScaleTo(1, length: 250),
                btnOk.FadeTo(1, length: 250));
        }

        protected override async Task OnDisappearingAnimationBeginAsync()
        {
            if (!IsAnimationEnabled)
                return;
            var taskSource = new TaskCompletionSource<bool>();

            // The rendered height is the start value; Animate steps HeightRequest from it down to
            // 170 every 16 ms over 250 ms.
            var currentHeight = FrameContainer.Height;
            await Task.WhenAll(lblmsg1.FadeTo(0, 250), btnOk.FadeTo(0, 250));

            // When the shrink finishes, the callback waits another 300 ms and then completes
            // taskSource, so the await below holds the close until then.
            FrameContainer.Animate("HideAnimation", d => FrameContainer.HeightRequest = d, currentHeight, 170, 16, 250, null, async (d, b) =>
            {
                await Task.Delay(300);
                taskSource.TrySetResult(true);
            });
            await taskSource.Task;

        }
        async void OnLogin(object sender, EventArgs e)
        {
        }

        void OnCloseButtonTapped(object sender, EventArgs e)
        {
            ClosePopup();
        }

        protected override bool OnBackgroundClicked()
        {
            ClosePopup();
            return false;
        }

        async void ClosePopup() 
        {
            // PopAsync is only called when at least one popup is on the stack.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                 await PopupNavigation.Instance.PopAsync();
            }
        }

        void btnOk_Clicked(System.Object sender, System.EventArgs e)
        {
            ClosePopup();
        }


    }


}
