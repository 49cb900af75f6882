/*
 * Contract for a platform service that shows interstitial ads; it takes no input and returns
 * nothing.
 */
namespace DrPrescription.Helpers
{
    public interface IInterstitialAds
    {
        void ShowAds();
    }
}
