/*
 * Popup page that sells the full version and four subscription lengths through
 * Plugin.InAppBilling, records each outcome in a Settings flag, and animates its own entry and
 * exit. The subscription buttons go through MakePurchase, which checks connectivity and store
 * support, connects, buys and always disconnects. Afterwards the button handler finalizes the
 * purchase and sets the matching flag. The full-version button repeats those steps inline so it
 * can show localized store error messages. Every message goes through the private DisplayAlert,
 * which stacks an MsgAlertPopup on the Rg popup stack. OnAppearing reads fromMenu and the
 * full-version flag to decide which controls are visible.
 */
using DrPrescription.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Plugin.InAppBilling;
namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivateFullVersionPopup : PopupPage, IHealthManagerView
    {
        protected HealthManagerPresenter m_presenter;

        /// <summary>
        /// Read only in OnAppearing, so it has to be set before the popup is pushed. When true, the
        /// OK button and close image are hidden.
        /// </summary>
        public bool fromMenu { get; set; }
        public ActivateFullVersionPopup()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Runs before the appearing animation. It sets the start values that
		/// OnAppearingAnimationEndAsync animates, or the final values when animation is off.
		/// </summary>
		protected override void OnAppearingAnimationBegin()
		{
			base.OnAppearingAnimationBegin();
			// Clears any fixed height left by OnDisappearingAnimationBeginAsync, which shrinks
			// HeightRequest toward 170, so a reused page gets its natural size back.
			FrameContainer.HeightRequest = -1d;
			// With animation disabled, the end state is applied at once and nothing else is set
			// up. The end-animation method also returns early in that case.
			if (!IsAnimationEnabled) { CloseImage.Rotation = 0; CloseImage.Scale = 1; CloseImage.Opacity = 1; btnOk.Scale = 1; btnOk.Opacity = 1; return; }
			// Start state for the entrance: the close image is tilted 30 degrees, and both it and
			// the OK button are at 30% scale and fully transparent.
			CloseImage.Rotation = 30; CloseImage.Scale = 0.3; CloseImage.Opacity = 0; btnOk.Scale = 0.3; btnOk.Opacity = 0;
		}

		protected override async Task OnAppearingAnimationEndAsync()
		{
			if (!IsAnimationEnabled) return;
			// The lambda waits 200 ms and then awaits an empty WhenAll, which completes at once.
			// The net effect is a 200 ms pause before the controls animate in.
			await Task.WhenAll(
				new Func<Task>(async () => { await Task.Delay(200); await Task.WhenAll(); })()
			);
			// All five animations run together for 250 ms, so the image fades, springs to full
			// size and rotates back to 0 while the button grows and fades in.
			await Task.WhenAll(
								CloseImage.FadeTo(1, 250),
								CloseImage.ScaleTo(1, 250, Easing.SpringOut),
								CloseImage.RotateTo(0, 250),
								btnOk.ScaleTo(1, 250),
				btnOk.FadeTo(1, 250)
			);
		}

		protected override async Task OnDisappearingAnimationBeginAsync()
		{
			// The TaskCompletionSource lets this method wait on Animate, which reports completion
			// by callback instead of returning a task.
			if (!IsAnimationEnabled) return;

			var taskSource = new TaskCompletionSource<bool>();
			// The current height is captured before any change so the height animation starts from
			// the rendered size.
			double currentHeight = FrameContainer.Height;
			await Task.WhenAll(
								btnOk.FadeTo(0, 250)
		);

			// Animates HeightRequest from the current height to 170 in steps every 16 ms over 250
			// ms. The finished callback waits a further 300 ms and then completes taskSource. The
			// popup therefore stays in place until roughly 550 ms after the shrink begins.
			FrameContainer.Animate(
				"HideAnimation",
				d => { FrameContainer.HeightRequest = d; },
				currentHeight,
				170,
				16u,
				250u
			, finished: async (d, b) =>
				 {
					 await Task.Delay(300);
					 taskSource.TrySetResult(true);
				 });

			// Awaiting the source holds up the plugin's removal of the page until the finished
			// callback has run.
			await taskSource.Task;
		}

		private void OnCloseButtonTapped(object sender, EventArgs e)
		{
			ClosePopup();
		}

		/// <summary>
		/// ClosePopup removes the page itself. Returning false stops the plugin from also closing
		/// it on a background tap.
		/// </summary>
		protected override bool OnBackgroundClicked()
		{
			ClosePopup();
			return false;
		}

		/// <summary>
		/// PopAsync removes the topmost popup. If an alert from DisplayAlert is still open, that
		/// alert is closed instead of this page. The count check avoids popping an empty stack.
		/// </summary>
		private async void ClosePopup()
		{
			if (PopupNavigation.Instance.PopupStack.Count > 0)
			{
				await PopupNavigation.Instance.PopAsync(true);
			}
		}

		private async void btnOk_Clicked(object sender, EventArgs e)
		{
			if (PopupNavigation.Instance.PopupStack.Count > 0)
			{
				await PopupNavigation.Instance.PopAsync(true);
			}
		}

        /// <summary>
        /// Shared purchase step for the subscription buttons. It returns null with no alert when
        /// there is no internet access or when ConnectAsync reports failure. It returns null after
        /// an alert when billing is unsupported or any exception is thrown. Otherwise it returns
        /// whatever PurchaseAsync produced, and the caller must finalize that purchase.
        /// </summary>
        public async Task<InAppBillingPurchase> MakePurchase(ItemType purchasetype, string productId)
        {
            InAppBillingPurchase purchase = null;
            try
            {
                // Only NetworkAccess.Internet is accepted. Local-only or constrained access counts
                // as offline.
                if (Xamarin.Essentials.Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
                {
                    return null;
                }
                if (CrossInAppBilling.IsSupported == false)
                {
                    await DisplayAlert(string.Empty, AppResource.CrossInAppBillingNotSupported);
                    return null;
                }
                var billing = CrossInAppBilling.Current;
                // The finally block below runs on every exit, including the early returns.
                // DisconnectAsync is therefore called even when ConnectAsync was never reached.
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    return null;
                }
                purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, purchasetype);
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                string explaination = string.Empty;
                // Maps each purchase error to a fixed English label, not a localized resource. Any
                // enum value missing from the switch leaves the text empty, and no alert is shown.
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable: explaination = "AppStoreUnavailable.";
                        break;
                    case PurchaseError.BillingUnavailable:
                        explaination = "BillingUnavailable";
                        break;
                    case PurchaseError.PaymentInvalid:
                        explaination = "PaymentInvalid";
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        explaination = "PaymentNotAllowed.";
                        break;
                    case PurchaseError.ProductRequestFailed:
                        explaination = "ProductRequestFailed";
                        break;
                    case PurchaseError.ServiceUnavailable:
                        explaination = "ServiceUnavailable";
                        break;
                    case PurchaseError.UserCancelled:
                        explaination = "UserCancelled.";
                        break;
                    case PurchaseError.RestoreFailed:
                        explaination = "RestoreFailed";
                        break;
                    case PurchaseError.InvalidProduct:
                        explaination = "InvalidProduct";
                        break;
                    case PurchaseError.DeveloperError:
                        explaination = "DError";
                        break;
                    case PurchaseError.ItemUnavailable:
                        explaination = "ItemUnavailable";
                        break;
                    case PurchaseError.GeneralError:
                        explaination = "GeneralError";
                        break;
                }
                if (!string.IsNullOrWhiteSpace(explaination))
                {
                    await DisplayAlert(AppResource.MsgError, explaination);
                }
            }
            catch (Exception ex)
            {
                // Any other exception is shown with its raw message, and purchase stays null.
                await DisplayAlert(AppResource.MsgError, ex.Message);
            }
            finally
            {
                if (CrossInAppBilling.Current != null)
                    await CrossInAppBilling.Current.DisconnectAsync();
            }

            return purchase;
        }

        private void btnOnlyPdf_Clicked(object sender, EventArgs e)
        { 
        }

        private void btnOnlyBackup_Clicked(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Pushes a new MsgAlertPopup that scales in from the right and out to the left. The
        /// returned task completes once the push is done, not when the user dismisses the alert.
        /// Several calls in a row therefore stack several alerts.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            MsgAlertPopup msgpopuppage = new MsgAlertPopup();
            ScaleAnimation animation = new ScaleAnimation() { PositionIn = MoveAnimationOptions.Right, PositionOut = MoveAnimationOptions.Left };
            msgpopuppage.Animation = animation;
            msgpopuppage.title = title;
            msgpopuppage.msg1 = msg;
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(msgpopuppage);
        }

        /// <summary>
        /// Buys the one-time full-version product. The button stays disabled while this runs. Each
        /// early return re-enables it, and so does the last line.
        /// </summary>
        private async void btnActivateFull_Clicked(object sender, EventArgs e)
        {
            btnActivateFull.IsEnabled = false;
            var fullPid = AppConstants.ActivateFullVersionProductId;
            
            try
            {
                if (Xamarin.Essentials.Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
                {
                    await DisplayAlert(AppResource.MsgWarning, AppResource.NoInternetConnection);
                    btnActivateFull.IsEnabled = true;
                    return;
                }
                
                if (CrossInAppBilling.IsSupported == false)
                {
                    await DisplayAlert(string.Empty, AppResource.CrossInAppBillingNotSupported);
                    btnActivateFull.IsEnabled = true;
                    return;
                }
                // Unlike MakePurchase, a failed connection here shows a warning instead of failing
                // silently.
                var connected = await CrossInAppBilling.Current.ConnectAsync(true);
                if (connected == false)
                {
                    btnActivateFull.IsEnabled = true;
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgCouldNotConnectToStoreService);
                    return;
                }
                InAppBillingPurchase purchase = null;
                InAppBillingPurchase checkpurchase = await CrossInAppBilling.Current.PurchaseAsync(fullPid, ItemType.InAppPurchase);
                purchase = checkpurchase;
                
                // A null result is treated as not purchased and clears the full-version flag.
                if (purchase == null)
                {
                    Settings.HasPaidForFullAddIn = false;
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDidNotPurchace);
                }
                else if (purchase.State == PurchaseState.Purchased)
                {
                    var productId = purchase.Id;
                    var transactionIdentifier = purchase.PurchaseToken;
                    var state = purchase.State;
                    try
                    {
                        // This repeats the check from the enclosing branch, so it is always true
                        // here.
                        if (purchase.State == PurchaseState.Purchased)
                        {
                            // Finalizes the transaction and selects the result entry whose Item1
                            // equals the transaction identifier. First throws if no entry matches,
                            // and that exception lands in the inner catch.
                            var Ability = (await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier)).First(a => a.Item1 == purchase.TransactionIdentifier);
                            // The var pattern matches any value, so the condition depends only on
                            // Item2, the finalize success flag.
                            if (Ability is var _ && Ability.Item2)
                            {
                                Settings.HasPaidForFullAddIn = true;
                                await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgPurchased);
                            }
                            else
                            {
                                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgDidNotPurchace);
                            }
                        }
                    }
                    catch (Exception acc)
                    {
                        // Errors while finalizing are caught here and shown with the
                        // MsgUnableToAcknowledge prefix, so they never reach the outer error
                        // switch.
                        await DisplayAlert(AppResource.MsgError, AppResource.MsgUnableToAcknowledge + acc.Message);
                    }
                    
                }
                else
                {
                    // A purchase in any state other than Purchased, such as pending, is sent
                    // through the outer handler and reported with the general-error message.
                    throw new InAppBillingPurchaseException(PurchaseError.GeneralError);
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                string explaination = string.Empty;
                // Same mapping as in MakePurchase, but with localized AppResource texts. An
                // unmatched error value shows nothing.
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable: explaination = AppResource.MsgAppStoreUnavailable;
                        break;
                    case PurchaseError.BillingUnavailable:
                        explaination = AppResource.MsgBillingUnavailable;
                        break;
                    case PurchaseError.PaymentInvalid:
                        explaination = AppResource.MsgPaymentInvalid;
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        explaination = AppResource.MsgPaymentNotAllowed;
                        break;
                    case PurchaseError.ProductRequestFailed:
                        explaination = AppResource.MsgProductRequestFailed;
                        break;
                    case PurchaseError.ServiceUnavailable:
                        explaination = AppResource.MsgServiceUnavailable;
                        break;
                    case PurchaseError.UserCancelled:
                        explaination = AppResource.MsgUserCancelled;
                        break;
                    case PurchaseError.RestoreFailed:
                        explaination = AppResource.MsgRestoreFailed;
                        break;
                    case PurchaseError.InvalidProduct:
                        explaination = AppResource.MsgInvalidProduct;
                        break;
                    case PurchaseError.DeveloperError:
                        explaination = AppResource.MsgDeveloperError;
                        break;
                    case PurchaseError.ItemUnavailable:
                        explaination = AppResource.MsgItemUnavailable;
                        break;
                    case PurchaseError.GeneralError:
                        explaination = AppResource.MsgGeneralError;
                        break;
                }
                if (!string.IsNullOrWhiteSpace(explaination))
                {
                    await DisplayAlert(AppResource.MsgError, explaination);
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert(AppResource.MsgError, ex.Message);
            }
            finally
            {
                if (CrossInAppBilling.Current != null)
                    await CrossInAppBilling.Current.DisconnectAsync();
            }
            // This runs after every path, including a purchase that just succeeded. In that case
            // the "already activated" warning appears straight after the success alert, stacked on
            // top of it.
            if (Settings.HasPaidForFullAddIn)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgPDFAlreadyActivated);
            }
            btnActivateFull.IsEnabled = true;
        }

        private async void btnOnlyPatients_Clicked(object sender, EventArgs e)
        {
            
        }

        private async void btnActivateRestore_Clicked(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// One-month subscription. MakePurchase does the connect-and-buy step, and this handler
        /// finalizes the purchase and sets HasPaidForSub1Month. The three-month, six-month and
        /// one-year handlers below follow the same steps with their own product id, flag and
        /// messages.
        /// </summary>
        private async void btnSubOneMonth_Clicked(object sender, EventArgs e)
        {

            btnSubOneMonth.IsEnabled = false;
            var subscriptionId = AppConstants.SubOneMonthProductId;
            try
            {
                // A null result covers every failure in MakePurchase. That includes offline and
                // user-cancelled cases, each of which has already shown its own alert, or none. It
                // then also leads to the "did not subscribe" warning.
                var purchase = await MakePurchase(ItemType.Subscription, subscriptionId);
                if(purchase == null)
                {
                    Settings.HasPaidForSub1Month = false;
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgConnectedButDidNotSubscribeForOneMonth);
                }
                else
                {
                    var productId = purchase.Id;
                    var transactionIdentifier = purchase.PurchaseToken;
                    var state = purchase.State;
                    // A non-null purchase that is not in the Purchased state falls through with no
                    // message and no change to the flag.
                    if(purchase.State == PurchaseState.Purchased)
                    {
                        // FirstOrDefault is used here instead of First, so a missing match does
                        // not throw at this call. The branch still depends only on Item2, because
                        // the var pattern always matches.
                        var Ability = (await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier)).FirstOrDefault(a => a.Item1 == purchase.TransactionIdentifier);
                        if (Ability is var _ && Ability.Item2)
                        {
                            Settings.HasPaidForSub1Month = true;
                            await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSuccessSubscriptionForOneMonthAndAcknowledged);
                        }
                        else
                        {
                            await DisplayAlert(AppResource.MsgWarning, AppResource.MsgConnectedButDidNotSubscribeForOneMonth);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Catches anything thrown while finalizing, since MakePurchase has already handled
                // its own exceptions.
                await DisplayAlert(AppResource.MsgError, ex.Message);
            }
            // This runs on every path, so after a successful subscription it adds an "already
            // activated" warning on top of the success alert.
            if (Settings.HasPaidForSub1Month)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSubscriptionAlreadyActivated);
            }
            btnSubOneMonth.IsEnabled = true;
        }

        private async void btnSubThreeMonths_Clicked(object sender, EventArgs e)
        {
            
            btnSubThreeMonths.IsEnabled = false;
            var subscriptionId = AppConstants.SubThreeMonthsProductId;
            try
            {
                // MakePurchase returns null for every failure, so the warning below follows any
                // alert MakePurchase has already shown.
                var purchase = await MakePurchase(ItemType.Subscription, subscriptionId);
                if(purchase == null)
                {
                    Settings.HasPaidForSub3Months = false;
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgConnectedButDidNotSubscribeForThreeMonths);
                }
                else
                {
                    var productId = purchase.Id;
                    var transactionIdentifier = purchase.PurchaseToken;
                    var state = purchase.State;
                    if(purchase.State == PurchaseState.Purchased)
                    {
                        // Finalizes the three-month purchase. The success branch depends only on
                        // Item2 of the matching entry.
                        var Ability = (await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier)).FirstOrDefault(a => a.Item1 == purchase.TransactionIdentifier);
                        if (Ability is var _ && Ability.Item2)
                        {
                            Settings.HasPaidForSub3Months = true;
                            await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSuccessSubscriptionForThreeMonthsAndAcknowledged);
                        }
                        else
                        {
                            await DisplayAlert(AppResource.MsgWarning, AppResource.MsgConnectedButDidNotSubscribeForThreeMonths);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                await DisplayAlert(AppResource.MsgError, ex.Message);
            }
            // As in the one-month handler, this follows any outcome that leaves the three-month
            // flag set, including a fresh success.
            if (Settings.HasPaidForSub3Months)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSubscriptionAlreadyActivated);
            }
            btnSubThreeMonths.IsEnabled = true;
        }

        private async void btnSubSixMonths_Clicked(object sender, EventArgs e)
        {
            btnSubSixMonths.IsEnabled = false;
            var subscriptionId = AppConstants.SubSixMonthsProductId;
            try
            {
                // Same flow with the six-month product id. A null result clears
                // HasPaidForSub6Months.
                var purchase = await MakePurchase(ItemType.Subscription, subscriptionId);
                if(purchase == null)
                {
                    Settings.HasPaidForSub6Months = false;
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgConnectedButDidNotSubscribeForSixMonths);
                }
                else
                {
                    var productId = purchase.Id;
                    var transactionIdentifier = purchase.PurchaseToken;
                    var state = purchase.State;
                    if(purchase.State == PurchaseState.Purchased)
                    {
                        // Finalizes the six-month purchase. The flag is set only when Item2 of the
                        // matching entry is true.
                        var Ability = (await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier)).FirstOrDefault(a => a.Item1 == purchase.TransactionIdentifier);
                        if (Ability is var _ && Ability.Item2)
                        {
                            Settings.HasPaidForSub6Months = true;
                            await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSuccessSubscriptionForSixMonthsAndAcknowledged);
                        }
                        else
                        {
                            await DisplayAlert(AppResource.MsgWarning, AppResource.MsgConnectedButDidNotSubscribeForSixMonths);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                await DisplayAlert(AppResource.MsgError, ex.Message);
            }
            // Shown after success as well as when the six-month flag was already set.
            if (Settings.HasPaidForSub6Months)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSubscriptionAlreadyActivated);
            }
            btnSubSixMonths.IsEnabled = true;
        }

        private async void btnSubOneYear_Clicked(object sender, EventArgs e)
        {
            btnSubOneYear.IsEnabled = false;
            var subscriptionId = AppConstants.SubOneYearProductId;
            try
            {
                // Same flow with the one-year product id. A null result clears
                // HasPaidForSubOneYear.
                var purchase = await MakePurchase(ItemType.Subscription, subscriptionId);
                if(purchase == null)
                {
                    Settings.HasPaidForSubOneYear = false;
                    await DisplayAlert(AppResource.MsgWarning, AppResource.MsgConnectedButDidNotSubscribeFor12Months);
                }
                else
                {
                    var productId = purchase.Id;
                    var transactionIdentifier = purchase.PurchaseToken;
                    var state = purchase.State;
                    if(purchase.State == PurchaseState.Purchased)
                    {
                        // Finalizes the one-year purchase. Only a true Item2 sets the flag.
                        var Ability = (await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier)).FirstOrDefault(a => a.Item1 == purchase.TransactionIdentifier);
                        if (Ability is var _ && Ability.Item2)
                        {
                            Settings.HasPaidForSubOneYear = true;
                            await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSuccessSubscriptionFor12MonthsAndAcknowledged);
                        }
                        else
                        {
                            await DisplayAlert(AppResource.MsgWarning, AppResource.MsgConnectedButDidNotSubscribeFor12Months);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                await DisplayAlert(AppResource.MsgError, ex.Message);
            }
            // Shown after success as well as when the one-year flag was already set.
            if (Settings.HasPaidForSubOneYear)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSubscriptionAlreadyActivated);
            }
            btnSubOneYear.IsEnabled = true;
        }

        /// <summary>
        /// Visibility is worked out again on every appearance, so changes to fromMenu or the
        /// full-version flag between showings take effect.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // When the popup is opened from the menu, the close controls are hidden, and
            // ClosePopup is reachable only through the background tap.
            if (fromMenu)
            {
                btnOk.IsVisible = false;
                CloseImage.IsVisible = false;
            }
            else
            {
                btnOk.IsVisible = true;
                CloseImage.IsVisible = true;
            }
            // Once the full version is owned, the four subscription rows are hidden. They are not
            // shown again on this path if the flag later becomes false.
            if (Settings.HasPaidForFullAddIn)
            {   
                stackonemonth.IsVisible = false;
                stackthreemonths.IsVisible = false;
                stacksixmonths.IsVisible = false;
                stackoneyear.IsVisible = false;
            }
            
        }
        /// <summary>
        /// Each read builds a new presenter with this page as its view, so callers do not share
        /// presenter state between reads.
        /// </summary>
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        public virtual event EventHandler ViewPrepared;
    }
}
