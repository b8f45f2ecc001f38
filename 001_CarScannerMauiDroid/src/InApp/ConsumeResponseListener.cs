/*
 * Adapts the billing library's consume callback to a C# delegate, passing the BillingResult and
 * string argument through unchanged.
 */
using Android.BillingClient.Api;
using Android.Runtime;

namespace CarScannerMaui.Droid.InApp;

internal class ConsumeResponseListener(Action<BillingResult, string> act) : Java.Lang.Object, IConsumeResponseListener
{
    Action<BillingResult, string> act = act;

    public void OnConsumeResponse(BillingResult p0, String p1)
    {
        act?.Invoke(p0, p1);
    }
}
