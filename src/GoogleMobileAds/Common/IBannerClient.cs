using System;

namespace GoogleMobileAds.Common
{
    #if UNITY_ANDROID || UNITY_IOS
    using GoogleMobileAds.Api;
    using UnityEngine;

    // This is a platform-specific banner client type that can be used to request banners.
    // and register for banner callback events.
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner ad view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Makes an asynchronous request to load an ad into the BannerView.
        void LoadAd(AdRequest request);

        // Shows the BannerView on the screen.
        void ShowBannerView();

        // Hides the BannerView from the screen.
        void HideBannerView();

        // Destroys the BannerView.
        void DestroyBannerView();
    }
    #endif
}
