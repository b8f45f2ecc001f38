/*
 * Adapts the billing library's acknowledge-purchase callback to a C# delegate, passing the
 * BillingResult through unchanged.
 */
using Android.BillingClient.Api;
using Android.Runtime;

namespace CarScannerMaui.Droid.InApp;

internal class AcknowledgePurchaseResponseListener(Action<BillingResult> act) : Java.Lang.Object, IAcknowledgePurchaseResponseListener
{
    Action<BillingResult> act = act;

    public void OnAcknowledgePurchaseResponse(BillingResult p0)
    {
        act?.Invoke(p0);
    }
}
