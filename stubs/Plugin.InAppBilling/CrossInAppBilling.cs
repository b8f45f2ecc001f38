// Stand-in for Plugin.InAppBilling: the entry point. The store behind it is a local, in-memory one
// that owns nothing: there are no products and no purchases unless a test adds them with
// AddTestProduct / AddTestPurchase. Nothing is sent anywhere.
namespace Plugin.InAppBilling;

public static class CrossInAppBilling
{
    static readonly Lazy<LocalInAppBilling> current = new(() => new LocalInAppBilling());

    public static bool IsSupported => true;

    public static IInAppBilling Current => current.Value;

    /// <summary>For tests only: makes the store offer a product.</summary>
    public static void AddTestProduct(InAppBillingProduct product, ItemType type)
    {
        current.Value.AddProduct(product, type);
    }

    /// <summary>For tests only: makes the store report a purchase as owned.</summary>
    public static void AddTestPurchase(InAppBillingPurchase purchase, ItemType type)
    {
        current.Value.AddPurchase(purchase, type);
    }

    /// <summary>For tests only: empties the store again.</summary>
    public static void ClearTestData()
    {
        current.Value.Clear();
    }
}
