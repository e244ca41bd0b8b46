namespace GoogleMobileAds.Common
{
    #if UNITY_ANDROID || UNITY_IOS
    using GoogleMobileAds.Api;
    using System.Collections.Generic;
    using UnityEngine;

    // This an interface for a platform-specific Custom Native Template object.
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template id for this CustomNativeTemplateAd.
        string GetTemplateId();

        // Gets the image for the given key as a byte array.
        byte[] GetImageByteArray(string key);

        // Gets the list of returnable asset names or 'keys'.
        List<string> GetAvailableAssetNames();

        // Gets the string of the given key.
        string GetText(string key);

        // Performs a programmatic click within the given asset name or 'key'.
        void PerformClick(string assetName);

        // Records an impression for this CustomNativeTemplateAd.
        void RecordImpression();
    }
    #endif
}
