// Stand-in for Plugin.InAppBilling (not served by the registry): a store that answers unpaid. It holds no
// purchase, so none is restored, and a purchase request ends as the store's refusal (PaymentNotAllowed).
// Only a test's own call (InAppBillingImplementation.AddStorePurchase) puts a purchase in the store; the
// store then hands that purchase back when it is bought or asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseState
    {
        Purchased
    }

    public enum PurchaseError
    {
        AppStoreUnavailable,
        BillingUnavailable,
        PaymentInvalid,
        PaymentNotAllowed,
        ProductRequestFailed,
        ServiceUnavailable,
        UserCancelled,
        RestoreFailed,
        InvalidProduct,
        DeveloperError,
        ItemUnavailable,
        GeneralError
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error)
            : base("Purchase error: " + error)
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }

        public string ProductId { get; set; }

        public PurchaseState State { get; set; }

        public string PurchaseToken { get; set; }

        public string TransactionIdentifier { get; set; }

        public DateTime TransactionDateUtc { get; set; }

        public bool IsAcknowledged { get; set; }

        internal ItemType ItemType { get; set; }

        internal InAppBillingPurchase Copy() => (InAppBillingPurchase)MemberwiseClone();
    }

    public static class CrossInAppBilling
    {
        static readonly InAppBillingImplementation current = new InAppBillingImplementation();

        public static bool IsSupported => true;

        public static InAppBillingImplementation Current => current;
    }

    public class InAppBillingImplementation
    {
        readonly object storeLock = new object();
        readonly List<InAppBillingPurchase> storePurchases = new List<InAppBillingPurchase>();

        /// <summary>The store is always reachable.</summary>
        public Task<bool> ConnectAsync(bool enablePendingPurchases = true)
        {
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>The purchases of this type the store holds for the user.</summary>
        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (storeLock)
                return Task.FromResult<IEnumerable<InAppBillingPurchase>>(
                    storePurchases.Where(p => p.ItemType == itemType).Select(p => p.Copy()).ToList());
        }

        /// <summary>
        /// The store's answer to a purchase request: the purchase it holds for this product, else a refusal.
        /// </summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            lock (storeLock)
            {
                var held = storePurchases.Where(p => p.ProductId == productId && p.ItemType == itemType)
                    .OrderByDescending(p => p.TransactionDateUtc).FirstOrDefault();
                if (held == null)
                    throw new InAppBillingPurchaseException(PurchaseError.PaymentNotAllowed);
                return Task.FromResult(held.Copy());
            }
        }

        /// <summary>Acknowledges the purchases with these transaction ids; an id the store doesn't hold fails.</summary>
        public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier)
        {
            var results = new List<(string Id, bool Success)>();
            lock (storeLock)
            {
                foreach (var id in transactionIdentifier)
                {
                    var held = storePurchases.FirstOrDefault(p => p.TransactionIdentifier == id);
                    if (held != null)
                        held.IsAcknowledged = true;
                    results.Add((id, held != null));
                }
            }
            return Task.FromResult<IEnumerable<(string Id, bool Success)>>(results);
        }

        /// <summary>
        /// For tests only: the user bought this product in the store at that time (not yet acknowledged).
        /// </summary>
        public InAppBillingPurchase AddStorePurchase(string productId, ItemType itemType, DateTime transactionDateUtc)
        {
            var transactionId = Guid.NewGuid().ToString("N");
            var purchase = new InAppBillingPurchase
            {
                Id = transactionId,
                ProductId = productId,
                ItemType = itemType,
                State = PurchaseState.Purchased,
                PurchaseToken = Guid.NewGuid().ToString("N"),
                TransactionIdentifier = transactionId,
                TransactionDateUtc = transactionDateUtc,
                IsAcknowledged = false
            };
            lock (storeLock)
                storePurchases.Add(purchase);
            return purchase.Copy();
        }

        /// <summary>For tests only: the store holds no purchase any more.</summary>
        public void RemoveStorePurchases()
        {
            lock (storeLock)
                storePurchases.Clear();
        }
    }
}
