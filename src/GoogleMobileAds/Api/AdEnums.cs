namespace GoogleMobileAds.Api
{
    // Specifies gender used for ad targeting.
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    // Specify the purchase resolution values supported.
    public enum PurchaseResolutionType
    {
        // Used if the transaction failed for some reason.
        Failure,
        // Used if the product is successfully purchased.
        Success,
        // Used if the transaction was cancelled.
        Cancelled,
        // Used if the SKU or product is not found or invalid.
        InvalidProduct,
    }

    // Specifies the position ads will be placed when one is loaded.
    public enum AdPosition
    {
        /// <summary>
        /// Values are ordinal from 0; reordering changes the number each name maps to.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    };

    // Specifies the native ad types.
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, so it is also this type's default value.
        /// </summary>
        CustomTemplate
    }
}
