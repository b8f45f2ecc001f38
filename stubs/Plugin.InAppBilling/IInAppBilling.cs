// Stand-in for Plugin.InAppBilling: the billing interface, with the members the callers use.
namespace Plugin.InAppBilling;

public interface IInAppBilling : IDisposable
{
    Task<bool> ConnectAsync(bool enablePendingPurchases = true);

    Task DisconnectAsync();

    Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);

    Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);

    Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);

    Task FinalizePurchaseAsync(params string[] transactionIdentifier);
}
