/*
 * Holds the data sent for a purchase check and the outcome of that check. A Request carries
 * package, product and token. A PurchaseConfirmation copies product and token from either a
 * Request or a plugin purchase, and later receives the HTTP result and expiry.
 */
using Android.BillingClient.Api;
using Android.Content;
using Android.OS;
using CarScannerMaui.InApp;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using System;
using System.Net.Http;

namespace CarScannerMaui.Droid.InApp
{
    internal class Request
    {
        public int iap { get; set; } = (-1);
        public string packageName { get; set; } = "";
        public string productId { get; set; } = "";
        public string purchaseToken { get; set; } = "";
    }

    internal class PurchaseConfirmation
    {
        public string ProductId { get; set; } = "";

        public string OrderId { get; set; } = "";

        public string Token { get; set; } = "";

        public DateTime ExpirationTime { get; set; } = DateTime.MinValue;

        public string ErrorMessage { get; set; } = "";

        public PurchaseConfirmation(Request req)
        {
            ProductId = req.productId;
            Token = req.purchaseToken;
            // Expiry starts at MinValue, so IsValid stays false until a later step sets a future
            // expiration time.
            ExpirationTime = DateTime.MinValue;
        }


        public PurchaseConfirmation(Plugin.InAppBilling.InAppBillingPurchase purchase)
        {
            ProductId = purchase.ProductId;
            Token = purchase.PurchaseToken;
            ExpirationTime = DateTime.MinValue;
        }

        public PluginInAppManagerV2GooglePlay.HttpResponseResult HttpResult { get; set; }

        public bool IsValid
        {
            get
            {
                // Both conditions are needed: a Valid HTTP result whose expiry has already passed
                // still counts as invalid.
                if((HttpResult== PluginInAppManagerV2GooglePlay.HttpResponseResult.Valid) && (ExpirationTime>DateTime.UtcNow))
                {
                    return true;
                }
                return false;
            }
        }

        public override string ToString()
        {
            // Example: product "pro", order "123" and result Valid give "pro:123=Valid".
            return $"{ProductId}:{OrderId}={HttpResult}";
        }
    }
}
