/*
 * Sets up a Bluetooth device selection page whose BTDeviceSelectorViewModel serves as both Model
 * and binding context. After building the XAML it subscribes to navigation, app-resume and
 * settings-label events. On Android, resuming the app unlocks opening Bluetooth, and
 * Android12HasBluetoothPermission toggles a warning label.
 */
using CarScannerMaui.Dashboard;
using System.Runtime;
using CarScannerMaui.Controls;
using CarScannerMaui.ViewModels;
using CarScannerMaui.Settings.SettingsPages;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Primitives;
using SettingsPage = CarScannerMaui.Settings.SettingsPages.SettingsRootPage;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class BTDeviceSelectorPage : ContentPagePlus
{
    public BTDeviceSelectorPage()
    {
        InitializeComponent();
        // Model and BindingContext hold the same instance, so values set through Model reach the
        // XAML bindings.
        BindingContext = Model = new BTDeviceSelectorViewModel();
        NavigatedFrom += BTDeviceSelectorPage_NavigatedFrom;

        AppEvents.Instance.AppResumed += Instance_AppResumed;

        SettingsLabel.Tapped += SettingsLabel_Tapped;
    }

    private void RequestStateUpdate()
    {
    }

    private void BTDeviceSelectorPage_NavigatedFrom(object? sender, NavigatedFromEventArgs e)
    {
    }

    private void Instance_AppResumed(object? sender, EventArgs e)
    {
        // The lock is cleared only on Android; other platforms leave OpenBluetoothLocked as it
        // was.
        if (OperatingSystem.IsAndroid())
            Model.OpenBluetoothLocked = false;
    }

    public PermissionStatus HasGPSPermission
    {
        private set;
        get;
    }

    private void BTDeviceSelectorPage_Appearing(object? sender, EventArgs e)
    {
    }

    internal BTDeviceSelectorViewModel Model { private set; get; }

    /// <summary>
    /// The alias makes the route string "SettingsRootPage".
    /// </summary>
    private void SettingsLabel_Tapped(object sender, EventArgs e) => Shell.Current.GoToAsync(nameof(SettingsPage));
    
    public PermissionStatus Android12HasBluetoothPermission
    {
        set
        {
            // Nothing happens until bluetoothInfoBackground exists; after that, any status other
            // than Granted, such as Denied, shows the warning.
            if (bluetoothInfoBackground is null)
                return;

            droid12WarningLabel.IsVisible = (value != PermissionStatus.Granted);
        }
    }

    private void btnLocationPermissions_Clicked(object sender, EventArgs e)
    {
    }
}
