/*
 * Adapts a C# delegate to the billing library's Java purchase-history listener, passing each
 * response's result and records straight to that delegate.
 */
using Android.BillingClient.Api;
using System;
using System.Collections.Generic;

namespace CarScannerMaui.Droid.InApp
{
    class PurchaseHistoryResponseListener : Java.Lang.Object, IPurchaseHistoryResponseListener
    {
        Action<BillingResult, IList<PurchaseHistoryRecord>> act = null;

        public PurchaseHistoryResponseListener(Action<BillingResult, IList<PurchaseHistoryRecord>> act)
        {
            this.act = act;
        }

        public void OnPurchaseHistoryResponse(BillingResult p0, IList<PurchaseHistoryRecord> p1)
        {
            // A null delegate drops the response silently.
            act?.Invoke(p0, p1);
        }
    }
}
