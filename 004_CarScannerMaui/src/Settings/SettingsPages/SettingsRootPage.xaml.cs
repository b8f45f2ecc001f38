/*
 * Code-behind for a settings menu page that shows a connection-status line and sends each tapped
 * entry to another settings screen. The constructor sets up layout and padding, then subscribes to
 * application and localization property changes, and both recompute ConnectionDescription from the
 * scanner's connection state. On navigation to the page, the status is refreshed and each menu
 * element is centered for half a second before returning to Fill. Most tap handlers call
 * page.SwitchTo with a target and an integer; the rating entry calls a platform service, and the
 * contact entry goes through AppNavigation.
 */
using System.ComponentModel;
using CarScannerMaui.Navigation;
using CarScannerMaui.ViewModels;
using Resx = CarScannerMaui.Resources.Resx;
using SettingsConnectionPage = CarScannerMaui.Settings.SettingsPages.SettingsConnection;
using SettingsInterfacePage = CarScannerMaui.Settings.SettingsPages.SettingsInterface;
using SettingsUnitsPage = CarScannerMaui.Settings.SettingsPages.SettingsUnits;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsRootPage : Controls.ContentPagePlus
{
    public SettingsRootPage()
    {
        InitializeComponent();
        // On Android only, rootLayout's spacing is set to zero; other platforms keep the spacing
        // from the markup.
        if(DeviceInfo.Platform == DevicePlatform.Android) rootLayout.Spacing=0;
        NavigatedTo += SettingsRootPage_NavigatedTo;
        NavigatedFrom += SettingsRootPage_NavigatedFrom;

        // The static lambda reads SafeMargin from page, the binding source, and
        // BottomThicknessConverter turns it into the scroll view's padding, which updates whenever
        // SafeMargin changes.
        scrollView.SetBinding(
            ScrollView.PaddingProperty,
            static (Controls.ContentPagePlus page) => page.SafeMargin,
            converter: Controls.BottomThicknessConverter.Instance,
            source: page
        );

        // The NavigatedTo handler removes this handler before adding it again, so the page never
        // holds two subscriptions to the application's PropertyChanged.
        Application.Current.PropertyChanged += Current_PropertyChanged;

        // Fills the status text once at construction, before any change event arrives.
        UpdateConnectionDescription();

        // No reference to this lambda is kept, so it cannot be detached with -= later; every
        // localization property change re-reads the resource strings.
        LocalizationResourceManager.Instance.PropertyChanged += (sender, e) => UpdateConnectionDescription(); 
    }

    /// <summary>
    /// The body is empty; the per-visit work runs in SettingsRootPage_NavigatedTo, which is
    /// attached to the NavigatedTo event in the constructor.
    /// </summary>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
    }

    /// <summary>
    /// The sender must be a View, or the cast throws. The caller does not await this method, so
    /// control returns at the first await, and the restore to Fill runs later on the same context.
    /// </summary>
    async void LockElement(object sender)
    {
        ((View)sender).HorizontalOptions = LayoutOptions.Center;
        // Because of this line, SettingsRootPage_NavigatedTo runs only on this instance's first
        // NavigatedTo. Removal is a no-op for the other nineteen calls and on later visits.
        NavigatedTo -= SettingsRootPage_NavigatedTo;
        // All twenty calls start their delays in the same handler, so the delays overlap, and
        // every element is back to Fill about 500 ms later, not after 20 × 500 ms.
        await Task.Delay(500);
        ((View)sender).HorizontalOptions = LayoutOptions.Fill;
    }

    private void SettingsRootPage_NavigatedFrom(object? sender, NavigatedFromEventArgs e)
    {
        // Leaving the page drops the application-level subscription, so status updates stop until
        // the handler is attached again.
        Application.Current.PropertyChanged -= Current_PropertyChanged;
    }

    private void SettingsRootPage_NavigatedTo(object? sender, NavigatedToEventArgs e)
    {
        // The handler leaves on NavigatedFrom, so it comes back with each visit.
        Application.Current.PropertyChanged -= Current_PropertyChanged;
        Application.Current.PropertyChanged += Current_PropertyChanged;
        UpdateConnectionDescription();
        LockElement(SettingsConnection);
        LockElement(SettingsInterface);
        LockElement(SettingsUnits);
        LockElement(SettingsFuel);

        LockElement(btnDashboardSettings);
        LockElement(btnSettingsInfo);
        LockElement(btnConnectionProfile);
        LockElement(btnVehicleOptions);
        LockElement(btnSensors);
        LockElement(btnBackup);
        LockElement(btnMyCars);
        LockElement(SettingsAction);
        LockElement(btnTerminal);
        LockElement(btnCoding);
        LockElement(btnECUInfo);
        LockElement(btnBuy);
        LockElement(btnSubscriptions);
        LockElement(btnRate);
        LockElement(btnCustomCodings);
        LockElement(settingsAbrp);
    }

    void Current_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // The application's properties include its theme and main page; the connection line is
        // rebuilt so it follows the app's current state.
        UpdateConnectionDescription();
    }

    void UpdateConnectionDescription()
    {
        // An unlisted state gives an empty string. Connected shows the scanner's localized type
        // name instead of a fixed resource string.
        ConnectionDescription = ViewModelLocator.Scanner.ConnectionState switch
        {
            Services.ELM.ConnectionState.NotConfigured => Resx.AppResources.ConnectionNotConfigurable,
            Services.ELM.ConnectionState.Disconnected => Resx.AppResources.ConnectionDisconnected,
            Services.ELM.ConnectionState.Connecting => Resx.AppResources.ConnectionConnecting,
            Services.ELM.ConnectionState.Connected => ViewModelLocator.Scanner.ScannerTypeLocalized,
            Services.ELM.ConnectionState.Omitted => Resx.AppResources.ConnectionOmitted,
            Services.ELM.ConnectionState.Failed => Resx.AppResources.ConnectionFailed,
            _ => ""
        };
    }

    string connectionDescription = "";

    public string ConnectionDescription
    {
        get => connectionDescription;
        set
        {
            connectionDescription = value;
            // Raises the change event on every set, even when the text is the same, so bindings to
            // ConnectionDescription always refresh.
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Each handler passes a target and an integer to page.SwitchTo. This entry and the next two
    /// name the target by type alias; the rest use a page-name string.
    /// </summary>
    private void SettingsConnection_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo<SettingsConnectionPage>(4);
    }

    private void SettingsInterface_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo<SettingsInterfacePage>(2);
    }

    private void SettingsUnits_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo<SettingsUnitsPage>(3);
    }

    private void SettingsFuel_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsFuelPage", 4);
    }

    void btnDashboardSettings_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsDashboardPage", 5);
    }

    void btnSettingsInfo_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsInfoPage", 4);
    }

    void btnConnectionProfile_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsConnectionProfilesPage", 3);
    }

    void btnVehicleOptions_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsVehicleOptionsPage", 3);
    }

    void btnSensors_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsSensorsPage", 3);
    }

    void btnBackup_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsBackupPage", 2);
    }

    void btnMyCars_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsMyCarsPage", 3);
    }

    void SettingsAction_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsActionPage", 2);
    }

    void btnTerminal_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsTerminalPage", 4);
    }

    void btnCoding_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsCodingFunctionsPage", 2);
    }

    void btnECUInfo_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsECUInfoPage", 5);
    }

    void btnBuy_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsBuyPage", 3);
    }

    void btnSubscriptions_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsSubscriptionsPage", 2);
    }

    /// <summary>
    /// If App.ServiceProvider is null or no IPlatformCommonService is registered, the
    /// null-conditional chain makes this tap do nothing.
    /// </summary>
    void btnRate_Tapped(object? sender, EventArgs e)
    {
        // No rating page exists: the platform service's rating flow (store review or the store page) is the entry's job.
        (App.ServiceProvider?.GetService(typeof(PlatformAdapters.IPlatformCommonService)) as PlatformAdapters.IPlatformCommonService)?.RequestRating(false);
    }

    void btnCustomCodings_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsCustomCodingsPage", 5);
    }

    void btnContactDeveloper_Tapped(object? sender, EventArgs e)
    {
        // Unlike the other entries, this one skips page.SwitchTo and goes through AppNavigation
        // with a definition built from a menu key, a section name and this page's type name.
        AppNavigation.Go(AppNavigation.Definition("contactDeveloperMenu", "Settings", nameof(SettingsRootPage)));
    }

    void settingsAbrp_Tapped(object? sender, EventArgs e)
    {
        page.SwitchTo("SettingsAbrpPage", 2);
    }
}
