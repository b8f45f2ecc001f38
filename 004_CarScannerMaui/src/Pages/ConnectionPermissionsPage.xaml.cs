/*
 * Lists what a connection needs (Bluetooth, location, battery optimization and app permissions)
 * and passes each tap to the platform helper Droid; when Droid is null the tap does nothing. While
 * the page is shown it listens for the app resuming and refreshes its labels and the battery cell
 * each time, and once right after navigation. Leaving the page removes that subscription.
 */
using CarScannerMaui.Common;
using CarScannerMaui.Helpers;
using Microsoft.Maui.Platform;

namespace CarScannerMaui.Pages;

public partial class ConnectionPermissionsPage : CarScannerMaui.Controls.AutoAdjustableContentPage, IQueryAttributable
{
    public ConnectionPermissionsPage()
	{
		InitializeComponent();
	}

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }

    /// <summary>
    /// These setters only toggle whether each cell is shown.
    /// </summary>
    public bool DisplayBluetooth { set => cellBluetooth.IsVisible = value; }
    public bool DisplayGPS { set => cellGPS.IsVisible = value; }
    public bool DisplayBatteryOptimization { set => cellBatteryOptimization.IsVisible = value; }

    private void cellBluetooth_Tapped(object? sender, EventArgs e)
    {
        Droid?.RequestEnableBluetooth();
    }

    private void cellGPS_Tapped(object? sender, EventArgs e)
    {
        Droid?.OpenLocationSettings();
    }

    private void btnAppPermissions_Tapped(object? sender, EventArgs e)
    {
        // Starts four permission requests without waiting for their results.
        Permissions.RequestAsync<Permissions.LocationWhenInUse>();
        Permissions.RequestAsync<Permissions.Camera>();
        Permissions.RequestAsync<Permissions.StorageRead>();
        Permissions.RequestAsync<Permissions.StorageWrite>();
    }

    private void btnNext_Tapped(object? sender, EventArgs e)
    {
        MenuBack();
    }

    private void ContentPage_Loaded(object? sender, EventArgs e)
    {
		Task.Run(async () => await RefreshLabels());
    }

    private void cellBatteryOptimization_Tapped(object? sender, EventArgs e)
    {
        // The platform starts the settings activity (from the application context, with the NewTask flag on Android).
        Droid?.OpenBatteryOptimizationSettings();
    }

    private void UpdateBatteryStatus()
    {
        // Without Droid the check is false, so the cell turns red and shows the must-be-disabled
        // help text.
        var b = Droid?.IsIgnoredOptimization == true;
        cellBatteryOptimization.Color = b ? Colors.Transparent : Colors.Red;
        cellBatteryOptimization.HelpText = b ? Localization.Resources.ResourceDesigner.CORRECT_BATTERY_OPTIM : Localization.Resources.ResourceDesigner.BATTERY_OPTIMIZATION_MUST_BE_DISABLED;
    }

    private void ContentPage_NavigatedTo(object? sender, NavigatedToEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Subscribing and the first refresh run on the main thread, matching the unsubscribe
            // in NavigatedFrom, so the handler is attached only while the page is current.
            App.Current.AppResumed += Instance_AppResumed;
            Instance_AppResumed(sender, e);
        });
    }

    private void ContentPage_NavigatedFrom(object? sender, NavigatedFromEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            App.Current.AppResumed -= Instance_AppResumed;
        });
    }

    private void Instance_AppResumed(object? sender, EventArgs e)
    {
        // Labels refresh first, then the battery cell, both on the main thread.
        MainThread.BeginInvokeOnMainThread(async () => 
        { 
            await RefreshLabels();
            UpdateBatteryStatus();
        });
    }
}
