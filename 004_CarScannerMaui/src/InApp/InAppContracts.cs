namespace CarScannerMaui
{
    /// <summary>A store product as the purchase pages list it.</summary>
    public interface IProduct
    {
        string ProductID { get; }
        string ProductName { get; }
        long Price { get; }
    }
}

namespace CarScannerMaui
{
    public delegate void ProductsReceivedEvent(List<IProduct> products, string error);

    public delegate void PurchaseCompletedWithResultEvent(string productId, bool success);

    /// <summary>A store's purchase flow (products, purchase, restore); the platform head makes one.</summary>
    public interface ICustomInAppManager
    {
        event EventHandler<string> Error;
        event EventHandler ActionFinished;
        event ProductsReceivedEvent OnProductsReceived;

        /// <summary>The store products the manager sells (what the purchase page asks the store about).</summary>
        IReadOnlyList<string> ProductIds { get; }

        Task<bool> CanMakePayments();
        void RequestProductData(List<string> productIds);
        void Purchase(string productID);
        void Restore();
        void Initialize();
        void FreeResources();
    }
}
