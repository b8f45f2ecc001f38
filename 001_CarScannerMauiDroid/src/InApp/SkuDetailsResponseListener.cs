/*
 * Bridges the billing library's Java SKU-details listener to a C# delegate supplied at
 * construction, handing each response's result and detail list to that delegate unchanged.
 */
using Android.BillingClient.Api;
using System;
using System.Collections.Generic;

namespace CarScannerMaui.Droid.InApp
{
    class SkuDetailsResponseListener : Java.Lang.Object, ISkuDetailsResponseListener
    {
        Action<BillingResult, IList<SkuDetails>> onSkuDetailsResponse;

        public SkuDetailsResponseListener(Action<BillingResult, IList<SkuDetails>> onSkuDetailsResponse)
        {
            this.onSkuDetailsResponse = onSkuDetailsResponse;
        }

        public void OnSkuDetailsResponse(BillingResult billingResult, IList<SkuDetails> skuDetails)
        {
            // Nothing happens when no delegate was given.
            onSkuDetailsResponse?.Invoke(billingResult, skuDetails);
        }
    }
}
