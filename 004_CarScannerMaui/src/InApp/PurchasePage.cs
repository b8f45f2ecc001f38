using CarScannerMaui.Controls;
using CarScannerMaui.PlatformAdapters;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Pages;

/// <summary>
/// The store's purchase page, opened from the main screen: it lists the products of the head's
/// purchase manager with their prices, starts a purchase, restores purchases and opens the
/// activation key page. It shows the licence state; the licence itself is set only by the
/// purchase manager, after its validation server has confirmed a purchase.
/// </summary>
public class PurchasePage : ContentPagePlus
{
    private readonly ICustomInAppManager? manager;
    private readonly Label lblLicence = new() { StyleId = "lblLicence", FontSize = 18 };
    private readonly Label lblStatus = new() { StyleId = "lblStatus" };
    private readonly VerticalStackLayout products = new() { StyleId = "products", Spacing = 8 };

    /// <summary>
    /// Without a service provider, a platform service or an in-app manager, the page gets null and
    /// shows the store as unavailable.
    /// </summary>
    public PurchasePage()
        : this((App.ServiceProvider?.GetService(typeof(IPlatformCommonService)) as IPlatformCommonService)?.GetNewInAppManagerInstance())
    {
    }

    internal PurchasePage(ICustomInAppManager? manager)
    {
        this.manager = manager;
        Title = AppResources.AppFullName;
        // Restore stays disabled without a manager. The activation key button works either way.
        var restore = new Button { Text = "Restore purchases", StyleId = "btnRestore", IsEnabled = manager != null };
        restore.Clicked += (_, _) =>
        {
            lblStatus.Text = "";
            manager?.Restore();
        };
        var activation = new Button { Text = "Activation key", StyleId = "btnActivationKey" };
        activation.Clicked += async (_, _) => await Shell.Current.GoToAsync(nameof(WelcomePage_RusActivation));
        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Padding = 20,
                Spacing = 12,
                Children = { lblLicence, products, lblStatus, restore, activation },
            },
        };
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        ShowLicence();
        if (manager == null)
        {
            lblStatus.Text = Translate.GetString("inapp_StoreUnavailable_Text");
            return;
        }
        // The handlers are attached on each appearance and removed in OnDisappearing, so they
        // never stack when the page is shown again.
        manager.OnProductsReceived += Manager_OnProductsReceived;
        manager.Error += Manager_Error;
        manager.ActionFinished += Manager_ActionFinished;
        // Initialize and the price request run on every appearance, not only on the first.
        manager.Initialize();
        lblStatus.Text = Translate.GetString("inapp_LoadingPrices");
        manager.RequestProductData(manager.ProductIds.ToList());
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        if (manager == null)
            return;
        manager.OnProductsReceived -= Manager_OnProductsReceived;
        manager.Error -= Manager_Error;
        manager.ActionFinished -= Manager_ActionFinished;
    }

    /// <summary>
    /// The manager may call back off the UI thread, so every change to the view is posted to the
    /// main thread.
    /// </summary>
    private void Manager_OnProductsReceived(List<IProduct> list, string error) => MainThread.BeginInvokeOnMainThread(() =>
    {
        products.Clear();
        foreach (var product in list)
        {
            var id = product.ProductID;
            // The price shows only for a Product. Any other IProduct shows its name followed by
            // two spaces.
            var buy = new Button { Text = $"{product.ProductName}  {(product as Product)?.LocalizedPriceString}", StyleId = id };
            buy.Clicked += (_, _) =>
            {
                lblStatus.Text = "";
                // These buttons are built only from the manager's own event, so manager is set
                // here.
                manager!.Purchase(id);
            };
            products.Add(buy);
        }
        // With products the status is cleared. Without them it shows the manager's error, or a
        // generic message when that is empty.
        lblStatus.Text = list.Count > 0 ? "" : string.IsNullOrEmpty(error) ? Translate.GetString("inapp_PurchaseCantGetProductsTitle") : error;
    });

    /// <summary>A purchase or restore that did not end in a licence: the manager's message.</summary>
    private void Manager_Error(object? sender, string message) => MainThread.BeginInvokeOnMainThread(() =>
    {
        lblStatus.Text = message;
        ShowLicence();
    });

    private void Manager_ActionFinished(object? sender, EventArgs e) => MainThread.BeginInvokeOnMainThread(ShowLicence);

    private void ShowLicence()
    {
        var settings = SharedSettings.Instance;
        // DateTime.MaxValue means no end date. Any other date is shown in local time, in the short
        // date format.
        lblLicence.Text = !settings.ProFeaturesUnlocked ? "Pro features locked"
            : settings.LicenseFinishDate == DateTime.MaxValue ? "Pro features unlocked"
            : $"Pro features unlocked until {settings.LicenseFinishDate.ToLocalTime():d}";
    }
}
