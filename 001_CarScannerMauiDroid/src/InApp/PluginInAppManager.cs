/*
 * Lists store products, buys an ad-related product and restores earlier purchases through the
 * in-app billing plugin, and asks a remote server to verify each purchase before setting the
 * shared AdsProductPurchased flag. Purchase and InternalRestore each connect to the store, do
 * their work and disconnect in a finally block; outcomes reach callers only through the Error,
 * OnProductsReceived and related events. Check retries CheckHttp, and CheckHttp picks a server
 * URL, moves on to other servers when one fails, and maps the reply to a HttpResponseResult. Valid
 * replies store the order id, product id and token in SharedSettings, which the restore path
 * reuses when the store reports no purchases.
 */
using Android.App;
using CarScannerMaui.Common;
using CarScannerMaui.InApp;
using CarScannerMaui.Pages;
using CarScannerMaui.Settings;
using CarScannerMaui.ViewModels;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace CarScannerMaui.Droid.InApp
{
    public class PluginInAppManager : ICustomInAppManager
    {
        public event EventHandler<String> Error;
        public event EventHandler ActionFinished;
        /// <summary>
        /// Always empty; product ids are passed to RequestProductData instead.
        /// </summary>
        public IReadOnlyList<string> ProductIds => Array.Empty<string>();

        /// <summary>
        /// One plugin instance shared by every method, so each public flow connects and disconnects
        /// it around its own work.
        /// </summary>
        private IInAppBilling billing = CrossInAppBilling.Current;

        public PluginInAppManager()
        {

        }

        public async Task<bool> CanMakePayments()
        {
            // Reports only whether the plugin supports billing on this device; no store connection
            // is made.
            return CrossInAppBilling.IsSupported;
        }

        /// <summary>
        /// Because this is async void, the caller gets the products only through
        /// OnProductsReceived, never as a return value.
        /// </summary>
        public async void RequestProductData(List<String> productIds)
        {
            await Task.Delay(100);

            List<IProduct> result = new List<IProduct>(3);

            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    OnProductsReceived?.Invoke(result, "Can't connect to the store");
                    return;
                }

                // Queries only one-time in-app products, not subscriptions.
                IEnumerable<InAppBillingProduct> products = await billing.GetProductInfoAsync(ItemType.InAppPurchase, productIds.ToArray());

                foreach (var p in products)
                {
                    Product product = new Product(
                        p.ProductId,
                        p.Name,
                        p.Description,
                        p.LocalizedPrice,
                        p.MicrosPrice,
                        p.CurrencyCode);

                    result.Add(product);
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
            }
            catch (Exception exc)
            {
            }
            finally
            {
                // Runs on the early return after a failed connect as well, so the store connection
                // is always closed.
                await billing.DisconnectAsync();
            }
            // Reached after success or after a caught exception; the list then holds whatever
            // products were mapped before the failure, and the message is empty.
            OnProductsReceived?.Invoke(result, "");
        }

        public event PurchaseCompletedWithResultEvent OnPurchaseCompleted;

        public event ProductsReceivedEvent OnProductsReceived;

        /// <summary>
        /// Flow: connect, buy, verify with the server, and only on a Valid verification set the
        /// flag, refresh the UI and finalize the purchase; every failure is reported through Error.
        /// </summary>
        public async void Purchase(string productID)
        {
            await Task.Delay(100);

            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    Error?.Invoke(this, "Can't connect to the store");
                    return;
                }

                var purchase = await billing.PurchaseAsync(productID, ItemType.InAppPurchase);

                // A null purchase makes this method raise Error and start a restore. That restore
                // runs on a background task and does not wait, so this method returns and
                // disconnects independently.
                if (purchase == null)
                {
                    Error?.Invoke(this, "Purchase wasn't completed");
                    //If this entry is not exist on server - do the same as Restore Purchase
                    Restore();
                    return;
                }

                // Check makes up to three verification attempts; Item1 is the final result.
                var res = await Check(purchase);
                if (res.Item1 == HttpResponseResult.Valid)
                {
                    // The flag is saved before the UI refresh so the buttons and PID visibility
                    // read the new value.
                    SharedSettings.Current.AdsProductPurchased = true;
                    SharedSettings.Current.Save();

                    SimpleMainPage.Instance?.UpdateMainButtons();
                    LiveDataPIDModel.SetShouldHideForSelectedPids();

                    // Finalizing happens only after server validation, so a purchase the server
                    // rejects is left unfinalized here.
                    await AcknowledgePurchaseAsync(purchase);
                }
                else
                {
                    Error?.Invoke(this, Translate.GetString("droid_IAPOnlineFail"));
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                // Handle unsuccessful purchases (e.g. canceled by user).
                Error?.Invoke(this, purchaseEx.Message);
            }
            catch (Exception exc)
            {
                Error?.Invoke(this, exc.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }

        /// <summary>
        /// Finalizes by purchase token; any error it throws is caught here and never reaches the
        /// purchase or restore error reporting.
        /// </summary>
        private async Task AcknowledgePurchaseAsync(InAppBillingPurchase p)
        {
            try
            {
                await billing.FinalizePurchaseAsync(new[] { p.PurchaseToken });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// InternalRestore is async void, so the Task.Run task completes at its first await and
        /// Restore returns before the restore work is done.
        /// </summary>
        public async void Restore()
        {
            await Task.Run(() => { InternalRestore(); }).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs off the main thread, which is why every Error and every settings change that
        /// refreshes the UI is posted through MainThreadHelper.
        /// </summary>
        private async void InternalRestore()
        {
            await Task.Delay(100);

            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    MainThreadHelper.InvokeOnMainThread(() =>
                    {
                        Error?.Invoke(this, "Can't connect to the store service.");
                    });
                    return;
                }


                //check purchases
                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);

                // Store reports nothing: either re-check the stored purchase data, or tell the
                // user there is nothing to restore.
                if (purchases == null || purchases.Count() == 0)
                {
                    // The flag says purchased but the store has no record, so the token saved by
                    // an earlier Valid check is verified again.
                    if (SharedSettings.Current.AdsProductPurchased)
                    {
                        //check if have data
                        if (!String.IsNullOrEmpty(SharedSettings.Current.PurchaseToken) &&
                            !String.IsNullOrEmpty(SharedSettings.Current.PurchaseProductId) &&
                            !String.IsNullOrEmpty(SharedSettings.Current.PurchaseOrderId))
                        {
                            var request = new Request()
                            {
                                packageName = "com.telmetra.carscanner",
                                productId = SharedSettings.Current.PurchaseProductId,
                                purchaseToken = SharedSettings.Current.PurchaseToken
                            };

                            try
                            {
                                // A single CheckHttp call without Check's retries; only a Canceled
                                // reply clears the flag, while Valid, NotValid or ConnectionFailed
                                // leave it as it is.
                                var server_result = await PluginInAppManager.CheckHttp(request, Servers.CS_NL);
                                if (server_result == HttpResponseResult.Canceled)
                                {
                                    SharedSettings.Current.AdsProductPurchased = false;
                                    SharedSettings.Current.Save();
                                    MainThreadHelper.InvokeOnMainThread(() =>
                                    {
                                        Error?.Invoke(this, Translate.GetString("inapp_NoPurchasesForRestore"));
                                    });
                                }
                            }
                            catch (Exception exc)
                            {
                                MainThreadHelper.InvokeOnMainThread(() =>
                                {
                                    Error?.Invoke(this, Translate.GetString("inapp_NoPurchasesForRestore") + "\n" + exc.ToString());
                                });
                            }

                            // Returning here skips the DroidInAppManager fallback after the
                            // finally block, even when the flag was just cleared.
                            return;
                        }
                        else
                        {
                            // Flag set but no stored token, product or order id: the flag is
                            // cleared silently and the fallback below runs.
                            SharedSettings.Current.AdsProductPurchased = false;
                            SharedSettings.Current.Save();
                        }
                    }
                    else
                    {
                        MainThreadHelper.InvokeOnMainThread(() =>
                        {
                            Error?.Invoke(this, Translate.GetString("inapp_NoPurchasesForRestore"));
                        });
                    }
                }
                else
                {
                    var found_valid_purchase = false;
                    List<HttpResponseResult> results = new List<HttpResponseResult>();
                    List<String> error_messages = new List<string>();

                    // Newest transaction first; results, error_messages and this list share the
                    // same index order.
                    var purchasesReversed = purchases.OrderByDescending(x => x.TransactionDateUtc.Ticks).ToList();

                    foreach (var p in purchasesReversed)
                    {
                        //Acknowledge
                        await AcknowledgePurchaseAsync(p);

                        var server_response = await Check(p);
                        HttpResponseResult res = server_response.Item1;
                        results.Add(res);
                        error_messages.Add(server_response.Item2);
                    }

                    if (SharedSettings.Current.AdsProductPurchased)
                    {
                        // Clears the flag only when some result is Canceled and none is Valid: for
                        // example [Canceled, NotValid] clears it, [Canceled, Valid] keeps it, and
                        // [NotValid, ConnectionFailed] keeps it because nothing was Canceled.
                        if (results.Any(x => x == HttpResponseResult.Canceled))
                        {
                            //check if everytyhing is failed
                            var allother = results.Any(x => x == HttpResponseResult.Valid);
                            if (!allother)
                            {
                                MainThreadHelper.InvokeOnMainThread(() =>
                                {
                                    SharedSettings.Current.AdsProductPurchased = false;
                                    SharedSettings.Current.Save();
                                    SimpleMainPage.Instance?.UpdateMainButtons();
                                    LiveDataPIDModel.SetShouldHideForSelectedPids();
                                });
                            }
                        }
                    }

                    // Any single Valid result is enough to set the flag, even if other purchases
                    // failed.
                    if (results.Any(x => x == HttpResponseResult.Valid))
                    {
                        found_valid_purchase = true;

                        MainThreadHelper.InvokeOnMainThread(() =>
                        {
                            SharedSettings.Current.AdsProductPurchased = true;
                            SharedSettings.Current.Save();

                            SimpleMainPage.Instance?.UpdateMainButtons();
                            LiveDataPIDModel.SetShouldHideForSelectedPids();
                        });
                    }

                    if (!found_valid_purchase)
                    {
                        var lst = purchasesReversed.ToList();

                        // Each line carries a result name and the matching purchase Id in
                        // parentheses; server error text is added only when ShowExperimental is
                        // on.
                        String msg = "Verification failed: \n";
                        for (int i = 0; i < results.Count; i++)
                        {
                            msg += results[i].ToString();
                            if (lst.Count >= i)
                            {
                                msg += "(" + lst[i].Id + ")\n";
                            }
                            else
                            {
                                msg += "\n";
                            }
                            if (SharedSettings.Current.ShowExperimental && error_messages.Count > i)
                            {
                                msg += "\r\n" + error_messages[i];
                            }
                        }
                        msg += "\n";

                        MainThreadHelper.InvokeOnMainThread(() =>
                        {
                            Error?.Invoke(this, msg);
                        });
                    }
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                // Handle unsuccessful purchases (e.g. canceled by user).
                MainThreadHelper.InvokeOnMainThread(() =>
                {
                    Error?.Invoke(this, purchaseEx.Message);
                });
            }
            catch (Exception exc)
            {
                MainThreadHelper.InvokeOnMainThread(() =>
                {
                    Error?.Invoke(this, exc.Message);
                });
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            // Runs after the disconnect when no purchase was confirmed. It is not reached after
            // the early returns on a failed connect or on the stored-token path.
            if (!SharedSettings.Current.AdsProductPurchased)
            {
                try
                {
                    var mgr = new DroidInAppManager();
                    mgr.Restore();
                }
                catch (Exception exc)
                {
                }
            }
        }

        public void Initialize()
        {
        }

        public void FreeResources()
        {
        }

        /// <summary>
        /// Valid comes only from a reply that passes the checksum; Canceled covers both the
        /// cancelled and pending replies; ConnectionFailed is set by Check when CheckHttp throws.
        /// </summary>
        internal enum HttpResponseResult
        {
            NotValid,
            Canceled,
            ConnectionFailed,
            Valid,
        }

        /// <summary>
        /// Returns the last attempt's result with the last exception message seen. For example,
        /// throw, throw, then Canceled gives (Canceled, message of the second failure), because
        /// s_result is never reset.
        /// </summary>
        internal static async Task<Tuple<HttpResponseResult, String>> Check(InAppBillingPurchase purchase)
        {
            String s_result = "";

            var request = new Request()
            {
                packageName = "com.telmetra.carscanner",
                productId = purchase.ProductId,
                purchaseToken = purchase.PurchaseToken
            };

            HttpResponseResult result = HttpResponseResult.NotValid;
            // Retries NotValid and Canceled too, not only failures; only Valid stops the loop
            // early.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    result = await CheckHttp(request, Servers.CS_NL);
                }
                catch (Exception exc)
                {
                    result = HttpResponseResult.ConnectionFailed;
                    s_result = exc.Message;
                }


                if (result == HttpResponseResult.Valid)
                    break;
            }

            return new Tuple<HttpResponseResult, string>(result, s_result);
        }

        /// <summary>
        /// Each value selects the argument formatted into the IapVerifyUrl template: CS_NL gives
        /// "main", CS_CC gives "backup" and Google gives "cloud".
        /// </summary>
        public enum Servers
        {
            CS_NL = 0,
            Google = 1,
            CS_CC = 2,
        }

        /// <summary>
        /// Fallback chain: CS_NL goes to CS_CC, then Google. A failure that escapes the CS_CC chain
        /// lands in the outer catch of the CS_NL call, which asks Google once more.
        /// </summary>
        internal static async Task<HttpResponseResult> CheckHttp(Request request, Servers server)
        {
            try
            {
                var result = HttpResponseResult.ConnectionFailed;

                var requestData = JsonConvert.SerializeObject(request);

                var client = CarScannerMaui.Common.HttpDownloader.Client;
                string response = null;

                string url = null;

                try
                {
                    switch (server)
                    {
                        case PluginInAppManager.Servers.Google:
                            url = string.Format(SharedSettings.Current.IapVerifyUrl, "cloud");
                            break;
                        case PluginInAppManager.Servers.CS_CC:
                            url = string.Format(SharedSettings.Current.IapVerifyUrl, "backup");
                            break;
                        case PluginInAppManager.Servers.CS_NL:
                        default:
                            url = string.Format(SharedSettings.Current.IapVerifyUrl, "main");
                            break;
                    }

                    // Throws whenever the post yields null, so the catch below handles both no
                    // answer and an exception in the same way.
                    response = await GetHttpClientResponse(client, url, requestData);
                }
                catch (Exception exc)
                {
                    if (server == Servers.CS_NL)
                    {
                        return await CheckHttp(request, Servers.CS_CC);
                    }
                    else if (server == Servers.CS_CC)
                    {
                        return await CheckHttp(request, Servers.Google);
                    }
                }


                // Only the Google call can get here with a null response, since the other servers
                // return from the catch above.
                if (response == null)
                {
                    throw new Exception("ConnectionFailed");
                }
                else
                {
                    switch (response)
                    {
                        // Exact string matches; any other text is treated as a JSON Response.
                        case "purchase state=1": //purchase cancelled
                            result = HttpResponseResult.Canceled;
                            break;
                        case "purchase state=2": //pending
                            result = HttpResponseResult.Canceled;
                            break;
                        // A reply whose checksum does not match the request throws with the reply
                        // text. For the CS_NL call, that sends the request on to Google through
                        // the outer catch.
                        default:
                            result = HttpResponseResult.NotValid;
                            var serverResponseN = JsonConvert.DeserializeObject<CarScannerMaui.InApp.Response>(response);
                            if (Common.CheckSumm.VerifyChecksumm(request, serverResponseN))
                            {
                                // These fields are set in memory only; they are written when a
                                // caller later calls Save.
                                SharedSettings.Current.PurchaseOrderId = serverResponseN.orderId;
                                SharedSettings.Current.PurchaseProductId = request.productId;
                                SharedSettings.Current.PurchaseToken = request.purchaseToken;

                                result = HttpResponseResult.Valid;
                            }
                            else
                            {
                                throw new Exception(response);
                            }
                            break;
                    }
                }

                // Cached purchase data is cleared only when this request is for the stored token
                // and product, so a cancelled older purchase leaves the saved one in place.
                if (result ==  HttpResponseResult.Canceled)
                {
                    //clear cache

                    if (request.purchaseToken == SharedSettings.Current.PurchaseToken &&
                        request.productId == SharedSettings.Current.PurchaseProductId)
                    {
                        SharedSettings.Current.PurchaseProductId = "";
                        SharedSettings.Current.PurchaseOrderId = "";
                        SharedSettings.Current.PurchaseToken = "";
                        SharedSettings.Current.Save();
                    }
                }

                return result;
            }
            catch (Exception exc)
            {
                // Covers errors raised after a reply too, such as a checksum mismatch or bad JSON
                // from the main server.
                if (server == Servers.CS_NL)
                {
                    return await CheckHttp(request, Servers.Google);
                }

                // For CS_CC and Google the error propagates; Check turns it into ConnectionFailed,
                // and InternalRestore's stored-token path shows it with the no-purchases text.
                throw exc;
            }
        }

        private static async Task<String> GetHttpClientResponse(HttpClient client, string url, string requestData)
        {
            // A null result from the post is turned into an exception, which drives the server
            // fallback in CheckHttp.
            var result = await HttpDownloader.Post(url, requestData, 10);

            if (result == null)
                throw new Exception();

            return result;
        }
    }
}
