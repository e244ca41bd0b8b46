// Stand-in for the Google Mobile Ads SDK's interstitial: no network. It is loaded once LoadAd
// was asked, unless the run switches fill off; Show prints and counts the advert.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        public static bool fill = true;
        public static int shown;
        readonly string adUnitId;
        bool requested;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => requested = true;
        public bool IsLoaded() => requested && fill;

        public void Show()
        {
            shown++;
            Console.WriteLine("Google Mobile Ads showed interstitial " + adUnitId);
        }
    }
}
