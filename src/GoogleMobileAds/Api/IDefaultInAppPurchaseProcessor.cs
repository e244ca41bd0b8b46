namespace GoogleMobileAds.Api
{
    // IDefaultInAppPurchaseProcessor interface provides publishers with useful tools when
    // setting up an instance of GoogleMobileAds.Api.InAppPurchaseAdapter.
    // IDefaultInAppPurchaseProcessor allows publishers to manage the in-app purchases of
    // their users.
    public interface IDefaultInAppPurchaseProcessor
    {
        // Adds a collection of products and services to the default purchase processor.
        // It is used to validate if the product is a valid purchase and return a valid
        // PurchaseResolutionType when asked to handle a purchase.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Determines if a given sku or product is a valid choice for purchase.
        bool IsValidPurchase(string sku);

        // Gets the AndroidPublicKey that was set on initialization.
        string AndroidPublicKey { get; }
    }
}
