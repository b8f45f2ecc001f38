/*
 * Sells and restores app licences through the in-app billing plugin, and confirms each store
 * purchase with a remote validation server before recording it in the shared settings. Purchase,
 * RequestProductData and Restore each open a store connection when they start, report problems
 * through the Error event and deliver product lists through OnProductsReceived. Check retries
 * CheckHttp. CheckHttp picks a validation server by probing several in parallel and, when a
 * request fails, falls through a fixed chain of further servers. Results land in
 * SharedSettings.Current fields, which the main page and live-data model read after being told to
 * refresh.
 */
using Android.App;
using Android.Content;
using CarScannerMaui.Droid.Common;
using CarScannerMaui.Droid.InApp;
using CarScannerMaui.InApp;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CarScannerMaui.OBD2;
using CarScannerMaui.Common;
using CarScannerMaui.Settings;
using System.Threading;
using CarScannerMaui.Pages;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Droid.InApp
{
    /// <summary>
    /// Implements ICustomInAppManager. It treats the IDs in purchaseIds as one-time lifetime
    /// purchases and every other product ID as a subscription; Purchase, RequestProductData,
    /// IsSubscription and CheckHttp all rely on this split.
    /// </summary>
    class PluginInAppManagerV2GooglePlay : ICustomInAppManager
    {
        /// <summary>
        /// Plugin instance taken once per manager. Operations connect it when they start, Purchase
        /// and InternalRestore disconnect it in their finally blocks, and FreeResources disposes
        /// it, so it must not be used after FreeResources.
        /// </summary>
        IInAppBilling billing = CrossInAppBilling.Current;

        /// <summary>
        /// One-time product IDs. Membership here decides the store item type, and a match gives a
        /// licence end date of DateTime.MaxValue, which the restore logic treats as a lifetime
        /// licence.
        /// </summary>
        static string[] purchaseIds = new string[]
        {
            "telmetra.carscanner.pro1",
            "telmetra.carscanner.pro2",
            "telmetra.carscanner.pro3"
        };        

        /// <summary>
        /// Raised by each RequestProductData call with the product list, which may be empty, and an
        /// error text that is non-empty only when the store connection failed.
        /// </summary>
        public event ProductsReceivedEvent OnProductsReceived;
        public IReadOnlyList<string> ProductIds => purchaseIds;
        /// <summary>
        /// Carries user-facing failure text. InternalRestore marshals it to the main thread, while
        /// Purchase raises it directly from its own continuation.
        /// </summary>
        public event EventHandler<string> Error;
        /// <summary>
        /// Raised on the main thread from InternalRestore's finally block, so it marks the end of
        /// every restore attempt, including early returns and failures.
        /// </summary>
        public event EventHandler ActionFinished;

        /// <summary>
        /// Reports only whether the billing plugin is supported on the device; no store connection
        /// is made.
        /// </summary>
        public async Task<bool> CanMakePayments()
        {
            return CrossInAppBilling.IsSupported;
        }

        /// <summary>
        /// Disconnects and then disposes the shared billing instance. Because the method is async
        /// void, callers cannot wait for the disconnect to complete.
        /// </summary>
        public async void FreeResources()
        {
            await billing.DisconnectAsync();
            billing.Dispose();
        }

        /// <summary>
        /// Nothing to prepare here, because each operation connects to the store on demand.
        /// </summary>
        public void Initialize()
        {            
        }

        /// <summary>
        /// Buys one product. It connects, launches the store flow with an item type taken from
        /// purchaseIds, validates the returned purchase on the server through Check, acknowledges
        /// it in the store and stores the licence details in SharedSettings. A failure at any step
        /// arrives through Error, and the finally block closes the store connection on every path.
        /// </summary>
        public async void Purchase(string productID)
        {
            // Because the method is async void, the caller regains control at this await, before
            // the store is contacted.
            await Task.Delay(100).ConfigureAwait(true);
            try
            {
                // A failed connection ends the purchase with an error, and no store UI is shown.
                if (!await billing.ConnectAsync(true).ConfigureAwait(true))
                {
                    Error?.Invoke(this, "Can't connect to the store");
                    return;
                }
                
                // An ID listed in purchaseIds is bought as InAppPurchase; any other ID, including
                // one the app never offered, is bought as Subscription.
                ItemType type = ItemType.InAppPurchase;
                if (purchaseIds.Any(x => x == productID))
                {
                    type = ItemType.InAppPurchase;
                }
                else
                {
                    type = ItemType.Subscription; //SUBSCRIPTION
                }

                // An InAppBillingPurchaseException from the store flow is caught below, and its
                // message is passed to Error.
                var purchase = await billing.PurchaseAsync(productID, type).ConfigureAwait(true);

                // When no purchase object comes back, Restore is started as well. It re-reads the
                // account's existing store purchases and validates them.
                if (purchase == null)
                {
                    Error?.Invoke(this, "Purchase wasn't completed");
                    Restore();
                    return;
                }

                //Check on server
                var checkResult = await Check(purchase);
                // In experimental mode, the server outcome for the product is written to the debug
                // stream.
                if (CarScannerMaui.Settings.SharedSettings.Current.ShowExperimental)
                {
                    await PCLDebugStream.CurrentInstance.WriteLineAsync($"\r\n[{purchase.ProductId}={checkResult.HttpResult}]\r\n");
                }
                // Only a server-confirmed purchase is acknowledged and recorded. Any other
                // outcome, including ConnectionFailed after Check's three attempts, reports the
                // localized online-validation failure and leaves the settings untouched.
                if (checkResult.IsValid)
                    {
                        //Finalize in the store
                        try
                    {
                        // Purchases that are already acknowledged are skipped. Acknowledgement
                        // errors are swallowed, so the licence below is still recorded when
                        // acknowledgement fails.
                        if (purchase.IsAcknowledged == false)
                        {
                            await billing.FinalizePurchaseAsync(purchase.PurchaseToken).ConfigureAwait(true);
                        }
                    }
                    catch (Exception) { }

                    // Licence state comes from the server's answer, not from the store object: the
                    // order ID, product ID, token and end date are copied from checkResult, and
                    // the whitelist flag is cleared.
                    SharedSettings.Current.AdsProductPurchased = true;
                    SharedSettings.Current.LicenseFinishDate = checkResult.ExpirationTime;
                    SharedSettings.Current.PurchaseOrderId = checkResult.OrderId;
                    SharedSettings.Current.PurchaseProductId = checkResult.ProductId;
                    SharedSettings.Current.PurchaseToken = checkResult.Token;
                    SharedSettings.Current.WhitelistDeviceActivated = false;                                        

                    // Refreshes the main page buttons and live-data PID visibility so the new
                    // licence shows at once; when SimpleMainPage.Instance is null, only the PID
                    // model is updated.
                    SimpleMainPage.Instance?.UpdateMainButtons();
                    LiveDataPIDModel.SetShouldHideForSelectedPids();

                    // One-time products also get DateTime.MaxValue as their end date here, before
                    // the single Save below persists all the fields.
                    if (purchaseIds.Any(x => x == purchase.ProductId))
                    {
                        SharedSettings.Current.LicenseFinishDate = DateTime.MaxValue;
                    }
                    SharedSettings.Current.Save();
                }
                else
                {
                    Error?.Invoke(this, Translate.GetString("droid_IAPOnlineFail"));
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                Error?.Invoke(this, purchaseEx.Message);
            }
            catch (Exception ex)
            {
                Error?.Invoke(this, ex.Message);
            }
            finally
            {
                // Runs on success, on failure and on the early returns alike, so each ConnectAsync
                // above is paired with a disconnect.
                await billing.DisconnectAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Fetches store details for the requested IDs and returns them cheapest first through
        /// OnProductsReceived. The IDs are split into one-time products and subscriptions because
        /// the store is queried per item type. Exceptions are swallowed, so the event always fires,
        /// possibly with a partial, unsorted or empty list.
        /// </summary>
        public async void RequestProductData(List<string> productIds)
        {
            await Task.Delay(100).ConfigureAwait(true);

            // The capacity of 3 matches the number of one-time IDs; the list grows if more
            // products come back.
            List<IProduct> result = new List<IProduct>(3);

            try
            {
                // On a connection failure, the empty list is delivered with an error text and
                // nothing else runs.
                if (!await billing.ConnectAsync(true).ConfigureAwait(true))
                {
                    OnProductsReceived?.Invoke(result, "Can't connect to the store");
                    return;
                }

                // IDs found in purchaseIds go to the one-time query. For example, requesting one
                // listed ID and two unlisted ones gives one one-time ID and two subscription IDs.
                var purchaseIdsToConcider = productIds
                    .Where(x => purchaseIds.Any(y=>y==x))
                    .ToArray();
                // Except also removes duplicates, so an unlisted ID that is requested twice is
                // queried once.
                var subscriptions = productIds.Except(purchaseIdsToConcider).ToArray();

                IEnumerable<InAppBillingProduct> purchaseItems;
                // An empty group skips the store call entirely and uses an empty list instead.
                if (purchaseIdsToConcider.Length > 0)
                {
                    purchaseItems = await billing.GetProductInfoAsync(ItemType.InAppPurchase, purchaseIdsToConcider).ConfigureAwait(true);
                }
                else
                {
                    purchaseItems = new List<InAppBillingProduct>(0);
                }

                IEnumerable<InAppBillingProduct> productsAndSubscriptions;
                if (subscriptions.Length > 0)
                {
                    productsAndSubscriptions = await billing.GetProductInfoAsync(ItemType.Subscription, subscriptions).ConfigureAwait(true);
                }
                else
                {
                    productsAndSubscriptions = new List<InAppBillingProduct>(0);
                }               

                // Both item types map to the same Product shape, with one-time items added first;
                // the sort below then reorders them.
                foreach (var item in purchaseItems)
                {
                    var product = new Product(
                        item.ProductId,
                        item.Name,
                        item.Description,
                        item.LocalizedPrice,
                        item.MicrosPrice,
                        item.CurrencyCode);
                    result.Add(product);
                }

                foreach (var item in productsAndSubscriptions)
                {
                    var product = new Product(
                        item.ProductId,
                        item.Name,
                        item.Description,
                        item.LocalizedPrice,
                        item.MicrosPrice,
                        item.CurrencyCode);
                    result.Add(product);
                }

                // Sorts ascending by each Product's Price, so the cheapest item comes first
                // whatever its type.
                result = result.OrderBy(x => x.Price).ToList();
            }            
            catch (InAppBillingPurchaseException) { }            
            catch (Exception) { }

            // An empty message is also sent when an exception was swallowed above.
            OnProductsReceived?.Invoke(result, "");
        }

        /// <summary>
        /// Restores or re-verifies the licence in two stages. If the settings already hold a
        /// purchase with a token and product ID, it only re-checks that purchase on the server, at
        /// most once per LicenseCheckPeriod, and returns. Otherwise it reads the account's store
        /// purchases, falling back to DroidInAppManager, validates them newest first, and either
        /// stores the best valid one or clears the licence when the server reports cancellation.
        /// UI-facing events go through MainThreadHelper because this runs from Task.Run.
        /// </summary>
        async void InternalRestore()
        {
            await Task.Delay(100);
            try
            {
                // A connection failure reports an error and returns; the finally block still
                // disconnects and raises ActionFinished.
                if (!await billing.ConnectAsync(true).ConfigureAwait(true))
                {
                    MainThreadHelper.InvokeOnMainThread(() =>
                    {
                        Error?.Invoke(this, "Can't connect to the store service.");
                    });
                    return;
                }

                // Fast path for an already licensed device: the stored token is re-validated
                // instead of querying the store's purchases.
                if (SharedSettings.Current.AdsProductPurchased)
                {
                    if (!string.IsNullOrEmpty(SharedSettings.Current.PurchaseToken) &&
                        !string.IsNullOrEmpty(SharedSettings.Current.PurchaseProductId))
                    {
                        // The same NowSafe ticks serve both for the elapsed-time test and, after a
                        // check, as the new LastTimeLicenceChecked value.
                        var dtTicks = DateTimeNowHelper.NowSafe.Ticks;
                        // The check runs when the period has elapsed or when the stored check time
                        // lies in the future, for example after the device clock was set back.
                        // Otherwise nothing is checked, and the method returns with the licence
                        // unchanged.
                        if ((new TimeSpan(dtTicks - SharedSettings.Current.LastTimeLicenceChecked) >= SharedSettings.Current.LicenseCheckPeriod) ||
                            (SharedSettings.Current.LastTimeLicenceChecked > dtTicks))
                        {
                            Request request = new Request()
                            {
                                packageName = "com.telmetra.carscanner",
                                productId = SharedSettings.Current.PurchaseProductId,
                                purchaseToken = SharedSettings.Current.PurchaseToken
                            };

                            try
                            {
                                // CheckHttp is called directly for one pass through its server
                                // fallback chain, without Check's three retries.
                                PurchaseConfirmation confirmation = await CheckHttp(request).ConfigureAwait(true);

                                //send request to server for enforcing check
                                if (confirmation.HttpResult != HttpResponseResult.ConnectionFailed)
                                {
                                    // A ConnectionFailed result does not move the check time
                                    // forward, so the next Restore tries again instead of waiting
                                    // a full period.
                                    SharedSettings.Current.LastTimeLicenceChecked = dtTicks;
                                }                                    

                                // Only an explicit Canceled answer revokes the licence; NotValid
                                // and ConnectionFailed keep the stored purchase as it is.
                                if (confirmation.HttpResult == HttpResponseResult.Canceled)
                                {
                                    if (SharedSettings.Current.PurchaseDebug)
                                    {
                                        await (App.OBDReader?.DebugWrite($"\r\n#231: OID={confirmation.OrderId}; PID={confirmation.ProductId}; TKN={confirmation.Token}") ?? Task.CompletedTask);
                                    }

                                    // Clears every licence field, saves, and then refreshes the UI
                                    // and reports on the main thread.
                                    SharedSettings.Current.AdsProductPurchased = false;
                                    SharedSettings.Current.LicenseFinishDate = DateTime.MinValue;
                                    SharedSettings.Current.PurchaseOrderId = "";
                                    SharedSettings.Current.PurchaseProductId = "";
                                    SharedSettings.Current.PurchaseToken = "";

                                    // Resetting to zero makes the elapsed-time test pass on the
                                    // next Restore, since the current ticks minus 0 exceed any
                                    // normal period.
                                    SharedSettings.Current.LastTimeLicenceChecked = 0;
                                    SharedSettings.Current.Save();

                                    MainThreadHelper.InvokeOnMainThread(() =>
                                    {
                                        Error?.Invoke(this, Translate.GetString("inapp_NoPurchasesForRestore"));
                                        SimpleMainPage.Instance?.UpdateMainButtons();
                                        LiveDataPIDModel.SetShouldHideForSelectedPids();
                                    });
                                }
                            }
                            catch (Exception e)
                            {
                                MainThreadHelper.InvokeOnMainThread(() =>
                                {
                                    Error?.Invoke(this, Translate.GetString("inapp_NoPurchasesForRestore") + "\n" + e.ToString());
                                });
                            }
                        }
                        // Returns whether or not a check ran, so the store's purchase list is not
                        // read on this path.
                        return;
                    }
                    else
                    {
                        // A purchased flag without a token or product ID cannot be verified, so
                        // the flag is cleared and the code falls through to read purchases from
                        // the store.
                        SharedSettings.Current.AdsProductPurchased = false;
                        SharedSettings.Current.Save();
                        if (SharedSettings.Current.PurchaseDebug)
                        {
                            await (App.OBDReader?.DebugWrite($"\r\n#250: OID={SharedSettings.Current.PurchaseOrderId}; PID={SharedSettings.Current.PurchaseProductId}; TKN={SharedSettings.Current.PurchaseToken}") ?? Task.CompletedTask);
                        }
                    }
                }

                // Both item types are read and concatenated into one list.
                var purchasesOneTime = await billing.GetPurchasesAsync(ItemType.InAppPurchase).ConfigureAwait(true);
                var purchasesNonConsumable = await billing.GetPurchasesAsync(ItemType.Subscription).ConfigureAwait(true);

                var purchases = purchasesOneTime.Concat(purchasesNonConsumable).ToList();
                // In experimental mode, the found purchases, or a zero count, are logged to the
                // debug stream without waiting for the write.
                if (SharedSettings.Current.ShowExperimental)
                {
                    StringBuilder sb = new StringBuilder();
                    if ((purchases == null) || (purchases.Count == 0))
                    {
                        sb.Append("\r\n[PlugMan:Purch=0]\r\n");
                    }
                    else
                    {
                        sb.Append("\r\n[#AltManager:Found purchases: ");
                        foreach (var itm in purchases)
                        {
                            sb.Append(itm.ToString());
                            sb.Append(";");
                        }
                        sb.Append("]\r\n");
                    }
                    try
                    {
                        _ = PCLDebugStream.CurrentInstance.WriteWithFlushAsync(sb.ToString());
                    }
                    catch (Exception e)
                    { }
                }
                //Alt purchases manager
                if (purchases == null || purchases.Count == 0)
                {
                    // An empty store list triggers a second lookup through DroidInAppManager. A
                    // null or empty result, or an exception that is ignored here, all lead to the
                    // no-purchases branch below.
                    try
                    {
                        DroidInAppManager altManager = new DroidInAppManager();
                        purchases = await altManager.GetPurchasesForRestore();

                        if (SharedSettings.Current.ShowExperimental)
                        {
                            StringBuilder sb = new StringBuilder();
                            if ((purchases == null) || (purchases.Count == 0))
                            {
                                sb.Append("\r\n[#AltManager:Purch=0]\r\n");
                            }
                            else
                            {
                                sb.Append("\r\n[#AltManager:Found purchases: ");
                                foreach (var itm in purchases)
                                {
                                    sb.Append(itm.ToString());
                                    sb.Append(";");
                                }
                                sb.Append("]\r\n");
                            }
                            try
                            {
                                _ = PCLDebugStream.CurrentInstance.WriteWithFlushAsync(sb.ToString());
                            }
                            catch (Exception e)
                            { }
                        }
                    }
                    catch (Exception)
                    { }
                }

                // When neither source returns purchases, there are three cases. A still-set
                // purchased flag with saved details is checked once on the server and revoked only
                // on Canceled. Without saved details, the flag is cleared. With no flag, the user
                // is told there is nothing to restore.
                if (purchases == null || purchases.Count == 0)
                {
                    if (SharedSettings.Current.AdsProductPurchased)
                    {
                        if (!string.IsNullOrEmpty(SharedSettings.Current.PurchaseToken) &&
                            !string.IsNullOrEmpty(SharedSettings.Current.PurchaseProductId))
                        {
                            Request request = new Request()
                            {
                                packageName = "com.telmetra.carscanner",
                                productId = SharedSettings.Current.PurchaseProductId,
                                purchaseToken = SharedSettings.Current.PurchaseToken
                            };

                            try
                            {
                                PurchaseConfirmation confirmation = await CheckHttp(request).ConfigureAwait(true);

                                //send request to server for enforcing check
                                if (confirmation.HttpResult == HttpResponseResult.Canceled)
                                {
                                    SharedSettings.Current.AdsProductPurchased = false;
                                    SharedSettings.Current.LicenseFinishDate = DateTime.MinValue;
                                    SharedSettings.Current.PurchaseOrderId = "";
                                    SharedSettings.Current.PurchaseProductId = "";
                                    SharedSettings.Current.PurchaseToken = "";
                                    SharedSettings.Current.Save();
                                    MainThreadHelper.InvokeOnMainThread(() =>
                                    {
                                        SimpleMainPage.Instance?.UpdateMainButtons();
                                        LiveDataPIDModel.SetShouldHideForSelectedPids();
                                        Error?.Invoke(this, Translate.GetString("inapp_NoPurchasesForRestore"));
                                    });
                                }                                
                            }
                            catch (Exception e)
                            {
                                MainThreadHelper.InvokeOnMainThread(() =>
                                {
                                    Error?.Invoke(this, Translate.GetString("inapp_NoPurchasesForRestore") + "\n" + e.ToString());
                                });
                            }
                        }
                        else
                        {
                            SharedSettings.Current.AdsProductPurchased = false;
                            SharedSettings.Current.Save();
                            if (SharedSettings.Current.PurchaseDebug)
                            {
                                await (App.OBDReader?.DebugWrite($"\r\n#297: OID={SharedSettings.Current.PurchaseOrderId}; PID={SharedSettings.Current.PurchaseProductId}; TKN={SharedSettings.Current.PurchaseToken}") ?? Task.CompletedTask);
                            }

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
                    // Stays false unless at least one server check returns a valid purchase, and
                    // decides whether the summary error message at the end is shown.
                    bool found_valid_purchase = false;

                    List<PurchaseConfirmation> results = new List<PurchaseConfirmation>();

                    // Sorts by newest transaction first, so the early break below stops at the
                    // most recent lifetime purchase and older ones are not checked.
                    var purchasesReversed = purchases.OrderByDescending(x => x.TransactionDateUtc.Ticks).ToList();

                    //Acquire
                    foreach (var elem in purchasesReversed)
                    {
                        //Acknowledge
                        try
                        {
                            // Every unacknowledged purchase is acknowledged before validation.
                            // Failures are ignored per item, so one failing token does not stop
                            // the rest.
                            if (elem.IsAcknowledged == false)
                            {
                                await billing.FinalizePurchaseAsync(elem.PurchaseToken).ConfigureAwait(true);
                            }
                        }
                        catch (Exception) { }
                    }

                    // Purchases are validated one at a time, and each Check call can take three
                    // attempts across several servers.
                    foreach (var p in purchasesReversed)
                    {
                        PurchaseConfirmation check_result = await Check(p);
                        if (SharedSettings.Current.ShowExperimental)
                        {
                            await PCLDebugStream.CurrentInstance.WriteLineAsync($"\r\n[{p.ProductId}={check_result.HttpResult}]\r\n");
                        }
                        results.Add(check_result);
                        //Break if lifetime licence found
                        if (check_result.IsValid && check_result.ExpirationTime == DateTime.MaxValue)
                        {
                            // A valid result with DateTime.MaxValue cannot be beaten by a later
                            // entry, so the remaining purchases are skipped.
                            break;
                        }
                    }

                    // When no server could be reached for any purchase, the settings are left
                    // untouched and no message is shown; the finally block still runs.
                    if (results.All(x => x.HttpResult == HttpResponseResult.ConnectionFailed))
                    {
                        return;
                    }
                    else
                    {
                        // Revocation needs three things at once: a licence currently recorded, at
                        // least one Canceled answer and no valid purchase. For example, one
                        // Canceled and one NotValid result clear the licence, while one Canceled
                        // result and one valid subscription keep it and update it below.
                        if (SharedSettings.Current.AdsProductPurchased)
                        {
                            if (results.Any(x => x.HttpResult == HttpResponseResult.Canceled))
                            {
                                if (!results.Any(x => x.IsValid))
                                {
                                    MainThreadHelper.InvokeOnMainThread(async () =>
                                    {
                                        if (SharedSettings.Current.PurchaseDebug)
                                        {
                                            await (App.OBDReader?.DebugWrite($"\r\n#344: OID={SharedSettings.Current.PurchaseOrderId}; PID={SharedSettings.Current.PurchaseProductId}; TKN={SharedSettings.Current.PurchaseToken}") ?? Task.CompletedTask);
                                        }
                                        SharedSettings.Current.AdsProductPurchased = false;
                                        SharedSettings.Current.LicenseFinishDate = DateTime.MinValue;
                                        SharedSettings.Current.PurchaseOrderId = "";
                                        SharedSettings.Current.PurchaseProductId = "";
                                        SharedSettings.Current.PurchaseToken = "";
                                        SharedSettings.Current.Save();
                                        SimpleMainPage.Instance?.UpdateMainButtons();
                                        LiveDataPIDModel.SetShouldHideForSelectedPids();
                                    });
                                }
                            }
                        }

                        // The valid result with the latest expiration wins. A lifetime purchase
                        // (DateTime.MaxValue) beats any subscription, and of two subscriptions the
                        // one with the later end date is kept.
                        if (results.Any(x => x.IsValid))
                        {
                            found_valid_purchase = true;

                            var valid = results.Where(x => x.IsValid).OrderByDescending(x => x.ExpirationTime).First();

                            // The settings are written and saved on the main thread, together with
                            // the UI refresh.
                            MainThreadHelper.InvokeOnMainThread(() =>
                            {
                                SharedSettings.Current.AdsProductPurchased = true;
                                SharedSettings.Current.LicenseFinishDate = valid.ExpirationTime;
                                SharedSettings.Current.PurchaseOrderId = valid.OrderId;
                                SharedSettings.Current.PurchaseProductId = valid.ProductId;
                                SharedSettings.Current.PurchaseToken = valid.Token;
                                SharedSettings.Current.WhitelistDeviceActivated = false;
                                SharedSettings.Current.Save();

                                SimpleMainPage.Instance?.UpdateMainButtons();
                                LiveDataPIDModel.SetShouldHideForSelectedPids();
                            });
                        }
                    }

                    // Lists every result's ToString, with the server error messages appended in
                    // experimental mode, and shows them through Error.
                    if (!found_valid_purchase)
                    {
                        string msg = $"Verification failed: \n";
                        for (int i = 0; i < results.Count; i++)
                        {
                            msg += $"\n" + results[i].ToString();
                            if (SharedSettings.Current.ShowExperimental)
                            {
                                msg += " [" + results[i].ErrorMessage + "]\n";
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
                MainThreadHelper.InvokeOnMainThread(() =>
                {
                    Error?.Invoke(this, purchaseEx.Message);
                });
            }
            catch (Exception ex)
            {
                MainThreadHelper.InvokeOnMainThread(() =>
                {
                    Error?.Invoke(this, ex.Message);
                });
            }
            finally
            {
                // Closes the store connection and then tells listeners the restore is over, on
                // every path including the early returns.
                await billing.DisconnectAsync().ConfigureAwait(true);

                MainThreadHelper.InvokeOnMainThread(() =>
                {
                    ActionFinished?.Invoke(this, EventArgs.Empty);
                });
            }
        }

        /// <summary>
        /// Starts InternalRestore on a thread-pool thread. Since InternalRestore is async void, the
        /// awaited task ends once it reaches its first await, so Restore does not wait for the
        /// restore itself; ActionFinished marks the real end.
        /// </summary>
        public async void Restore()
        {
            await Task.Run(() => {
                InternalRestore();
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Any ID not in purchaseIds counts as a subscription, including IDs the app never offered.
        /// </summary>
        public bool IsSubscription(string productId)
        {
            return !purchaseIds.Any(x => x == productId);
        }

        /// <summary>
        /// Validates one store purchase on the server, calling CheckHttp up to three times. The
        /// loop stops on a result whose IsValid is true or on a Canceled or NotValid answer, so
        /// only connection failures are retried. For example, failed, failed, valid returns the
        /// valid result after three calls, and three failures return the last ConnectionFailed
        /// result.
        /// </summary>
        internal async Task<PurchaseConfirmation> Check(InAppBillingPurchase purchase)
        {
            Request request = new Request()
            {
                packageName = "com.telmetra.carscanner",
                productId = purchase.ProductId,
                purchaseToken = purchase.PurchaseToken
            };

            PurchaseConfirmation result = null;
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    result = await CheckHttp(request).ConfigureAwait(true);
                }
                catch (Exception e)
                {
                    // An exception becomes a ConnectionFailed result that carries the message, so
                    // the caller always gets a non-null confirmation.
                    result = new PurchaseConfirmation(purchase)
                    {
                        HttpResult = HttpResponseResult.ConnectionFailed,
                        ErrorMessage = e.Message
                    };
                }

                if ((result.IsValid) || (result.HttpResult == HttpResponseResult.Canceled) ||
                    (result.HttpResult == HttpResponseResult.NotValid))
                {
                    break;
                }
            }

            return result;
        }        

/// <summary>
/// Validation servers. Node2, Node3, Node4USA, Google and CS_CC each map to a tag substituted into
/// IapValidationUrl, while CsInfo uses the default "www" tag. Passing Unknown to CheckHttp means
/// one is picked by probing.
/// </summary>
public enum Servers { Unknown, Node2, CsInfo, Google, Node3, Node4USA, CS_CC }

/// <summary>
/// Probes all five candidate servers at once and returns the first that answers as expected within
/// overallTimeoutMs; Node2 is returned when none does.
/// </summary>
internal static async Task<Servers> GetPreferableServer(int overallTimeoutMs = 5000, int perRequestTimeoutSeconds = 5)
{
    // Each URL is IapValidationUrl with a server tag filled into its format placeholder.
    var servers = new (Servers SelectedServer, string Url)[]
    {
        (Servers.Node2, string.Format(SharedSettings.Current.IapValidationUrl, "node2")),
        (Servers.Node3, string.Format(SharedSettings.Current.IapValidationUrl, "node3")),
        (Servers.Node4USA, string.Format(SharedSettings.Current.IapValidationUrl, "node4")),
        (Servers.Google, string.Format(SharedSettings.Current.IapValidationUrl, "cloud")),
        (Servers.CS_CC, string.Format(SharedSettings.Current.IapValidationUrl, "cc")),
    };

    var probeTasks = servers
        .Select(async s =>
        {
            try
            {
                var resp = await HttpDownloader.Get(s.Url, perRequestTimeoutSeconds).ConfigureAwait(false);
                // A GET counts as healthy only when the body contains "No key provided", ignoring
                // case; a null body or an exception counts as unhealthy.
                bool valid = resp != null &&
                             resp.Contains("No key provided", StringComparison.OrdinalIgnoreCase);
                return (s.SelectedServer, Valid: valid);
            }
            catch
            {
                return (s.SelectedServer, Valid: false);
            }
        })
        .ToList();

    // Created once, so the whole loop shares a single overallTimeoutMs budget rather than one per
    // wait.
    var timeoutTask = Task.Delay(overallTimeoutMs);

    while (probeTasks.Count > 0)
    {
        // Waits for whichever probe finishes next, or for the timeout. For example, if Node3
        // answers healthy after 200 ms and Node2 after 300 ms, Node3 is returned and the other
        // probes are left running.
        var finished = await Task.WhenAny(probeTasks.Cast<Task>().Append(timeoutTask)).ConfigureAwait(false);
        if (finished == timeoutTask)
            break; // overall timeout reached

        // Each finished probe is removed, so the next WhenAny only considers the probes still
        // pending; an unhealthy answer just continues the loop.
        var completed = (Task<(Servers SelectedServer, bool Valid)>)finished;
        probeTasks.Remove(completed);

        // The task has already completed, so this await returns at once.
        var result = await completed.ConfigureAwait(false);
        if (result.Valid)
        {
            return result.SelectedServer;
        }
    }

    // Fallback if no probe succeeded
    return Servers.Node2;
}

        /// <summary>
        /// Posts the request as JSON to one validation server and turns the answer into a
        /// PurchaseConfirmation. On a transport failure or a missing response, it calls itself with
        /// the next server in the chain Node2, Node3, Node4USA, Google, CS_CC, CsInfo. The result
        /// is Canceled for the two purchase-state strings, Valid when the checksum matches, and
        /// NotValid otherwise.
        /// </summary>
        internal async Task<PurchaseConfirmation> CheckHttp(Request request, Servers server = Servers.Unknown)
        {
            // Built from the request, so each outcome below only has to set HttpResult and, when
            // valid, the order ID and expiration.
            PurchaseConfirmation result = new PurchaseConfirmation(request);
            try
            {
                // The body is the Request serialized by Json.NET. StringContent sends it as plain
                // text, without a JSON media type.
                string postContentString = JsonConvert.SerializeObject(request);

                HttpContent content = new StringContent(postContentString);

                var client = HttpDownloader.Client;
                HttpResponseMessage _response = null;
                // Only the first call probes for a server; the recursive fallback calls pass an
                // explicit server.
                if (server == Servers.Unknown)
                {
                    var s = await GetPreferableServer();
                    server = s;
                }
                HttpRequestMessage http_request = null;
                try
                {
                    // The cases differ only in the tag placed into IapValidationUrl.
                    switch (server)
                    {
                        case Servers.Node2:
                            http_request = new HttpRequestMessage()
                            {
                                RequestUri = new Uri(string.Format(SharedSettings.Current.IapValidationUrl, "node2")),
                                Method = HttpMethod.Post,
                                Content = content,
                            };
                            break;
                        case Servers.Node3:
                            http_request = new HttpRequestMessage()
                            {
                                RequestUri = new Uri(string.Format(SharedSettings.Current.IapValidationUrl, "node3")),
                                Method = HttpMethod.Post,
                                Content = content,
                            };
                            break;
                        case Servers.Google:
                            http_request = new HttpRequestMessage()
                            {
                                RequestUri = new Uri(string.Format(SharedSettings.Current.IapValidationUrl, "cloud")),
                                Method = HttpMethod.Post,
                                Content = content,
                            };
                            break;
                        case Servers.Node4USA:
                            http_request = new HttpRequestMessage()
                            {
                                RequestUri = new Uri(string.Format(SharedSettings.Current.IapValidationUrl, "node4")),
                                Method = HttpMethod.Post,
                                Content = content,
                            };
                            break;
                        case Servers.CS_CC:
                            http_request = new HttpRequestMessage()
                            {
                                RequestUri = new Uri(string.Format(SharedSettings.Current.IapValidationUrl, "cc")),
                                Method = HttpMethod.Post,
                                Content = content,
                            };
                            break;
                        // CsInfo has no case of its own and lands here with the "www" tag.
                        default:
                            http_request = new HttpRequestMessage()
                            {
                                RequestUri = new Uri(string.Format(SharedSettings.Current.IapValidationUrl, "www")),
                                Method = HttpMethod.Post,
                                Content = content,
                            };
                            break;
                    }
                
                    // Sends with a 10-second limit; a timeout surfaces as an exception and is
                    // handled by the catch below.
                    _response = await GetHttpClientResponse(client, http_request);
                }
                catch (Exception e)
                {
                    // Fallback on a send failure: each server hands over to the next one in the
                    // chain, and CsInfo, the last, yields ConnectionFailed.
                    if (server == Servers.Node2)
                    {
                        return await CheckHttp(request, Servers.Node3);
                    }
                    if (server == Servers.Node3)
                    {
                        return await CheckHttp(request, Servers.Node4USA);
                    }
                    if (server == Servers.Node4USA)
                    {
                        return await CheckHttp(request, Servers.Google);
                    }                    
                    if (server == Servers.Google)
                    {
                        return await CheckHttp(request, Servers.CS_CC);
                    }
                    if (server == Servers.CS_CC)
                    {
                        return await CheckHttp(request, Servers.CsInfo);
                    }
                    else if (server == Servers.CsInfo)
                    {
                        result.HttpResult = HttpResponseResult.ConnectionFailed;
                        return result;
                    }
                }
                finally
                {
                    // Disposing the request also disposes its content, so each recursive call
                    // serializes and builds its own content.
                    http_request?.Dispose();
                }

                try
                {
                    // A null response follows the same server chain as an exception does.
                    if (_response == null)
                    {
                        if (server==Servers.Node2)
                        {
                            return await CheckHttp(request, Servers.Node3);
                        }
                        if (server == Servers.Node3)
                        {
                            return await CheckHttp(request, Servers.Node4USA);
                        }
                        if (server == Servers.Node4USA)
                        {
                            return await CheckHttp(request, Servers.Google);
                        }                        
                        if (server == Servers.Google)
                        {
                            return await CheckHttp(request, Servers.CS_CC);
                        }
                        if (server == Servers.CS_CC)
                        {
                            return await CheckHttp(request, Servers.CsInfo);
                        }
                        // CsInfo, the last server in the chain, ends here as ConnectionFailed.
                        result.HttpResult = HttpResponseResult.ConnectionFailed;
                        return result;
                    }

                    // The body is read whatever the HTTP status code is. A body that is not JSON
                    // fails to parse below and is handled by the outer catch.
                    string res = await _response.Content.ReadAsStringAsync();
                    // NotValid is the default until the checksum passes.
                    result.HttpResult = HttpResponseResult.NotValid;
                    // Only exact matches count. Both strings map to Canceled, which callers treat
                    // as a revoked licence.
                    if (res == "purchase state=1")
                    {
                        result.HttpResult = HttpResponseResult.Canceled;
                        return result;                        
                    }
                    else if (res == "purchase state=2")
                    {
                        result.HttpResult = HttpResponseResult.Canceled;
                        return result;
                    }


                    // A body that is not valid JSON throws here and is handled by the outer catch.
                    var response = JsonConvert.DeserializeObject<ResponseV2>(res);

                    // A response is accepted as Valid only when its checksum verifies against the
                    // original request.
                    if (CheckSumm.VerifyChecksummV2(request, response))
                    {
                        result.HttpResult = HttpResponseResult.Valid;
                        result.OrderId = response.orderId;

                        // A subscription takes its end date from expirityTime, read as Unix
                        // milliseconds and converted to UTC; a one-time product gets
                        // DateTime.MaxValue.
                        if (IsSubscription(request.productId))
                        {
                            DateTime converted_time = DateTimeOffset.FromUnixTimeMilliseconds(response.expirityTime).UtcDateTime;

                            result.ExpirationTime = converted_time;
                        }
                        else
                        {
                            result.ExpirationTime = DateTime.MaxValue;
                        }

                        return result;
                    }
                    else
                    {
                        // A failed checksum gives NotValid, which Check does not retry.
                        result.HttpResult = HttpResponseResult.NotValid;
                        return result;
                    }
                }
                finally
                { 
                    _response?.Dispose();
                }
            }
            catch (Exception exc)
            {
                // Unexpected errors, such as a parse failure, end as ConnectionFailed. Only CsInfo
                // gets one more attempt, starting again from Google, and if that throws too the
                // result is ConnectionFailed.
                if (server == Servers.CsInfo)
                {
                    try
                    {
                        return await CheckHttp(request, Servers.Google);
                    }
                    catch(Exception)
                    {
                        result.HttpResult = HttpResponseResult.ConnectionFailed;
                        return result;
                    }
                }
                else
                {
                    result.HttpResult = HttpResponseResult.ConnectionFailed;
                    return result;
                }
            }

            // Local helper that sends one request with its own 10-second cancellation token. The
            // token source is disposed when the send finishes or fails, and exceptions propagate
            // to CheckHttp's catch.
            static async Task<HttpResponseMessage> GetHttpClientResponse(HttpClient client, HttpRequestMessage http_request_ru)
            {
                HttpResponseMessage _response = null;

                using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
                {
                    try
                    {
                        _response = await client.SendAsync(http_request_ru, cts.Token).ConfigureAwait(false);
                        return _response;
                    }
                    catch (Exception exc)
                    {
                        throw exc;
                    }
                }
            }

        }

        /// <summary>
        /// Server verdicts used across this class. Canceled revokes a licence, and ConnectionFailed
        /// is the only outcome Check retries and the only one that leaves LastTimeLicenceChecked
        /// unchanged on the fast restore path.
        /// </summary>
        internal enum HttpResponseResult
        {
            NotValid,
            Canceled,
            ConnectionFailed,
            Valid
        }
    }
}
