using CarScannerMaui.PlatformAdapters;
using Plugin.BLE.Abstractions;

namespace CarScannerMaui.Pages;

/// <summary>
/// The connection permissions page's state rows: Bluetooth on and location services on, read from
/// the platform services (red with a hint while off), and the way back.
/// </summary>
public partial class ConnectionPermissionsPage
{
    /// <summary>The Android-only requests (Bluetooth enable, location and battery settings); none on other platforms.</summary>
    private static IPlatformSpecificServiceDroid? Droid =>
        App.ServiceProvider?.GetService(typeof(IPlatformSpecificServiceDroid)) as IPlatformSpecificServiceDroid;

    private async Task RefreshLabels()
    {
        var platform = App.ServiceProvider?.GetService(typeof(IPlatformCommonService)) as IPlatformCommonService;
        bool bluetoothOn = platform?.Ble?.State == BluetoothState.On;
        bool locationOn = Droid?.IsLocationServicesEnabled == true;
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            cellBluetooth.Color = bluetoothOn ? Colors.Transparent : Colors.Red;
            cellBluetooth.HelpText = bluetoothOn ? "" : Localization.GetTranslation("settings_DeviceSelector_TurnOnBluetooth");
            cellGPS.Color = locationOn ? Colors.Transparent : Colors.Red;
            cellGPS.HelpText = locationOn ? "" : Localization.GetTranslation("settings_DeviceSelector_LocationRequiredForBluetooth");
        });
    }

    /// <summary>Back to the page that opened this one.</summary>
    private void MenuBack() => this.NavigateBack();
}
