// Stand-in for the ad SDK's client: there is no ad network here, so every request fails at once.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public class ads_client : IMobileAdsClient, IAdLoaderClient
    {
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded { add { } remove { } }

        public void Initialize(string appId) { }

        public void LoadAd(AdRequest request)
        {
            if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
        }
    }
}
