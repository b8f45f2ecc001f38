/*
 * Code-behind for a purchase page that starts in-app purchases through the DroidRusIAPUtils and
 * AppPurchaseUtilsDroidRus helpers. One button path loads a product list, chosen by whether a sale
 * is available, and passes its first product to StartPurchaseNetFlow. A callback then stores the
 * purchase token and navigates on success, or shows the returned message on failure. A second path
 * builds one pair of buttons per product, and each button's click handler reads a product id from
 * a Frame in its parent layout before calling PurchaseWithProduct. PurchaseWithProduct checks that
 * the device can receive these purchases before it starts one.
 */
using CarScannerMaui.Activities;
using CarScannerMaui.BL.Common;
using CarScannerMaui.BL.MainManager;
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.DroidRus;
using CarScannerMaui.DroidRus.Rustore.Common;
using CarScannerMaui.DroidRus.Rustore.Requests;
using CarScannerMaui.DroidRus.Rustore.Requests.BodyRequest;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.InApp;

public partial class InAppPurchasePageV2 : ContentPagePlus
{
    public bool RestoreOnAppear { set; get; } = false;
    public InAppPurchasePageV2()
    {
        InitializeComponent();
    }

    [BabelStringEncryption]
    private async void btnDroidRusPurchase_Clicked(object sender, EventArgs e)
    {
        // Set before the product list is chosen, so the progress dialog flag is already on when
        // the purchase flow in c starts.
        DroidRusIAPUtils.showProgressDialog = true;

        List<IProduct>? _products;
        string DebugString = "";

        // The sale check decides the source list, and DebugString is "Sale" only on that branch; c
        // receives it but does not read it in its body.
        if (AppPurchaseShared.SaleAvailable())
        {
            _products = DroidRusIAPUtils.GetProductSaleList();
            DebugString = "Sale";
        } else
        {
            _products = DroidRusIAPUtils.GetProductList();
        }

        c(_products, $"{DebugString}");
    }

    [BabelProtect]
    private async void c(List<IProduct> _products, string DebugString)
    {
        // An empty list is logged with the current sale state and nothing else happens, so the
        // user gets no dialog in that case.
        if (_products.Count == 0)
        {
            ExceptionLogger.LogError(this, "No products! SaleAvailable=" + AppPurchaseShared.SaleAvailable());
            return;
        }

        // Settings.Signal is reset to the localized standard value before every purchase attempt,
        // whatever the outcome.
        Settings.Signal = LocalizationResourceManager.Instance[nameof(AppResources.StandardSignal)];

        // Only the first product in the list is bought; the callback compares the result string
        // against SUCCESS, and any other value counts as a failure.
        DroidRusIAPUtils.StartPurchaseNetFlow(this, _products[0], (result) => {
            if (result == DroidRusIAPUtils.SUCCESS)
            {
                // The token is written to settings and saved before navigation, so it is already
                // stored when the main activity starts.
                Settings.Instance.Settings.Purchase = AppPurchaseShared.MyPurchaseToken();
                Settings.Instance.Save();

                GoToMainActivity();

                App.Current.MainPage.DisplayAlert(LocalizationResourceManager.Instance[nameof(AppResources.GU30)],
                LocalizationResourceManager.Instance[nameof(AppResources.PurchaseSucceeded_Restart)], LocalizationResourceManager.Instance[nameof(AppResources.Ok)]);

                AppMainManager.MonitoringEvent(MonitoringEventNames.PurchaseSuccess);
            } else
            {
                // A non-empty failure string is shown to the user as the alert body and sent with
                // the PurchaseFail event; an empty string ends the flow with no message and no
                // event.
                if (!String.IsNullOrEmpty(result))
                {
                    App.Current.MainPage.DisplayAlert(LocalizationResourceManager.Instance[nameof(AppResources.GU30)],
                        result, LocalizationResourceManager.Instance[nameof(AppResources.Ok)]);

                    AppMainManager.MonitoringEvent(MonitoringEventNames.PurchaseFail, "result="+result);
                }
            }
        });
    }

    private void btnNotRus_Clicked(object sender, EventArgs e)
    {
        GoToMainActivity();
    }

