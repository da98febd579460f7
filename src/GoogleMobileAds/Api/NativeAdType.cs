namespace GoogleMobileAds.Api
{
    // The type of native ads that can be requested.
    public enum NativeAdType
    {
        // A custom or client rendered native ad.
        CustomTemplate,
    }
}
