using System;

namespace GoogleMobileAds.Common
{
    #if UNITY_ANDROID || UNITY_IOS
    using GoogleMobileAds.Api;
    using UnityEngine;

    // This is a platform-specific AdLoader that can be used to load ads.
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when a Native Custom Template ad is received.
        event EventHandler<CustomNativeEventArgs> onCustomNativeTemplateAdLoaded;

        // Initiates a request to load an ad.
        void LoadAd(AdRequest request);
    }
    #endif
}
