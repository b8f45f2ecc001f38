namespace CarScannerMaui.Settings.SettingsPages;

using CarScannerMaui.Localization;
using CarScannerMaui.Settings.SettingsProperties;

public partial class SettingsConnection : ContentPage
    {
    public SettingsConnection ()
        {
        InitializeComponent ();
        }

    protected override void OnNavigatedTo ( NavigatedToEventArgs args )
        {
        base.OnNavigatedTo (
            args: args
            );

        // Kept in a local so the Disappearing lambda removes the very handler instance added here.
        EventHandler<MenuSettingsLiveProperty.EventData> tempEventHandler = new ( MenuSettingsLiveProperty_PropertyChanged );
        SharedSettings.SettingsLiveData.MenuSettingsLiveProperty.PropertyChanged += tempEventHandler;

        // Unsubscribing when the page leaves the screen means live settings changes reach it only
        // while shown. Otherwise the shared event would keep calling back into a hidden page.
        this.Disappearing += ( sender, e ) => SharedSettings.SettingsLiveData.MenuSettingsLiveProperty.PropertyChanged -= tempEventHandler;
        }

    private async void btnSelectBTMFI_Tapped ( object? sender, EventArgs e )
        {
        }

    private async void btnSelectBT_Tapped ( object? sender, EventArgs e )
        {
        // The connection type changes only after Bluetooth permission is granted. On refusal the
        // previous choice stays as it was.
        if (!await CheckAndRequestBluetoothPermission ())
            {
            return;
            }
        SharedSettings.RequestedConnection = ConnectionTypes.BT;
        }

    private async void btnSelectBTLE_Tapped ( object? sender, EventArgs e )
        {
        // Same permission gate as classic Bluetooth.
        if (!await CheckAndRequestBluetoothPermission ())
            {
            return;
            }
        SharedSettings.RequestedConnection = ConnectionTypes.BLE;
        }

    private async void btnConnectionGuide_Tapped ( object? sender, EventArgs e )
        {
        // Routes are the page class names taken through nameof, so each page must be registered
        // under that exact name. Renaming a page class changes its route.
        await Shell.Current.GoToAsync (
            route: nameof (SettingsDiagnosticGuideConnections),
            animate: true
            );
        }

    private async void btnAdapterRecommendations_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsRecommendedAdapters),
            animate: true
            );
        }

    private async void btnBackgroudFix_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsDiagnosticGuideBackgroundLimitation),
            animate: true
            );
        }

    private async void btnExportLog_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsDiagnosticSendLog),
            animate: true
            );
        }

    private async void btnELMErrors_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsDiagnosticELM327Errors),
            animate: true
            );
        }

    private async void btnWiFiTroubleshooting_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsDiagnosticWiFiTroubleshoot),
            animate: true
            );
        }

    private async void btnAdvancedELM327_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsAdvancedELM327Configuration),
            animate: true
            );
        }

    private async void btnAdvancedInit_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsAdvancedInitializationConfiguration),
            animate: true
            );
        }

    private async void btnOptimizations_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsAdvancedOptimizations),
            animate: true
            );
        }

    private async void btnCompatibility_Tapped ( object? sender, EventArgs e )
        {
        await Shell.Current.GoToAsync (
            route: nameof (SettingsConnectionCompatibility),
            animate: true
            );
        }
    }
