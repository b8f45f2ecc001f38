// Stand-in for Play Billing (Android.BillingClient.Api): a billing client that connects and answers
// "not purchased": no products, no purchases, no purchase history; a purchase flow ends as cancelled
// by the user (USER_CANCELED), reported to the purchases-updated listener.
using Android.Runtime;

namespace Android.BillingClient.Api
{
    public enum BillingResponseCode
    {
        ServiceTimeout = -3,
        FeatureNotSupported = -2,
        ServiceDisconnected = -1,
        Ok = 0,
        UserCancelled = 1,
        ServiceUnavailable = 2,
        BillingUnavailable = 3,
        ItemUnavailable = 4,
        DeveloperError = 5,
        Error = 6,
        ItemAlreadyOwned = 7,
        ItemNotOwned = 8,
    }

    public sealed class BillingResult : Java.Lang.Object
    {
        internal BillingResult(BillingResponseCode responseCode, string debugMessage)
        {
            ResponseCode = responseCode;
            DebugMessage = debugMessage;
        }

        public BillingResponseCode ResponseCode { get; }

        public string DebugMessage { get; }

        public override string ToString() => $"Response Code: {ResponseCode}, Debug Message: {DebugMessage}";
    }

    public sealed class Purchase : Java.Lang.Object
    {
        public string OrderId { get; }
        public string PurchaseToken { get; }
        public IList<string> Skus { get; } = new List<string>();
        public long PurchaseTime { get; }
        public bool IsAcknowledged { get; }
    }

    public sealed class PurchaseHistoryRecord : Java.Lang.Object
    {
        public string PurchaseToken { get; }
        public IList<string> Skus { get; } = new List<string>();
        public long PurchaseTime { get; }
    }

    public sealed class SkuDetails : Java.Lang.Object
    {
        public string Sku { get; }
        public string Type { get; }
        public string Price { get; }
        public string Title { get; }
    }

    public interface IAcknowledgePurchaseResponseListener : IJavaObject
    {
        void OnAcknowledgePurchaseResponse(BillingResult billingResult);
    }

    public interface IConsumeResponseListener : IJavaObject
    {
        void OnConsumeResponse(BillingResult billingResult, string purchaseToken);
    }

    public interface IPurchaseHistoryResponseListener : IJavaObject
    {
        void OnPurchaseHistoryResponse(BillingResult billingResult, IList<PurchaseHistoryRecord> purchaseHistoryRecordList);
    }

    public interface ISkuDetailsResponseListener : IJavaObject
    {
        void OnSkuDetailsResponse(BillingResult billingResult, IList<SkuDetails> skuDetailsList);
    }

