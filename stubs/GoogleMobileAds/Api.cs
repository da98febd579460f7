// Stand-in for the ad SDK's request and event types: nothing reads their members, so they have none.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
