/*
 * Sets up Unity Ads, a cached Chartboost interstitial and an AdMob interstitial at start, then
 * polls every frame until one interstitial is shown, checking Chartboost before AdMob.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using GoogleMobileAds.Api;


public class ChartiCall : MonoBehaviour
{
    private InterstitialAd interstitial;
    public bool adBool = true;
    // Use this for initialization
    void Start()
    {
        // Start overrides any false value set in the Inspector, so each start of this component
        // allows one ad.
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

    // Update is called once per frame
    void Update()
    {
        if (adBool)
        {
            // If no checked provider is ready, nothing happens this frame and the checks repeat on
            // the next one.
            if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                Chartboost.showInterstitial(CBLocation.Default);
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
