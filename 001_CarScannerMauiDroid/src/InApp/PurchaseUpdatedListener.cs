/*
 * Forwards purchase updates from the billing library's Java listener interface to the C#
 * IDroidInAppManager given at construction.
 */
using Android.BillingClient.Api;
using System;
using System.Collections.Generic;

namespace CarScannerMaui.Droid.InApp
{
    class PurchaseUpdatedListener : Java.Lang.Object, IPurchasesUpdatedListener
    {
        IDroidInAppManager manager;


        public PurchaseUpdatedListener(IDroidInAppManager manager)
        {
            this.manager = manager;
        }

        public void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases)
        {
            // The manager receives the billing result and the purchase list unchanged.
            manager.OnPurchasesUpdated(billingResult, purchases);
        }
    }
}
