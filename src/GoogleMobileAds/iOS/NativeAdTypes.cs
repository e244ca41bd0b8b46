/*
 * Groups three boolean flags, one for each native ad kind.
 */
namespace GoogleMobileAds.iOS
{
    public struct NativeAdTypes
    {
        public bool customTemplateAd;
        public bool appInstallAd;
        public bool contentAd;
    }
}
