using System.Collections;using System.Collections.Generic;using UnityEngine;using GoogleMobileAds.Api;using GoogleMobileAds.Common;public class admob : MonoBehaviour
{
    public string app_id;
    public bool isloadingads;
    // Start is called before the first frame update
    void Start()
    {
        ads_client client = new ads_client();
        client.Initialize(app_id);
        client.OnCustomNativeTemplateAdLoaded += ad_loaded;
        client.OnAdFailedToLoad += ad_failed;
        // Set before LoadAd, since the client may answer at once.
        isloadingads = true;
        client.LoadAd(new AdRequest());
    }
    void ad_loaded(object sender, CustomNativeEventArgs args)
    {
        isloadingads = false;
    }
    void ad_failed(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("ad failed to load");
        isloadingads = false;
    }
}
