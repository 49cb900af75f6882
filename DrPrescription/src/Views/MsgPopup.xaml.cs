/*
 * A popup page shows a two-line message with a close image and an OK button, and offers routes to
 * other popups. The constructor fills both labels with default text, but OnAppearing then replaces
 * the first label with the msg1 field, so msg1 must be set before the page is shown.
 * OnAppearingAnimationBegin puts each element in its start state, and OnAppearingAnimationEndAsync
 * animates it into place. Closing goes through the PopupNavigation stack, and two handlers pop
 * this page before pushing another.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MsgPopup : PopupPage
    {
        #region Variables
        /// <summary>
        /// Copied into lblmsg1 in OnAppearing, so if it is left empty the first label shows no
        /// text.
        /// </summary>
        public string msg1 = "";

        #endregion

        #region Constructor

        public MsgPopup()
        {
            InitializeComponent();

            lblmsg1.Text = System.Environment.NewLine + "PDF feature is available in paid version." + System.Environment.NewLine;
            lblmsg2.Text = "If this app helps your business, support us by getting paid version. Other additional features are unlocked on the paid version." + System.Environment.NewLine;



        }
        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();

            lblmsg1.Text = msg1;

        }

        #region Popup Methods

        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();

            // A HeightRequest of -1 lets the frame size to its content again, undoing the height
            // that the hide animation set.
            FrameContainer.HeightRequest = -1;

            //Hide all the component before the popup is added
            if (!IsAnimationEnabled)
            {
                CloseImage.Rotation = 0;
                CloseImage.Scale = 1;
                CloseImage.Opacity = 1;
                btnOk.Scale = 1;
                btnOk.Opacity = 1;

                lblmsg1.TranslationX = lblmsg2.TranslationX = 0;
                lblmsg1.Opacity = lblmsg2.Opacity = 1;

            }
            else
            {
                // Start values that OnAppearingAnimationEndAsync animates back to rotation 0,
                // scale 1 and opacity 1.
                CloseImage.Rotation = 30;
                CloseImage.Scale = 0.3;
                CloseImage.Opacity = 0;
                btnOk.Scale = 0.3;
                btnOk.Opacity = 0;

                lblmsg1.TranslationX = lblmsg2.TranslationX = -10;
                lblmsg1.Opacity = lblmsg2.Opacity = 0;

            }
        }

        protected override async Task OnAppearingAnimationEndAsync()
        {
            if (!IsAnimationEnabled)
                return;

            var translateLength = (uint)400;

            // The local Animation runs at the same time and starts lblmsg2 200 ms after lblmsg1,
            // so the labels stagger. WhenAll waits for both labels to finish before the close
            // image and button appear.
            await Task.WhenAll(lblmsg1.TranslateTo(0, 0, translateLength, Easing.SpringOut), lblmsg1.FadeTo(1, 250), Animation());

            async Task Animation()
            {
                await Task.Delay(200);
                await Task.WhenAll(lblmsg2.TranslateTo(0, 0, translateLength, Easing.SpringOut), lblmsg2.FadeTo(1, 250));
            }

            await Task.WhenAll(CloseImage.FadeTo(1, 250), CloseImage.ScaleTo(1, 250, Easing.SpringOut),
                                CloseImage.RotateTo(0, 250), btnOk.ScaleTo(1, 250), btnOk.FadeTo(1, 250));
        }

        protected override async Task OnDisappearingAnimationBeginAsync()
        {
            if (!IsAnimationEnabled)
                return;

            // Turns the callback-based Animate into an awaitable task, so the method returns only
            // after the finished callback and its 300 ms delay.
            var taskSource = new TaskCompletionSource<bool>();
            double currentHeight = FrameContainer.Height;

            await Task.WhenAll(lblmsg1.FadeTo(0), lblmsg2.FadeTo(0), btnOk.FadeTo(0));

            // Drives HeightRequest from the current height to 170 over 250 ms; a frame shorter
            // than 170 grows instead of shrinking.
            FrameContainer.Animate("HideAnimation", d =>
            {
                FrameContainer.HeightRequest = d;
            }, start: currentHeight, end: 170, length: 250, finished: async (d, b) =>
            {
                await Task.Delay(300);
                taskSource.TrySetResult(true);
            });

            await taskSource.Task;

        }

        #endregion

        #region Methods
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
            // Returning false tells the popup library not to close the page itself, because
            // ClosePopup already pops it.
            return false;
        }

        async void ClosePopup()
        {
            // Checking the count keeps PopAsync from running on an empty popup stack.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }

        }

        #endregion

        async void btnWhyFullVersion_Clicked(object sender, EventArgs e)
        {
            ((Button)sender).IsEnabled = false;
            // Disabling animation makes OnDisappearingAnimationBeginAsync return at once, so this
            // page is gone before the next popup is pushed. The sender stays disabled until that
            // push completes, which blocks repeated taps.
            IsAnimationEnabled = false;

            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }

            GoProVersionPage goProPage = new GoProVersionPage ();
            // The next popup enters from the right and leaves to the left.
            ScaleAnimation animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            goProPage.Animation = animation;

            await PopupNavigation.Instance.PushAsync(goProPage, true);

            ((Button)sender).IsEnabled = true;
        }

        /// <summary>
        /// Behaves like tapping the close image.
        /// </summary>
        void btnOk_Clicked(object sender, EventArgs e)
        {
            ClosePopup();
        }

        async void btnPaidVersionChoses_Clicked(object sender, EventArgs e)
        {
            ((Button)sender).IsEnabled = false;
            IsAnimationEnabled = false;

            // Same sequence as btnWhyFullVersion_Clicked, but ends by pushing an
            // ActivateFullVersionPopup.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }

            ActivateFullVersionPopup activatePopup = new ActivateFullVersionPopup ();
            activatePopup.fromMenu = false;
            ScaleAnimation animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            activatePopup.Animation = animation;
            

            await PopupNavigation.Instance.PushAsync(activatePopup, true);

            ((Button)sender).IsEnabled = true;
        }
    }
}
