// Stand-in for Plugin.StoreReview (not served by the registry): there is no store app to open, so the
// listings asked for are recorded, in order, for whoever needs to see them.
using System.Collections.Generic;

namespace Plugin.StoreReview
{
    public static class CrossStoreReview
    {
        static readonly StoreReviewImplementation current = new StoreReviewImplementation();

        public static StoreReviewImplementation Current => current;
    }

    public class StoreReviewImplementation
    {
        readonly List<string> openedListings = new List<string>();

        /// <summary>The app ids of the store listings opened, the first opened first.</summary>
        public IReadOnlyList<string> OpenedListings => openedListings.AsReadOnly();

        public void OpenStoreListing(string appId)
        {
            openedListings.Add(appId);
        }
    }
}
