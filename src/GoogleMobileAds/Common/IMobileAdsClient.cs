/*
 * Declares a mobile ads client that is initialized with an app id string.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}
