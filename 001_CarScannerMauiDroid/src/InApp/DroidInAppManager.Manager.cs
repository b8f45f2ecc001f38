using Android.BillingClient.Api;
using CarScannerMaui.OBD2;
using Plugin.InAppBilling;

namespace CarScannerMaui.Droid.InApp
{
    /// <summary>
    /// The Play Billing client used as the alternative source of purchases when the billing plugin
    /// finds none: it lists the purchase history of one-time products and subscriptions. It sets no
    /// licence itself; the purchase managers validate what it finds with the servers.
    /// </summary>
    internal class DroidInAppManager : IDroidInAppManager
    {
        private static readonly TimeSpan ResponseTimeout = TimeSpan.FromSeconds(10);

        private readonly BillingClient client;

        public DroidInAppManager()
        {
            client = BillingClient.NewBuilder(AndroidHelper.GetContext())
                .SetListener(new PurchaseUpdatedListener(this))
                .EnablePendingPurchases()
                .Build();
        }

        /// <summary>The purchases of the last update the store sent (empty until one arrives).</summary>
        public IList<Purchase> LastUpdatedPurchases { get; private set; } = new List<Purchase>();

        public void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases)
        {
            if (billingResult.ResponseCode == BillingResponseCode.Ok && purchases != null)
                LastUpdatedPurchases = purchases;
        }

        /// <summary>Lists the store's purchase history (one-time products, then subscriptions), newest first.</summary>
        public async Task<List<InAppBillingPurchase>> GetPurchasesForRestore()
        {
            var found = new List<InAppBillingPurchase>();
            if (!await ConnectAsync())
                return found;
            try
            {
                foreach (var type in new[] { BillingClient.SkuType.Inapp, BillingClient.SkuType.Subs })
                {
                    foreach (var record in await QueryHistoryAsync(type))
                    {
                        foreach (var sku in record.Skus)
                        {
                            found.Add(new InAppBillingPurchase
                            {
                                Id = record.PurchaseToken,
                                ProductId = sku,
                                PurchaseToken = record.PurchaseToken,
                                TransactionDateUtc = DateTimeOffset.FromUnixTimeMilliseconds(record.PurchaseTime).UtcDateTime,
                            });
                        }
                    }
                }
            }
            finally
            {
                client.EndConnection();
            }
            return found.OrderByDescending(p => p.TransactionDateUtc).ToList();
        }

        /// <summary>Lists the purchase history and writes what it found to the debug log.</summary>
        public async void Restore()
        {
            try
            {
                var purchases = await GetPurchasesForRestore();
                var log = PCLDebugStream.CurrentInstance;
                if (log != null)
                    await log.WriteLineAsync($"[DroidInAppManager] purchases in history: {purchases.Count}");
            }
            catch (Exception)
            {
            }
        }

        private Task<bool> ConnectAsync()
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            client.StartConnection(new BillingClientStateListener(
                result => done.TrySetResult(result.ResponseCode == BillingResponseCode.Ok),
                () => done.TrySetResult(false)));
            return WithTimeout(done.Task, false);
        }

        private Task<IList<PurchaseHistoryRecord>> QueryHistoryAsync(string skuType)
        {
            var done = new TaskCompletionSource<IList<PurchaseHistoryRecord>>(TaskCreationOptions.RunContinuationsAsynchronously);
            client.QueryPurchaseHistoryAsync(skuType, new PurchaseHistoryResponseListener((result, records) =>
                done.TrySetResult(result.ResponseCode == BillingResponseCode.Ok && records != null ? records : new List<PurchaseHistoryRecord>())));
            return WithTimeout(done.Task, (IList<PurchaseHistoryRecord>)new List<PurchaseHistoryRecord>());
        }

        private static async Task<T> WithTimeout<T>(Task<T> task, T onTimeout) =>
            await Task.WhenAny(task, Task.Delay(ResponseTimeout)) == task ? await task : onTimeout;
    }
}
