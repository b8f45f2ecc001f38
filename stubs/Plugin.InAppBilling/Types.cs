// Stand-in for Plugin.InAppBilling: the product, purchase, item type and exception types, with the
// members the callers use.
namespace Plugin.InAppBilling;

public enum ItemType
{
    InAppPurchase,
    Subscription
}

public class InAppBillingProduct
{
    public string ProductId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string LocalizedPrice { get; set; }
    public long MicrosPrice { get; set; }
    public string CurrencyCode { get; set; }
}

public class InAppBillingPurchase
{
    public string Id { get; set; }
    public string ProductId { get; set; }
    public string PurchaseToken { get; set; }
    public DateTime TransactionDateUtc { get; set; }
    public bool? IsAcknowledged { get; set; }

    public override string ToString()
    {
        return $"ProductId:{ProductId} | Id:{Id} | Date:{TransactionDateUtc:u} | Acknowledged:{IsAcknowledged}";
    }
}

public class InAppBillingPurchaseException : Exception
{
    public InAppBillingPurchaseException(string message) : base(message)
    {
    }
}
