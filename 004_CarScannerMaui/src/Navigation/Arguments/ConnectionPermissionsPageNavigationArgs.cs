namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload used by connection permissions flow.
/// Carries the downstream destination requested after permission handling.
/// </summary>
/// <param name="NextPage">Destination page route. Required.</param>
/// <param name="DisplayBluetooth">Whether Bluetooth permission should be displayed. Required.</param>
/// <param name="DisplayGPS">Whether GPS permission should be displayed. Required.</param>
/// <param name="DisplayBatteryOptimization">Whether battery optimization handling should be displayed. Required.</param>
public sealed record ConnectionPermissionsPageNavigationArgs(
    PageRoute NextPage,
    bool DisplayBluetooth,
    bool DisplayGPS,
    bool DisplayBatteryOptimization);
