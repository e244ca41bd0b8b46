namespace GoogleMobileAds.Api
{
    // IInAppPurchaseResult interface allows publishers to use the callback once an
    // InAppPurchase has been completed.
    public interface IInAppPurchaseResult
    {
        // The product id of the purchase the caller is making.
        string ProductId { get; }

        // Should be called after the publisher has completed its user's purchase successfully.
        void FinishPurchase();
    }
}