    /// <summary>
    /// Each product produces two buttons with the same text, one wired to PurchaseBtn_Clicked and
    /// one to btnPurchaseRus_Clicked, and both are passed to the same factory with a fixed green
    /// colour and the product id.
    /// </summary>
    private void CreatePurchaseButtons(List<IProduct> _products)
    {
        panelNewStylePurchaseButtons.Clear();
        panelNewStylePurchaseButtonsRus.Clear();
        foreach (var pr in _products)
        {
            string type = "";
            string subPeriod = "";
            // Consumable products get the Temporary label; every other type takes the subscription
            // branch, which adds a period only when SubscriptionDuration is not empty.
            if (pr.Type == ProductType.Consumable)
            {
                type = LocalizationResourceManager.Instance[nameof(AppResources.Temporary)];
            } else
            { // это должно быть пост-пэйд подписка, т.к. Сбербанк она не продается
                type = LocalizationResourceManager.Instance[nameof(AppResources.PayMonthly_Pay)];
                if (!String.IsNullOrEmpty(pr.SubscriptionDuration))
                {
                    int subScriptionDays = SubscriptionDurationStringToDays(pr.SubscriptionDuration);
                    string localDays = string.Empty;
                    // The check matches any culture name that contains "ru" in lower case, such as
                    // "ru-RU".
                    if(LocalizationResourceManager.Instance.GetCurrentCulture().Name.ToLower().Contains("ru"))
                    {
                        if (pr.SubscriptionDuration == "591")
                            localDays = "день";
                        else if (pr.SubscriptionDuration == "633")
                            localDays = "месяц";
                        else localDays = DaysToOkonchanie(subScriptionDays.ToString(), LocalizationResourceManager.Instance[nameof(AppResources.DayDaysMonth)]);
                    } else
                    {
                        if (pr.SubscriptionDuration == "591")
                            localDays = "day";
                        else if (pr.SubscriptionDuration == "633")
                            localDays = "month";
                        else localDays = LocalizationResourceManager.Instance[nameof(AppResources.DayDaysMonth)];
                    }

                    // Both replacement objects use the key %s or %d and carry an explicit order,
                    // so the count fills the first placeholder and the unit word fills the second.
                    subPeriod = AppHTTPSUtils.GetLocalString(LocalizationResourceManager.Instance[nameof(AppResources.PayMonthly_Period_Msg)], new List<AsyncValueObject> {
                        new AsyncValueObject
                        {
                            value = pr.SubscriptionDuration == "591" || pr.SubscriptionDuration=="633" ? "1" : subScriptionDays.ToString(),
                            key = "%d",
                            order = 0
                        },
                        new AsyncValueObject
                        {
                            value = localDays,
                            key = "%s",
                            order = 1
                        }
                    });
                }
            }

            // The triple-bracket markers are removed from the template before substitution.
            // Example: Price 99 and Currency RUB give "99 RUB" for the first %s, and a
            // subscription type label with subPeriod P gives "label (P)" for the second.
            string ActualDescription =
                AppHTTPSUtils.GetLocalString(LocalizationResourceManager.Instance[nameof(AppResources.GU3w)].Replace("[[[", "").Replace("]]]", ""), new List<AsyncValueObject> {
                    new AsyncValueObject
                    {
                        value = pr.Price+" "+pr.Currency,
                        key = "%s",
                        order = 0
                    },
                    new AsyncValueObject
                    {
                        value = type
                            + (String.IsNullOrEmpty(subPeriod) ? "" : " (" + subPeriod + ")" ),
                        key = "%s",
                        order = 1
                    }
                });


            Button PurchaseBtn = new Button();
            PurchaseBtn.Text = ActualDescription;
            PurchaseBtn.Clicked += PurchaseBtn_Clicked;

            Button PurchaseBtnRus = new Button();
            PurchaseBtnRus.Text = ActualDescription;
            PurchaseBtnRus.Clicked += btnPurchaseRus_Clicked;

            Literally.Buttons.Literally_Button
                .CreateNewStilePurchaseWithProductButton(Color.FromArgb("#8ac647"),
                    pr.Id, ActualDescription, PurchaseBtn);
            Literally.Buttons.Literally_Button
                .CreateNewStilePurchaseWithProductButton(Color.FromArgb("#8ac647"),
                    pr.Id, ActualDescription, PurchaseBtnRus);
        }
    }

