/*
 * Callback contract through which billing listeners pass purchase updates to a manager.
 */
using Android.BillingClient.Api;
using System.Collections.Generic;

namespace CarScannerMaui.Droid.InApp
{
    public interface IDroidInAppManager
    {
        void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases);
    }
}
