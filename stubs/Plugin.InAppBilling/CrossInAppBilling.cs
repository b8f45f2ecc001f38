// Stand-in for Plugin.InAppBilling: the entry point. The store behind it is a local, in-memory one
// that owns nothing: its products are those of the catalogue file named by BILLING_CATALOGUE
// (lines "productId;InAppPurchase|Subscription;name;description;localized price;micros;currency")
// or those a test adds with AddTestProduct; it has no purchases unless a test adds one with
// AddTestPurchase. Nothing is sent anywhere.
namespace Plugin.InAppBilling;

public static class CrossInAppBilling
{
    static readonly Lazy<LocalInAppBilling> current = new(() =>
    {
        var store = new LocalInAppBilling();
        var catalogue = Environment.GetEnvironmentVariable("BILLING_CATALOGUE");
        if (!string.IsNullOrEmpty(catalogue) && File.Exists(catalogue))
        {
            foreach (var line in File.ReadAllLines(catalogue))
            {
                var f = line.Split(';');
                if (f.Length < 7 || !Enum.TryParse<ItemType>(f[1], out var type))
                    continue;
                store.AddProduct(new InAppBillingProduct
                {
                    ProductId = f[0], Name = f[2], Description = f[3], LocalizedPrice = f[4],
                    MicrosPrice = long.Parse(f[5]), CurrencyCode = f[6],
                }, type);
            }
        }
        return store;
    });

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
