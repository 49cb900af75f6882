/*
 * Drives the app's buy and restore popups and its weekly purchase re-check through the host, then
 * checks three places: the billing store's purchases, the five paid flags in Settings, and the
 * AddOn rows. A test first seeds the store with AddStorePurchase, opens a popup from the menu,
 * clicks a named button and collects the resulting alerts with Ui.TakeAlerts, which also closes
 * them. The billing store and Settings are static and shared by every test, so the constructor and
 * Dispose both empty the store and put network access back to Internet. The Database collection
 * keeps xUnit from running these tests in parallel with other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrPrescription.Domain.Models;
using DrPrescription.Host;
using DrPrescription.Models;
using DrPrescription.Resources;
using DrPrescription.Views;
using Microsoft.Data.Sqlite;
using Plugin.InAppBilling;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.Purchase
{
    /// <summary>
    /// Buying the full version or a subscription (menu → ActivateFullVersionPopup), restoring them (menu →
    /// RestorePurchOrSubsPopup) and the weekly re-check (MenuPage.StartupAsync), against the billing stand-in,
    /// which holds no purchase but those a test puts in it.
    /// </summary>
    [Collection("Database")]
    public class PurchaseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty data folder
        /// named by a 32-digit hex GUID.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "drp-purchase-" + Guid.NewGuid().ToString("N"));

        public PurchaseTests()
        {
            // The store outlives each test instance, so purchases a previous test added would
            // otherwise be found by this one.
            CrossInAppBilling.Current.RemoveStorePurchases();
            Connectivity.NetworkAccess = NetworkAccess.Internet;
        }

        /// <summary>
        /// Stops the host first, then clears the SQLite pools so no pooled connection holds the
        /// database file open while its folder is deleted; an IOException on delete is swallowed.
        /// </summary>
        public void Dispose()
        {
            HostPlatform.Stop();
            CrossInAppBilling.Current.RemoveStorePurchases();
            Connectivity.NetworkAccess = NetworkAccess.Internet;
            SqliteConnection.ClearAllPools();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        #region Helpers

        /// <summary>
        /// Reads through the menu's presenter, so it only works while the host is started.
        /// </summary>
        static AddOn Row(string productId)
        {
            return HostPlatform.Menu.Presenter.GetAddOnByProductId(productId);
        }

        static InAppBillingPurchase StorePurchase(string productId, ItemType type)
        {
            // Blocks on the async call; Single throws unless exactly one purchase of that type has
            // the id, so it also asserts there is exactly one.
            return CrossInAppBilling.Current.GetPurchasesAsync(type).Result.Single(p => p.ProductId == productId);
        }

        static bool[] PaidFlags()
        {
            // Index 0 is the full version and indexes 1 to 4 are the subscriptions, shortest
            // first, matching the order of SubButtons, SubIds and SubStacks; the tests compare
            // whole arrays in this order.
            return new[] { Settings.HasPaidForFullAddIn, Settings.HasPaidForSub1Month, Settings.HasPaidForSub3Months, Settings.HasPaidForSub6Months, Settings.HasPaidForSubOneYear };
        }

        /// <summary>
        /// These three arrays run in parallel: the same index names the same subscription's button,
        /// product id and layout stack.
        /// </summary>
        static readonly string[] SubButtons = { "btnSubOneMonth", "btnSubThreeMonths", "btnSubSixMonths", "btnSubOneYear" };
        static readonly string[] SubIds = { AppConstants.SubOneMonthProductId, AppConstants.SubThreeMonthsProductId, AppConstants.SubSixMonthsProductId, AppConstants.SubOneYearProductId };
        static readonly string[] SubStacks = { "stackonemonth", "stackthreemonths", "stacksixmonths", "stackoneyear" };

        #endregion Helpers

        /// <summary>
        /// With an empty store, every purchase attempt fails and no flag is set.
        /// </summary>
        [Fact]
        public void UnpaidStoreRefusesTheFullVersionAndEverySubscription()
        {
            HostPlatform.Start(folder);
            Ui.OpenFromMenu(MenuItemType.ProVersion);
            var popup = HostPlatform.FindPopup<ActivateFullVersionPopup>();

            Ui.Click(popup, "btnActivateFull");
            // The full version gives a single error alert, while each subscription below gives
            // two: an error with a literal text, then a warning naming that period.
            Assert.Equal(new[] { AppResource.MsgError + " | " + AppResource.MsgPaymentNotAllowed }, Ui.TakeAlerts());

            string[] refused =
            {
                AppResource.MsgConnectedButDidNotSubscribeForOneMonth, AppResource.MsgConnectedButDidNotSubscribeForThreeMonths,
                AppResource.MsgConnectedButDidNotSubscribeForSixMonths, AppResource.MsgConnectedButDidNotSubscribeFor12Months
            };
            for (int i = 0; i < SubButtons.Length; i++)
            {
                Ui.Click(popup, SubButtons[i]);
                Assert.Equal(new[] { AppResource.MsgError + " | PaymentNotAllowed.", AppResource.MsgWarning + " | " + refused[i] }, Ui.TakeAlerts());
            }

            // Assert.False is passed as the check to apply to each flag.
            Assert.All(PaidFlags(), Assert.False);
            // The refused attempts leave the store without any purchase of either type.
            Assert.Empty(CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase).Result);
            Assert.Empty(CrossInAppBilling.Current.GetPurchasesAsync(ItemType.Subscription).Result);
        }

        [Fact]
        public void BoughtFullVersionIsFinalisedAndHidesTheSubscriptions()
        {
            HostPlatform.Start(folder);
            CrossInAppBilling.Current.AddStorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase, DateTime.UtcNow);
            Ui.OpenFromMenu(MenuItemType.ProVersion);
            var popup = HostPlatform.FindPopup<ActivateFullVersionPopup>();
            // The three months' choice is hidden by the page itself.
            Assert.Equal(new[] { true, false, true, true }, SubStacks.Select(s => HostPlatform.Find<StackLayout>(popup, s).IsVisible));

            // The full version purchase is already in the store, so this click finds it and
            // completes.
            Ui.Click(popup, "btnActivateFull");

            Assert.Contains(AppResource.MsgSuccess + " | " + AppResource.MsgPurchased, Ui.TakeAlerts());
            // Acknowledged in the store means the app finalised the purchase.
            Assert.True(StorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase).IsAcknowledged);
            Assert.Equal(new[] { true, false, false, false, false }, PaidFlags());

            // Closing and reopening builds a new popup, which now hides all four subscription
            // choices because the full version is paid.
            Ui.Click(popup, "btnOk");
            Ui.OpenFromMenu(MenuItemType.ProVersion);
            var again = HostPlatform.FindPopup<ActivateFullVersionPopup>();
            Assert.NotSame(popup, again);
            Assert.All(SubStacks, s => Assert.False(HostPlatform.Find<StackLayout>(again, s).IsVisible));
        }

        /// <summary>
        /// Flags accumulate over the loop because Settings is not reset between clicks.
        /// </summary>
        [Fact]
        public void EachBoughtSubscriptionIsFinalisedAndSetsItsOwnFlag()
        {
            HostPlatform.Start(folder);
            Ui.OpenFromMenu(MenuItemType.ProVersion);
            var popup = HostPlatform.FindPopup<ActivateFullVersionPopup>();
            string[] done =
            {
                AppResource.MsgSuccessSubscriptionForOneMonthAndAcknowledged, AppResource.MsgSuccessSubscriptionForThreeMonthsAndAcknowledged,
                AppResource.MsgSuccessSubscriptionForSixMonthsAndAcknowledged, AppResource.MsgSuccessSubscriptionFor12MonthsAndAcknowledged
            };

            for (int i = 0; i < SubButtons.Length; i++)
            {
                // Each subscription is put in the store just before its button is clicked.
                CrossInAppBilling.Current.AddStorePurchase(SubIds[i], ItemType.Subscription, DateTime.UtcNow);
                Ui.Click(popup, SubButtons[i]);

                Assert.Contains(AppResource.MsgSuccess + " | " + done[i], Ui.TakeAlerts());
                Assert.True(StorePurchase(SubIds[i], ItemType.Subscription).IsAcknowledged);
                // After subscription i, flags 1 to i+1 are true and the full-version flag stays
                // false; for i = 1 the expected array is false, true, true, false, false.
                Assert.Equal(Enumerable.Range(0, 5).Select(f => f >= 1 && f <= i + 1), PaidFlags());
            }
        }

        /// <summary>
        /// Only two of the five restore buttons are tried; both show the same alert when the store
        /// holds nothing.
        /// </summary>
        [Fact]
        public void RestoreWithNothingBoughtRestoresNothing()
        {
            HostPlatform.Start(folder);
            Ui.OpenFromMenu(MenuItemType.RestorePurchases);
            var popup = HostPlatform.FindPopup<RestorePurchOrSubsPopup>();

            Ui.Click(popup, "btnActivateFull");
            Assert.Equal(new[] { "Hmmmm! | " + AppResource.MsgLooksLike }, Ui.TakeAlerts());
            Ui.Click(popup, "btnSubSixMonths");
            Assert.Equal(new[] { "Hmmmm! | " + AppResource.MsgLooksLike }, Ui.TakeAlerts());

            Assert.All(PaidFlags(), Assert.False);
            Assert.False(Row(AppConstants.ActivateFullVersionProductId).IsPurchased);
            Assert.False(Row(AppConstants.SubSixMonthsProductId).IsPurchased);
        }

        [Fact]
        public void RestoredPurchasesSetTheFlagsAndTheAddOnRows()
        {
            HostPlatform.Start(folder);
            // Four hundred days back is more than one year and less than two, so the yearly
            // subscription is in its second period.
            DateTime bought = DateTime.UtcNow.AddDays(-400);
            CrossInAppBilling.Current.AddStorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase, bought);
            CrossInAppBilling.Current.AddStorePurchase(AppConstants.SubOneYearProductId, ItemType.Subscription, bought);
            Ui.OpenFromMenu(MenuItemType.RestorePurchases);
            var popup = HostPlatform.FindPopup<RestorePurchOrSubsPopup>();

            Ui.Click(popup, "btnActivateFull");
            Assert.Equal(new[] { AppResource.MsgSuccess + " | " + AppResource.MsgPurchaseIsRESTORED }, Ui.TakeAlerts());
            AddOn full = Row(AppConstants.ActivateFullVersionProductId);
            Assert.True(full.IsPurchased);
            // The full version's row is stored with a period of 100000, while subscriptions store
            // their length in months.
            Assert.Equal(100000, full.Period);
            Assert.True(StorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase).IsAcknowledged);

            Ui.Click(popup, "btnSubOneYear");
            Assert.Equal(new[] { AppResource.MsgSuccess + " | " + AppResource.Subscription12MonthIsRESTORED }, Ui.TakeAlerts());
            AddOn year = Row(AppConstants.SubOneYearProductId);
            Assert.True(year.IsPurchased);
            Assert.Equal(12, year.Period);
            // The subscription runs on from its purchase, a year at a time: its current period ends two years after it.
            Assert.Equal(bought.AddMonths(24), year.StartDate, TimeSpan.FromMilliseconds(1));

            // Only the two restored products, the full version and the yearly subscription, have
            // their flags set.
            Assert.Equal(new[] { true, false, false, false, true }, PaidFlags());
        }

        [Fact]
        public void WeeklyRecheckFollowsTheStoreOnceTheLastCheckIsAWeekOld()
        {
            // A month's subscription bought from the menu, so finalised at once.
            HostPlatform.Start(folder);
            // Ten days back, so a one-month subscription is still in its first period.
            DateTime bought = DateTime.UtcNow.AddDays(-10);
            CrossInAppBilling.Current.AddStorePurchase(AppConstants.SubOneMonthProductId, ItemType.Subscription, bought);
            Ui.OpenFromMenu(MenuItemType.ProVersion);
            Ui.Click(HostPlatform.FindPopup<ActivateFullVersionPopup>(), "btnSubOneMonth");
            Assert.True(Settings.HasPaidForSub1Month);
            // A three months' one that the store no longer holds, and the full version bought on another device.
            Settings.HasPaidForSub3Months = true;
            // Added after the purchase from the menu, so only the re-check can find and finalise
            // it.
            CrossInAppBilling.Current.AddStorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase, bought);

            // A check six days old is not yet a week old, so this start leaves the flags and the
            // date untouched.
            DateTime sixDaysAgo = DateTime.UtcNow.AddDays(-6);
            Settings.LastPurchaseCheckDate = sixDaysAgo;
            HostPlatform.Start(folder);
            Assert.Equal(new[] { false, true, true, false, false }, PaidFlags());
            Assert.Equal(sixDaysAgo, Settings.LastPurchaseCheckDate);

            // Eight days is over a week, so this start runs the re-check, and Settle lets it
            // finish.
            Settings.LastPurchaseCheckDate = DateTime.UtcNow.AddDays(-8);
            HostPlatform.Start(folder);
            HostPlatform.Settle();

            // The flags now follow the store: the full version is set, the monthly subscription
            // stays set, and the three months' one, which the store does not hold, is cleared.
            Assert.Equal(new[] { true, true, false, false, false }, PaidFlags());
            // The re-check records the time it ran.
            Assert.InRange(Settings.LastPurchaseCheckDate, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
            Assert.True(StorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase).IsAcknowledged);
            AddOn full = Row(AppConstants.ActivateFullVersionProductId);
            Assert.True(full.IsPurchased);
            Assert.Equal(100000, full.Period);
            AddOn month = Row(AppConstants.SubOneMonthProductId);
            Assert.True(month.IsPurchased);
            Assert.Equal(1, month.Period);
            // The monthly row's date is one month after the purchase, the end of its current
            // period.
            Assert.Equal(bought.AddMonths(1), month.StartDate, TimeSpan.FromMilliseconds(1));
            AddOn threeMonths = Row(AppConstants.SubThreeMonthsProductId);
            Assert.False(threeMonths.IsPurchased);
            // Cleared rows get zero as their period.
            Assert.Equal(0, threeMonths.Period);
        }

        /// <summary>
        /// Both products are already in the store, so any failure here comes from the lost network.
        /// </summary>
        [Fact]
        public void WithoutNetworkNothingIsBoughtOrRestoredAndTheRecheckGoesByTheRows()
        {
            HostPlatform.Start(folder);
            CrossInAppBilling.Current.AddStorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase, DateTime.UtcNow);
            CrossInAppBilling.Current.AddStorePurchase(AppConstants.SubOneMonthProductId, ItemType.Subscription, DateTime.UtcNow);
            // Set after seeding, so the store still holds both purchases.
            Connectivity.NetworkAccess = NetworkAccess.None;

            Ui.OpenFromMenu(MenuItemType.ProVersion);
            var buy = HostPlatform.FindPopup<ActivateFullVersionPopup>();
            Ui.Click(buy, "btnActivateFull");
            // The full version reports the missing connection, while the subscription shows only
            // its "did not subscribe" warning.
            Assert.Equal(new[] { AppResource.MsgWarning + " | " + AppResource.NoInternetConnection }, Ui.TakeAlerts());
            Ui.Click(buy, "btnSubOneMonth");
            Assert.Equal(new[] { AppResource.MsgWarning + " | " + AppResource.MsgConnectedButDidNotSubscribeForOneMonth }, Ui.TakeAlerts());
            Ui.Click(buy, "btnOk");

            Ui.OpenFromMenu(MenuItemType.RestorePurchases);
            Ui.Click(HostPlatform.FindPopup<RestorePurchOrSubsPopup>(), "btnActivateFull");
            // Restore asks through a dialog instead of an alert; it is answered and returned so
            // its title and message can be checked.
            HostDialog dialog = HostPlatform.Answer(true);
            HostPlatform.Settle();
            Assert.Equal(AppResource.NoInternetConnection, dialog.Title);
            Assert.Equal(AppResource.MsgPleaseCheckInternetConnection, dialog.Message);

            // Nothing was finalised or recorded, though the store holds both purchases.
            Assert.All(PaidFlags(), Assert.False);
            Assert.False(StorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase).IsAcknowledged);
            Assert.False(StorePurchase(AppConstants.SubOneMonthProductId, ItemType.Subscription).IsAcknowledged);
            Assert.False(Row(AppConstants.ActivateFullVersionProductId).IsPurchased);

            // Offline, the weekly re-check believes only the AddOn rows, which hold no purchase.
            Settings.HasPaidForFullAddIn = true;
            Settings.HasPaidForSubOneYear = true;
            // Eight days old, so the next start runs the re-check while still offline.
            Settings.LastPurchaseCheckDate = DateTime.UtcNow.AddDays(-8);
            HostPlatform.Start(folder);
            HostPlatform.Settle();
            Assert.All(PaidFlags(), Assert.False);
            Assert.False(StorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase).IsAcknowledged);
        }
    }
}