    private void PurchaseBtn_Clicked(object? sender, EventArgs e)
    {
        // A sender that is not a Button, or a button with no parent, ends the click silently.
        if (sender is not Button bt) return;
        if (bt.Parent == null) return;

        // The product id is read from the BindingContext of a Frame named purchaseFrameID in the
        // button's parent AbsoluteLayout; if any part of that chain is missing, no purchase
        // starts.
        if (bt.Parent is AbsoluteLayout ab && ab.FindByName<Frame>("purchaseFrameID") is Frame fr
            && fr.BindingContext is string productId)
        {
            PurchaseWithProduct(productId);
        }
    }

    [BabelStringEncryption]
    private void btnPurchaseRus_Clicked(object sender, EventArgs e)
    {
        // The EULA checkbox is checked before anything else, so without it no product lookup or
        // purchase happens.
        if (!EulaSwitch.IsChecked)
        {
            App.Current.MainPage.DisplayAlert(LocalizationResourceManager.Instance[nameof(AppResources.Error)], string.Format(LocalizationResourceManager.Instance[nameof(AppResources.AcceptThe)], "(нужно поставить птичку галочку)"), LocalizationResourceManager.Instance[nameof(AppResources.Ok)]);

            return;
        }

        if (sender is not Button bt) return;
        if (bt.Parent == null) return;

        // This works like PurchaseBtn_Clicked but looks up the Frame named rusPurchaseFrameID
        // instead.
        if (bt.Parent is AbsoluteLayout ab && ab.FindByName<Frame>("rusPurchaseFrameID") is Frame fr
            && fr.BindingContext is string productId)
        {
            PurchaseWithProduct(productId);
            // The toast appears after PurchaseWithProduct has been called, and only when
            // RuStoreInstaller reports the store app missing.
            if (!RuStoreInstaller.IsRuStoreExists(this))
            {
                AppUtils.ShowToast("Отправлен запрос на скачивание RuStore, подождите после обновления каталога. После этого начнётся покупка");
            }
        }
    }

    private void PurchaseWithProduct(string productId)
    {
        // When the device check fails, the error is shown with support details and logged as
        // PurchaseFail, and StartPurchaseDroid is not called.
        if (!AppPurchaseShared.IsDroidCanReceiveRusPurchases(out string purchaseError))
        {
            App.Current.MainPage.DisplayAlert(LocalizationResourceManager.Instance[nameof(AppResources.Error)],
                AppPurchaseShared.FormatErrorWithSupport(purchaseError), LocalizationResourceManager.Instance[nameof(AppResources.Ok)]);
            AppMainManager.MonitoringEvent(MonitoringEventNames.PurchaseFail, "purchaseError="+purchaseError);
        } else
        {
            // The payload passed with every purchase comes from the app config key
            // droidRusPayload.
            AppPurchaseUtilsDroidRus.StartPurchaseDroid(this, productId, AppMainManager.GetFromAppConfig("droidRusPayload"));
        }
    }

    private void EulaSwitch_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {

    }

    private void btnRestoreRus_Clicked(object sender, EventArgs e)
    {

    }

    private void lbRustoreEULA_Tap_Tapped(object sender, TappedEventArgs e)
    {
        List<AsyncValueObject> valueObjects = new List<AsyncValueObject>();
        // Only one market flag is used, and the first one checked wins; if neither flag is set,
        // the list stays empty and the template gets no value for %s.
        if (DroidRusIAPUtils.IsSBERMarket)
        {
            valueObjects.Add(new AsyncValueObject
            {
                key = "%s",
                value = "СберМаркет",
                order = 0
            });
        }
        else if (DroidRusIAPUtils.IsRuStoreMarket)
        {
            valueObjects.Add(new AsyncValueObject
            {
                key = "%s",
                value = "RuStore",
                order = 0
            });
        }
        // The doubled "%%s" in the resource is turned into "%s" so that GetLocalString can put the
        // market name into the URL before it opens.
        AppMainManager.OpenBrowserURL(this, AppHTTPSUtils.GetLocalString(LocalizationResourceManager.Instance[nameof(AppResources.RustoreEULA)].Replace("%%s", "%s"),
            valueObjects));
    }
}
