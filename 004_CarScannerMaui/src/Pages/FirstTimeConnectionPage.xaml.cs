/*
 * Lets the user pick one of four connection choices by tapping, records the pick in the shared
 * settings singleton, and moves on to the next setup page. The four selection buttons act as a
 * radio group whose state lives only in their opacity: a tap dims all four and raises the tapped
 * one. The Next handler reads that opacity back to choose both the connection type and the route.
 */
using Microsoft.Maui.Storage;
using System.Runtime.CompilerServices;
using CarScannerMaui.Controls;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Pages;

public partial class FirstTimeConnectionPage : AutoAdjustableContentPage
{
    public FirstTimeConnectionPage() => InitializeComponent();

    /// <summary>
    /// Each tap handler ignores sender and passes its own button field, so the highlighted button
    /// is always the one whose handler fired.
    /// </summary>
    private void btnSelectBTLE_Tapped(object? sender, EventArgs e) => UnlockElement(btnSelectBTLE!);

    private void btnSelectBT_Tapped(object? sender, EventArgs e) => UnlockElement(btnSelectBT!);

    private void btnSelectBTMFI_Tapped(object? sender, EventArgs e) => UnlockElement(btnSelectBTMFI!);

    /// <summary>
    /// The navigation task is not awaited, so the tap handler returns before the route change
    /// completes.
    /// </summary>
    private void btnWiFiTroubleshooting_Tapped(object? sender, EventArgs e) => CarScannerMaui.Navigation.SettingsRoutes.GoToAsync("ProductTroubleshootingPage");

    /// <summary>
    /// An opacity of 0.7 is the dimmed, unselected state; anything that is not a VisualElement is
    /// left untouched.
    /// </summary>
    private void LockElement(object sender) { if (sender is VisualElement element) element.Opacity = 0.7d; }

    private void btnConnectionProfile_Tapped(object? sender, EventArgs e) => UnlockElement(btnConnectionProfile!);

    /// <summary>
    /// Order matters: all four buttons are dimmed first, including the tapped one, and only then is
    /// the tapped one set to 1.0. Reversing these steps would leave no button selected.
    /// </summary>
    private void UnlockElement(object sender) { if (sender is VisualElement element) { LockElement(btnSelectBTLE!); LockElement(btnSelectBT!); LockElement(btnSelectBTMFI!); LockElement(btnConnectionProfile!); element.Opacity = 1.0d; } }

    /// <summary>
    /// Selection is read back from opacity, and only exactly 1.0 counts as chosen; UnlockElement
    /// dims the other buttons, so at most one is fully opaque. The profile choice goes to
    /// connection settings, and every other path goes to OperationSize.
    /// </summary>
    private async void btnNext_Tapped(object sender, EventArgs e) { SharedSettings sharedSettings = SharedSettings.Instance; if (btnSelectBTLE.Opacity == 1.0) SetBtleConnectionType(sharedSettings, ConnectionTypes.BTLE); else if (btnSelectBT.Opacity == 1.0) SetBtConnectionType(sharedSettings, ConnectionTypes.BT); else if (btnSelectBTMFI.Opacity == 1.0) SetMfiConnectionType(sharedSettings, ConnectionTypes.MFI); else if (btnConnectionProfile.Opacity == 1.0) SetProfileConnectionType(sharedSettings, ConnectionTypes.OB2); sharedSettings.Save(); if (btnConnectionProfile.Opacity == 1.0) { await CarScannerMaui.Navigation.SettingsRoutes.GoToAsync("ConnectionSettingsPage"); SetWifiIP(sharedSettings, sharedSettings.WifiIP); SetWifiPort(sharedSettings, sharedSettings.WifiPort); } else await CarScannerMaui.Navigation.SettingsRoutes.GoToAsync("OperationSize"); }
    /// <summary>
    /// The four setters differ only in name and each writes just ConnectionType, so only the value
    /// passed from the Next handler decides what is stored. For example, the profile button stores
    /// OB2.
    /// </summary>
    private static void SetBtleConnectionType(SharedSettings settings, ConnectionTypes connectionType) { settings.ConnectionType = connectionType; }

    private static void SetBtConnectionType(SharedSettings settings, ConnectionTypes connectionType) { settings.ConnectionType = connectionType; }

    private static void SetMfiConnectionType(SharedSettings settings, ConnectionTypes connectionType) { settings.ConnectionType = connectionType; }

    private static void SetProfileConnectionType(SharedSettings settings, ConnectionTypes connectionType) { settings.ConnectionType = connectionType; }

    private static void SetWifiIP(SharedSettings settings, string value) { settings.WifiIP = value; }

    private static void SetWifiPort(SharedSettings settings, string value) { settings.WifiPort = value; }
}
