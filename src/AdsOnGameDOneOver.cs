/*
 * Sets up Unity Ads, a cached Chartboost interstitial and an AdMob interstitial when the object
 * starts, then polls each frame and shows one interstitial from the first ready provider, in the
 * order Unity Ads, AdMob, Chartboost.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using GoogleMobileAds.Api;

public class AdsOnGameDOneOver : MonoBehaviour
{

    private InterstitialAd interstitial;
    public bool adBool = true;

    // Use this for initialization
    void Start()
    {
        adBool = true;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        Chartboost.cacheInterstitial(CBLocation.Default);

        // Create an interstitial.
        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        // Create an empty ad request !!!!
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);

    }


    void Update()
    {
        if (adBool)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                // Clearing adBool ends the per-frame polling, so no second ad is shown unless
                // adBool is set true again.
                adBool = false;
            }
            else if (interstitial.IsLoaded())
            {
                interstitial.Show();
                adBool = false;
            }
            else if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                Chartboost.showInterstitial(CBLocation.Default);
                adBool = false;
            }
        }
    }
}
