namespace GoogleMobileAds.Api
{
    // ICustomInAppPurchaseProcessor interface allows publishers to create their own custom
    // processors for InAppPurchaseAdapters. Creating a custom processor adapter allows the
    // publisher to overrule decisions the default processor makes or change the settings on the
    // fly.
    public interface ICustomInAppPurchaseProcessor
    {
        // Called when an in-app purchase was initiated.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
