/*
 * Settings page for connection options. OnNavigatedTo subscribes to menu settings live property
 * changes for as long as the page is shown, and the tap handlers open guide, diagnostic and
 * advanced pages through SettingsRoutes. The classic Bluetooth and BLE buttons first await a
 * permission check and stop if it returns false. Otherwise they store the chosen connection type
 * in SharedSettings, then open the matching device selector page.
 */
namespace CarScannerMaui.Settings.SettingsPages;

using CarScannerMaui.Navigation;
using CarScannerMaui.Settings.SettingsProperties;

public partial class SettingsConnection : ContentPage
    {
    public SettingsConnection ()
        {
        InitializeComponent ();
        }

    /// <summary>
    /// Runs on every navigation to the page, so each visit adds one subscription and one matching
    /// removal on Disappearing.
    /// </summary>
    protected override void OnNavigatedTo ( NavigatedToEventArgs args )
        {
        base.OnNavigatedTo (
            args: args
            );

        // Kept in a local so the Disappearing lambda removes the same delegate instance that was
        // added.
        EventHandler<MenuSettingsLiveProperty.EventData> tempEventHandler = new ( MenuSettingsLiveProperty_PropertyChanged );
        SharedSettings.SettingsLiveData.MenuSettingsLiveProperty.PropertyChanged += tempEventHandler;

        // Without this removal the shared live property would keep calling the handler after the
        // page is hidden.
        this.Disappearing += ( sender, e ) => SharedSettings.SettingsLiveData.MenuSettingsLiveProperty.PropertyChanged -= tempEventHandler;
        }

    private async void btnSelectBTMFI_Tapped ( object? sender, EventArgs e )
        {
        }

    private async void btnSelectBT_Tapped ( object? sender, EventArgs e )
        {
        // A false result ends the tap with no connection type stored and no navigation.
        if (!await CheckAndRequestBluetoothPermission ())
            {
            return;
            }
        // Set before navigating so the type is already in place when the selector page opens.
        SharedSettings.RequestedConnection = ConnectionTypes.BT;
        await SettingsRoutes.GoToAsync ( nameof ( BTDeviceSelectorPage ) );
        }

    private async void btnSelectBTLE_Tapped ( object? sender, EventArgs e )
        {
        if (!await CheckAndRequestBluetoothPermission ())
            {
            return;
            }
        // Same order as the classic Bluetooth path, with BLE as the type and the BLE selector as
        // the target.
        SharedSettings.RequestedConnection = ConnectionTypes.BLE;
        await SettingsRoutes.GoToAsync ( nameof ( BTLEDeviceSelectorPage ) );
        }

    private async void btnConnectionGuide_Tapped ( object? sender, EventArgs e )
        {
        // Routes here are literal strings, so a wrong name only fails when tapped; the
        // compatibility button uses nameof instead.
        await SettingsRoutes.GoToAsync ( "SettingsDiagnosticGuideConnections" );
        }

    private async void btnAdapterRecommendations_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( "SettingsRecommendedAdapters" );
        }

    private async void btnBackgroudFix_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( "SettingsDiagnosticGuideBackgroundLimitation" );
        }

    private async void btnExportLog_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( "SettingsDiagnosticSendLog" );
        }

    private async void btnELMErrors_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( "SettingsDiagnosticELM327Errors" );
        }

    private async void btnWiFiTroubleshooting_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( "SettingsDiagnosticWiFiTroubleshoot" );
        }

    private async void btnAdvancedELM327_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( "SettingsAdvancedELM327Configuration" );
        }

    private async void btnAdvancedInit_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( "SettingsAdvancedInitializationConfiguration" );
        }

    private async void btnOptimizations_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( "SettingsAdvancedOptimizations" );
        }

    private async void btnCompatibility_Tapped ( object? sender, EventArgs e )
        {
        await SettingsRoutes.GoToAsync ( nameof ( SettingsConnectionCompatibility ) );
        }
    }
