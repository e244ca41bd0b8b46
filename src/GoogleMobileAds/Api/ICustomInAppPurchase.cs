namespace GoogleMobileAds.Api
{
    // ICustomInAppPurchase interface allows publishers to finish an asynchronous InAppPurchase
    // process. When the purchase is resolved successfully and validated as genuine, publishers
    // call RecordResolution() with successful resolution to complete the purchase. If the
    // product cannot be validated and verified as genuine from the platform, call RecordResolution()
    // with failure to prevent this controller's object from being leaked.
    public interface ICustomInAppPurchase
    {
        // The product id of the purchase the caller is making.
        string ProductId { get; }

        // Record the outcome of the purchase request. This must be called within the lifetime
        // of the ICustomInAppPurchase object to ensure that it isn't leaked.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
