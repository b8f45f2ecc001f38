// Stand-in for Plugin.InAppBilling: the local store behind CrossInAppBilling.Current. It answers
// "not purchased": a purchase attempt fails as the real one does when the user cancels, and the
// only purchases it knows are those a test added.
namespace Plugin.InAppBilling;

class LocalInAppBilling : IInAppBilling
{
    readonly object _lock = new();
    readonly List<(InAppBillingProduct Product, ItemType Type)> _products = new();
    readonly List<(InAppBillingPurchase Purchase, ItemType Type)> _purchases = new();
    bool _connected;

    /// <summary>
    /// Always reports success and ignores enablePendingPurchases, unlike the plugin, whose result
    /// says whether the store connection opened.
    /// </summary>
    public Task<bool> ConnectAsync(bool enablePendingPurchases = true)
    {
        _connected = true;
        return Task.FromResult(true);
    }

    public Task DisconnectAsync()
    {
        _connected = false;
        return Task.CompletedTask;
    }

    public async Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
    {
        EnsureConnected();
        lock (_lock)
        {
            return _products
                .Where(p => p.Type == itemType && productIds.Contains(p.Product.ProductId))
                .Select(p => p.Product)
                .ToList();
        }
    }

    public async Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
    {
        EnsureConnected();
        lock (_lock)
        {
            if (_purchases.Any(p => p.Type == itemType && p.Purchase.ProductId == productId))
                throw new InAppBillingPurchaseException($"The item {productId} is already owned.");
        }
        // Nobody is there to confirm a payment, so every attempt ends as a cancelled one.
        throw new InAppBillingPurchaseException("The purchase was cancelled by the user.");
    }

    public async Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
    {
        EnsureConnected();
        lock (_lock)
        {
            return _purchases
                .Where(p => p.Type == itemType)
                .Select(p => p.Purchase)
                .ToList();
        }
    }

    public async Task FinalizePurchaseAsync(params string[] transactionIdentifier)
    {
        EnsureConnected();
        lock (_lock)
        {
            foreach (var token in transactionIdentifier)
            {
                var purchase = _purchases.Select(p => p.Purchase).FirstOrDefault(p => p.PurchaseToken == token)
                    ?? throw new InAppBillingPurchaseException($"No purchase has the token {token}.");
                purchase.IsAcknowledged = true;
            }
        }
    }

    public void Dispose()
    {
        _connected = false;
    }

    internal void AddProduct(InAppBillingProduct product, ItemType type)
    {
        lock (_lock)
            _products.Add((product, type));
    }

    internal void AddPurchase(InAppBillingPurchase purchase, ItemType type)
    {
        lock (_lock)
            _purchases.Add((purchase, type));
    }

    internal void Clear()
    {
        lock (_lock)
        {
            _products.Clear();
            _purchases.Clear();
        }
    }

    void EnsureConnected()
    {
        if (!_connected)
            throw new InAppBillingPurchaseException("The billing service is not connected.");
    }
}
