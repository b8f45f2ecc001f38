/*
 * Adapts the billing client's connection callbacks to two C# delegates. Setup completion passes
 * its BillingResult to the first, a service disconnect calls the second, and a null delegate is
 * skipped.
 */
using Android.BillingClient.Api;

namespace CarScannerMaui.Droid.InApp;

internal class BillingClientStateListener(Action<BillingResult> onBillingSetupFinished, Action onDisconnected) : Java.Lang.Object, IBillingClientStateListener
{
    Action<BillingResult> onBillingSetupFinished = onBillingSetupFinished;
    Action onDisconnected = onDisconnected;

    public void OnBillingServiceDisconnected()
    {
        onDisconnected?.Invoke();
    }

    public void OnBillingSetupFinished(BillingResult billingResult)
    {
        onBillingSetupFinished?.Invoke(billingResult);
    }
}
