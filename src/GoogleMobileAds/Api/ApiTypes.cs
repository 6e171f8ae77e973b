/*
 * Public ad-API types: banner placement positions, gender and purchase-resolution codes, and
 * interfaces through which in-app purchases are reported, resolved, validated and finished.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }

    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }

    /// <summary>
    /// An implementer receives the outcome of a purchase through RecordResolution as one of the
    /// PurchaseResolutionType codes.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        string ProductId { get; }

        void RecordResolution(PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        void FinishPurchase();
    }

    /// <summary>
    /// Only one native ad kind is defined, CustomTemplate with code 0.
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }

    public enum PurchaseResolutionType
    {
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3,
    }
}