    public interface IPurchasesUpdatedListener : IJavaObject
    {
        void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases);
    }

    public interface IBillingClientStateListener : IJavaObject
    {
        void OnBillingServiceDisconnected();

        void OnBillingSetupFinished(BillingResult billingResult);
    }

    public sealed class SkuDetailsParams : Java.Lang.Object
    {
        private SkuDetailsParams()
        {
        }

        public static Builder NewBuilder() => new();

        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The builders drop their arguments, so no query result here ever depends on them.
            /// </summary>
            public Builder SetSkusList(IList<string> skus) => this;

            public Builder SetType(string type) => this;

            public SkuDetailsParams Build() => new();
        }
    }

    public sealed class BillingFlowParams : Java.Lang.Object
    {
        private BillingFlowParams()
        {
        }

        public static Builder NewBuilder() => new();

        public sealed class Builder : Java.Lang.Object
        {
            public Builder SetSkuDetails(SkuDetails skuDetails) => this;

            public BillingFlowParams Build() => new();
        }
    }

    public sealed class AcknowledgePurchaseParams : Java.Lang.Object
    {
        private AcknowledgePurchaseParams()
        {
        }

        public static Builder NewBuilder() => new();

        public sealed class Builder : Java.Lang.Object
        {
            public Builder SetPurchaseToken(string purchaseToken) => this;

            public AcknowledgePurchaseParams Build() => new();
        }
    }

    public abstract class BillingClient : Java.Lang.Object
    {
        public static class SkuType
        {
            public const string Inapp = "inapp";
            public const string Subs = "subs";
        }

        public abstract bool IsReady { get; }

        public static Builder NewBuilder(Android.Content.Context context) => new();

        public abstract void StartConnection(IBillingClientStateListener listener);

        public abstract void EndConnection();

        public abstract void QuerySkuDetailsAsync(SkuDetailsParams skuDetailsParams, ISkuDetailsResponseListener listener);

        public abstract void QueryPurchaseHistoryAsync(string skuType, IPurchaseHistoryResponseListener listener);

        public abstract BillingResult LaunchBillingFlow(Android.App.Activity activity, BillingFlowParams billingFlowParams);

        public abstract void AcknowledgePurchase(AcknowledgePurchaseParams acknowledgePurchaseParams, IAcknowledgePurchaseResponseListener listener);

        public sealed class Builder : Java.Lang.Object
        {
            private IPurchasesUpdatedListener _listener;

            public Builder SetListener(IPurchasesUpdatedListener listener)
            {
                _listener = listener;
                return this;
            }

            public Builder EnablePendingPurchases() => this;

            public BillingClient Build() => new LocalBillingClient(_listener ?? throw new ArgumentException("Please provide a valid listener for purchases updates."));
        }

        private sealed class LocalBillingClient : BillingClient
        {
            private readonly IPurchasesUpdatedListener _purchasesUpdated;
            private bool _ready;

            public LocalBillingClient(IPurchasesUpdatedListener purchasesUpdated)
            {
                _purchasesUpdated = purchasesUpdated;
            }

            public override bool IsReady => _ready;

            public override void StartConnection(IBillingClientStateListener listener)
            {
                _ready = true;
                // Ready is set at once and setup is reported OK with no service behind it, whereas
                // Play Billing first binds to the Play Store service and can fail.
                Android.OS.Looper.MainLooper.Post(() => listener.OnBillingSetupFinished(Result(BillingResponseCode.Ok, "")));
            }

            public override void EndConnection()
            {
                _ready = false;
            }

            public override void QuerySkuDetailsAsync(SkuDetailsParams skuDetailsParams, ISkuDetailsResponseListener listener)
            {
                var result = _ready ? Result(BillingResponseCode.Ok, "") : Disconnected();
                Android.OS.Looper.MainLooper.Post(() => listener.OnSkuDetailsResponse(result, new List<SkuDetails>()));
            }

            public override void QueryPurchaseHistoryAsync(string skuType, IPurchaseHistoryResponseListener listener)
            {
                var result = _ready ? Result(BillingResponseCode.Ok, "") : Disconnected();
                Android.OS.Looper.MainLooper.Post(() => listener.OnPurchaseHistoryResponse(result, new List<PurchaseHistoryRecord>()));
            }

            public override BillingResult LaunchBillingFlow(Android.App.Activity activity, BillingFlowParams billingFlowParams)
            {
                if (!_ready)
                    return Disconnected();
                // Nobody is there to pay: the flow ends as cancelled by the user.
                var cancelled = Result(BillingResponseCode.UserCancelled, "User canceled the purchase.");
                // No purchase screen is shown, unlike Play Billing. The call returns OK and the
                // listener later gets a null purchase list.
                Android.OS.Looper.MainLooper.Post(() => _purchasesUpdated.OnPurchasesUpdated(cancelled, null));
                return Result(BillingResponseCode.Ok, "");
            }

            public override void AcknowledgePurchase(AcknowledgePurchaseParams acknowledgePurchaseParams, IAcknowledgePurchaseResponseListener listener)
            {
                // Acknowledging always fails with ITEM_NOT_OWNED here, whereas Play Billing
                // acknowledges a purchase the user owns.
                var result = _ready ? Result(BillingResponseCode.ItemNotOwned, "Item is not owned by the user.") : Disconnected();
                Android.OS.Looper.MainLooper.Post(() => listener.OnAcknowledgePurchaseResponse(result));
            }

            private static BillingResult Result(BillingResponseCode code, string message) => new(code, message);

            private static BillingResult Disconnected() => new(BillingResponseCode.ServiceDisconnected, "Billing service is not connected.");
        }
    }
}
