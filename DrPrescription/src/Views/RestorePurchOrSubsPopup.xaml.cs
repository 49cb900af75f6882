/*
 * Lets the user restore either a one-time full-version purchase or a 1, 3, 6 or 12 month
 * subscription from the app store through Plugin.InAppBilling. Each button handler disables its
 * button, loads add-ons from the presenter, finds the add-on by product id and calls
 * RestorePurchases or RestoreSubPurchases, which connect, query, acknowledge on Android and
 * disconnect. The helpers report back through their return value, the
 * purchaseConnected/subsConnected flags and, for subscriptions, the per-period end-date fields.
 * The handler then reads those to update Settings and the stored add-on. The remaining overrides
 * run entry and exit animations, and fromMenu hides the dismiss controls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using SpeedyMVP.Infrastructure.Views;
using DrPrescription.Presenters;
using DrPrescription.Helpers;
using DrPrescription.Resources;

using DrPrescription.Domain.Models;
using Plugin.Settings;
using Plugin.InAppBilling;
using Xamarin.Essentials;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestorePurchOrSubsPopup : PopupPage, IHealthManagerView
    {
        protected HealthManagerPresenter m_presenter;
        public virtual event EventHandler ViewPrepared;
        /// <summary>
        /// These four fields hold the subscription end dates worked out on Android by
        /// RestoreSubPurchases, one per period. They start at DateTime.MinValue, and the handlers
        /// pass them as the add-on StartDate. Each value stays on this popup instance between
        /// clicks, so a later restore of the same period overwrites it.
        /// </summary>
        DateTime endOneMonthDate = DateTime.MinValue;
        DateTime endThreeMonthsDate = DateTime.MinValue;
        DateTime endSixMonthsDate = DateTime.MinValue;
        DateTime endOneYearDate = DateTime.MinValue;

        public HealthManagerPresenter Presenter
        {
            // A new HealthManagerPresenter is built on every read of this property, so
            // GetAddOnsAsync and UpdateAddOn in one handler run on separate presenter instances.
            get { return new HealthManagerPresenter(this); }
        }

        public RestorePurchOrSubsPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These flags are cleared at the start of each restore helper and set only after
        /// ConnectAsync succeeds. A false result with the flag set means the store was reached but
        /// held no valid purchase. Only in that case do the handlers mark the add-on as not
        /// purchased; a network or connection failure leaves the stored state untouched.
        /// </summary>
        bool subsConnected = false;
        bool purchaseConnected = false;

        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();
            // -1 clears any fixed height left by the hide animation's HeightRequest steps, so the
            // frame sizes to its content again when the popup reopens.
            FrameContainer.HeightRequest = -1;

            // With animations off, controls go straight to their resting state, because
            // OnAppearingAnimationEndAsync returns early and would never bring them there.
            if (IsAnimationEnabled == false)
            {
                CloseImage.Rotation = 0;
                CloseImage.Scale = 1;
                CloseImage.Opacity = 1;
                btnOk.Scale = 1;
                btnOk.Opacity = 1;
                return;
            }

            // These starting values (tilted, shrunk to 30 percent and transparent) are what
            // OnAppearingAnimationEndAsync animates back to rotation 0, scale 1 and opacity 1.
            CloseImage.Rotation = 30;
            CloseImage.Scale = 0.3;
            CloseImage.Opacity = 0;
            btnOk.Scale = 0.3;
            btnOk.Opacity = 0;
        }

        protected override async Task OnAppearingAnimationEndAsync()
        {
            if (IsAnimationEnabled == false)
                return;

            // This first wait only adds a delay of about 200 ms before the controls animate in.
            await Task.WhenAll
            (
                new Func<Task>(async () =>
                {
                    await Task.Delay(200);
                    await Task.WhenAll();
                })()
            );
            // All five 250 ms animations run in parallel, so the close image and OK button settle
            // together; the close image uses a spring easing when scaling.
            await Task.WhenAll
            (
                CloseImage.FadeTo(1, 250),
                CloseImage.ScaleTo(1, 250, Easing.SpringOut),
                CloseImage.RotateTo(0, 250),
                btnOk.ScaleTo(1, 250),
                btnOk.FadeTo(1, 250)
            );
        }

        protected override async Task OnDisappearingAnimationBeginAsync()
        {
            if (IsAnimationEnabled == false)
                return;

            // The completion source lets this method wait for Animate, which reports its end only
            // through a callback.
            var taskSource = new TaskCompletionSource<bool>();
            double currentHeight = FrameContainer.Height;
            await Task.WhenAll
            (
                btnOk.FadeTo(0, 250)
            );
            // Animate steps HeightRequest from the current height down to 170 every 16 ms over 250
            // ms. The finished callback then waits a further 300 ms before completing the task, so
            // the popup is not removed until the shrink and the pause are done.
            FrameContainer.Animate("HideAnimation", (d) =>
            {
                FrameContainer.HeightRequest = d;
            }, currentHeight, 170,
            16, 250, null,
            new Action<double, bool>(async (d, b) =>
            {
                await Task.Delay(300);
                taskSource.TrySetResult(true);
            }));
            await taskSource.Task;
        }

        void OnCloseButtonTapped(object sender, EventArgs e)
        {
            ClosePopup();
        }

        protected override bool OnBackgroundClicked()
        {
            ClosePopup();
            // False tells the popup library not to close the page itself, since ClosePopup already
            // pops it.
            return false;
        }

        private async void ClosePopup()
        {
            // The count check avoids calling PopAsync on an empty popup stack. PopAsync removes
            // whichever popup is on top.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        private async void btnOk_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        private async void btnOnlyPdf_Clicked(object sender, EventArgs e)
        {

        }

        private async void btnOnlyBackup_Clicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows messages in a MsgAlertPopup that scales in from the right and out to the left,
        /// pushed above this popup. Three-argument calls in this class bind to the inherited page
        /// DisplayAlert instead.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            MsgAlertPopup popup = new MsgAlertPopup();
            ScaleAnimation animation = new ScaleAnimation()
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            popup.Animation = animation; 
            popup.title = title;
            popup.msg1 = msg;
            await Navigation.PushPopupAsync(popup);
        }

        /// <summary>
        /// Returns true when the store lists an in-app purchase with productId, and on Android only
        /// when any needed acknowledgement succeeded. purchaseConnected is cleared first so a
        /// caller can tell a failed connection from an empty result.
        /// </summary>
        private async Task<bool> RestorePurchases(string productId)
        {
            bool purchaseRestored = false;
            purchaseConnected = false;
            try
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    // This three-argument overload is the platform alert with an OK button, not
                    // the MsgAlertPopup helper.
                    await DisplayAlert(AppResource.NoInternetConnection, AppResource.MsgPleaseCheckInternetConnection, "OK");
                    // Returning from inside the try still runs the finally block, so
                    // DisconnectAsync is called even though no connection was opened.
                    return false;
                }
                // check purchase
                var connected = await CrossInAppBilling.Current.ConnectAsync();
                if (!connected)
                {
                    await DisplayAlert(AppResource.MsgUnableToConnect, AppResource.MsgUnableToConnecttoTheAppStore);
                    return false;
                }
                purchaseConnected = true;
                bool foundStuff = false;
                var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);
                // A null purchase list counts as no match through the ?? false fallback.
                if (purchases?.Any(p => p.ProductId == productId) ?? false)
                {
                    //user has this item
                    foundStuff = true;
                    purchaseRestored = true;
                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        //if android, let's acknowledge it
                        var purchase = purchases.FirstOrDefault(p => p.ProductId == productId);
                        // Only unacknowledged Android purchases are finalized; an acknowledged one
                        // keeps purchaseRestored true from the match above.
                        if (!purchase?.IsAcknowledged ?? true)
                        {
                            try
                            {
                                var purchaseconsumed = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                                // The result comes from the tuple whose first item equals this
                                // transaction id. If none matches, First throws and the inner
                                // catch sets the result to false.
                                if (purchaseconsumed.First(a => a.Item1 == purchase.TransactionIdentifier).Item2)
                                {
                                    purchaseRestored = true;
                                }
                                else
                                {
                                    purchaseRestored = false;
                                }
                            }
                            catch (Exception err)
                            {
                                purchaseRestored = false;
                                await DisplayAlert(AppResource.MsgError, AppResource.MsgUnableToRestorePurcahse + err?.ToString());
                            }
                        }
                    }
                }
                if (!foundStuff)
                {
                    purchaseRestored = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception outside the acknowledgement step shows two alerts in a row. The
                // method then returns whatever purchaseRestored held when the exception was
                // thrown.
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgIssueConnecting + ex?.ToString());
                await DisplayAlert("Uh Oh!", "Looks like something has gone wrong, please try again or tap on the Purchase button to attempt to restore this specific purchase.  Code: " + ex.Message);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
            return purchaseRestored;
        }

        /// <summary>
        /// Restores the newest subscription with productIdSub. periodinmounths is the subscription
        /// length in months and drives both the Android end-date calculation and the iOS expiry
        /// check.
        /// </summary>
        private async Task<bool> RestoreSubPurchases(string productIdSub, int periodinmounths)
        {
            bool purchaseRestored = false;
            // subsConnected is cleared first so the caller can tell a failed connection from a
            // store that simply holds no matching subscription.
            subsConnected = false;
            try
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    await DisplayAlert(AppResource.NoInternetConnection, AppResource.MsgPleaseCheckInternetConnection, "OK");
                    return false;
                }
                // check purchase
                var connected = await CrossInAppBilling.Current.ConnectAsync();
                if (!connected)
                {
                    await DisplayAlert(AppResource.MsgUnableToConnect, AppResource.MsgUnableToConnecttoTheAppStore);
                    return false;
                }
                subsConnected = true;
                var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.Subscription);
                if (purchases?.Any(p => (p.ProductId == productIdSub)) ?? false)
                {

                    // Sorting by TransactionDateUtc, newest first, makes prods[0] the latest
                    // transaction. The Any check above guarantees the list has at least one item.
                    var prods = purchases.Where(p => p.ProductId == productIdSub).OrderByDescending(i => i.TransactionDateUtc).ToList();
                    InAppBillingPurchase recentSub = prods[0];
                    if (recentSub == null)
                        return false;

                    //user has this item
                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        // The loop steps the transaction date forward one period at a time until
                        // it is no longer in the past. For example, a purchase 2 months and 15
                        // days ago with period 1 moves to 1 month 15 days ago, then 15 days ago,
                        // then 15 days ahead, and stops there. With period 3 the same purchase
                        // reaches 15 days ahead in one step.
                        var date = recentSub.TransactionDateUtc;
                        while (date < DateTime.UtcNow)
                            date = date.AddMonths(periodinmounths);
                        // Periods other than 1, 3, 6 or 12 store no end date, and the end-date
                        // fields keep their earlier values.
                        switch (periodinmounths)
                        {
                            case 1:
                                endOneMonthDate = date;
                                break;
                            case 3:
                                endThreeMonthsDate = date;
                                break;
                            case 6:
                                endSixMonthsDate = date;
                                break;
                            case 12:
                                endOneYearDate = date;
                                break;
                        }

                        //if android, let's acknowledge it
                        if (!recentSub?.IsAcknowledged ?? true)
                        {
                            try
                            {
                                var purchaseconsumed = await CrossInAppBilling.Current.FinalizePurchaseAsync(recentSub.TransactionIdentifier);
                                if (purchaseconsumed.First(a => a.Item1 == recentSub.TransactionIdentifier).Item2)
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
                                // An acknowledgement failure is shown but leaves purchaseRestored
                                // false.
                                await DisplayAlert(AppResource.MsgError, AppResource.MsgUnableToAcknowledge + ex?.ToString());
                            }
                        }
                        else
                        {
                            // An already-acknowledged subscription counts as restored. The caller
                            // then shows its own success alert after this one.
                            purchaseRestored = true;
                            await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgSubscriptionAlreadyActivated);
                        }
                    }
                    else
                    {
                        //ios
                        if (recentSub.TransactionDateUtc.AddMonths(periodinmounths) > DateTime.UtcNow)
                        {
                            purchaseRestored = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
            return purchaseRestored;
        }

        private async void btnActivateFull_Clicked(object sender, EventArgs e)
        {
            //buy full versions
            btnActivateFull.IsEnabled = false;
            var productfullId = AppConstants.ActivateFullVersionProductId;
            var addons = await Presenter.GetAddOnsAsync();
            var subfull = addons.Where(g => g.ProductId == productfullId).FirstOrDefault();
            // If the presenter's add-on list has no entry for this product id, nothing is queried
            // and the method only re-enables the button.
            if (subfull != null)
            {
                bool restoreFullSuccess = await RestorePurchases(productfullId);

                if (restoreFullSuccess)
                {
                    Settings.HasPaidForFullAddIn = true;
                    // Success writes the purchase both to Settings and to the stored add-on, using
                    // this Period value for the full version.
                    Presenter.UpdateAddOn(new AddOn() { AddOnId = subfull.AddOnId, IsPurchased = true, ProductId = productfullId, Period = 100000 });
                    await DisplayAlert(AppResource.MsgSuccess, AppResource.MsgPurchaseIsRESTORED);
                }
                else if (purchaseConnected)
                {
                    Settings.HasPaidForFullAddIn = false;
                    Presenter.UpdateAddOn(new AddOn() { AddOnId = subfull.AddOnId, IsPurchased = false, ProductId = productfullId, Period = 0 });
                    await DisplayAlert("Hmmmm!", AppResource.MsgLooksLike);
                }
            }
            btnActivateFull.IsEnabled = true;
        }

        private async void btnOnlyPatients_Clicked(object sender, EventArgs e)
        {

        }

        private async void btnSubOneMonth_Clicked(object sender, EventArgs e)
        {
            //buy subscription one month
            btnSubOneMonth.IsEnabled = false;
            var productIdSubOneMonth = AppConstants.SubOneMonthProductId;
            var addons = await Presenter.GetAddOnsAsync();
            var subOneMonth = addons.Where(g => g.ProductId == productIdSubOneMonth).FirstOrDefault();
            if (subOneMonth != null)
            {
                try
                {
                    // The 1-month subscription flow is repeated by the 3, 6 and 12 month handlers
                    // below, each with its own product id, period, Settings flag and end-date
                    // field.
                    bool restoreSubOneMonthSuccess = await RestoreSubPurchases(productIdSubOneMonth, 1);
                    if (restoreSubOneMonthSuccess)
                    {
                        Settings.HasPaidForSub1Month = true;
                        // StartDate receives the end date that RestoreSubPurchases computed on
                        // Android. On iOS that field is never set and stays DateTime.MinValue.
                        Presenter.UpdateAddOn(new AddOn() { AddOnId = subOneMonth.AddOnId, IsPurchased = true, ProductId = productIdSubOneMonth, StartDate = endOneMonthDate, Period = 1 });
                        await DisplayAlert(AppResource.MsgSuccess, AppResource.SubscriptionOneMonthIsRESTORED);
                    }
                    else if (subsConnected)
                    {
                        Settings.HasPaidForSub1Month = false;
                        Presenter.UpdateAddOn(new AddOn() { AddOnId = subOneMonth.AddOnId, IsPurchased = false, ProductId = productIdSubOneMonth, Period = 0 });
                        await DisplayAlert("Hmmmm!", AppResource.MsgLooksLike);
                    }
                }
                catch (Exception ex)
                {
                    // Only this handler shows exceptions to the user; the 3, 6 and 12 month
                    // handlers catch them silently.
                    await DisplayAlert(AppResource.MsgError, ex.Message);
                }
                finally
                {
                    // RestoreSubPurchases has already disconnected in its own finally block, so
                    // this second DisconnectAsync runs after the connection is closed.
                    if (CrossInAppBilling.Current != null)
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                    }
                }
            }
            btnSubOneMonth.IsEnabled = true;
        }

        private async void btnSubThreeMonths_Clicked(object sender, EventArgs e)
        {
            btnSubThreeMonths.IsEnabled = false;
            var productIdSubThreeMonth = AppConstants.SubThreeMonthsProductId;
            var addons = await Presenter.GetAddOnsAsync();
            var subThreeMonth = addons.Where(g => g.ProductId == productIdSubThreeMonth).FirstOrDefault();
            if (subThreeMonth != null)
            {
                try
                {
                    // Period 3 selects endThreeMonthsDate in RestoreSubPurchases, which is then
                    // written as this add-on's StartDate.
                    bool restoreSubThreeMonthSuccess = await RestoreSubPurchases(productIdSubThreeMonth, 3);
                    if (restoreSubThreeMonthSuccess)
                    {
                        Settings.HasPaidForSub3Months = true;
                        Presenter.UpdateAddOn(new AddOn() { AddOnId = subThreeMonth.AddOnId, IsPurchased = true, ProductId = productIdSubThreeMonth, StartDate = endThreeMonthsDate, Period = 3 });
                        await DisplayAlert(AppResource.MsgSuccess, AppResource.SubscriptionThreeMonthIsRESTORED);
                    }
                    else if (subsConnected)
                    {
                        Settings.HasPaidForSub3Months = false;
                        Presenter.UpdateAddOn(new AddOn() { AddOnId = subThreeMonth.AddOnId, IsPurchased = false, ProductId = productIdSubThreeMonth, Period = 0 });
                        await DisplayAlert("Hmmmm!", AppResource.MsgLooksLike);
                    }
                }
                catch (Exception)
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
            btnSubThreeMonths.IsEnabled = true;
        }

        private async void btnSubSixMonths_Clicked(object sender, EventArgs e)
        {
            btnSubSixMonths.IsEnabled = false;
            var productIdSubSixMonth = AppConstants.SubSixMonthsProductId;
            var addons = await Presenter.GetAddOnsAsync();
            var subsixMonth = addons.Where(g => g.ProductId == productIdSubSixMonth).FirstOrDefault();
            if (subsixMonth != null)
            {
                try
                {
                    // Period 6 selects endSixMonthsDate in RestoreSubPurchases, which is then
                    // written as this add-on's StartDate.
                    bool restoreSubSixMonthSuccess = await RestoreSubPurchases(productIdSubSixMonth, 6);
                    if (restoreSubSixMonthSuccess)
                    {
                        Settings.HasPaidForSub6Months = true;
                        Presenter.UpdateAddOn(new AddOn() { AddOnId = subsixMonth.AddOnId, IsPurchased = true, ProductId = productIdSubSixMonth, StartDate = endSixMonthsDate, Period = 6 });
                        await DisplayAlert(AppResource.MsgSuccess, AppResource.SubscriptionSixMonthIsRESTORED);
                    }
                    else if (subsConnected)
                    {
                        Settings.HasPaidForSub6Months = false;
                        Presenter.UpdateAddOn(new AddOn() { AddOnId = subsixMonth.AddOnId, IsPurchased = false, ProductId = productIdSubSixMonth, Period = 0 });
                        await DisplayAlert("Hmmmm!", AppResource.MsgLooksLike);
                    }
                }
                catch (Exception)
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
            btnSubSixMonths.IsEnabled = true;
        }

        private async void btnSubOneYear_Clicked(object sender, EventArgs e)
        {
            btnSubOneYear.IsEnabled = false;
            var productIdSubOneYear = AppConstants.SubOneYearProductId;
            var addons = await Presenter.GetAddOnsAsync();
            var subOneYear = addons.Where(g => g.ProductId == productIdSubOneYear).FirstOrDefault();
            if (subOneYear != null)
            {
                try
                {
                    // Period 12 selects endOneYearDate in RestoreSubPurchases, and the Android
                    // end-date loop steps forward a year at a time.
                    bool restoreSubOneYearSuccess = await RestoreSubPurchases(productIdSubOneYear, 12);
                    if (restoreSubOneYearSuccess)
                    {
                        Settings.HasPaidForSubOneYear = true;
                        Presenter.UpdateAddOn(new AddOn() { AddOnId = subOneYear.AddOnId, IsPurchased = true, ProductId = productIdSubOneYear, StartDate = endOneYearDate, Period = 12 });
                        await DisplayAlert(AppResource.MsgSuccess, AppResource.Subscription12MonthIsRESTORED);
                    }
                    else if (subsConnected)
                    {
                        Settings.HasPaidForSubOneYear = false;
                        Presenter.UpdateAddOn(new AddOn() { AddOnId = subOneYear.AddOnId, IsPurchased = false, ProductId = productIdSubOneYear, Period = 0 });
                        await DisplayAlert("Hmmmm!", AppResource.MsgLooksLike);
                    }
                }
                catch (Exception)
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
            btnSubOneYear.IsEnabled = true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // When fromMenu is set, the OK button and close image are hidden, so the popup can
            // only be dismissed by tapping the background. Otherwise both are made visible again,
            // because the page may be shown more than once.
            if (this.fromMenu)
            {
                btnOk.IsVisible = false;
                CloseImage.IsVisible = false;
                return;
            }
            else
            {
                btnOk.IsVisible = true;
                CloseImage.IsVisible = true;
            }
        }

        /// <summary>
        /// Set this before the popup appears; OnAppearing reads it every time the page is shown.
        /// </summary>
        public bool fromMenu { get; set; }
    }
}
