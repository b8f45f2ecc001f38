using CarScannerMaui.Controls;
using CarScannerMaui.Helpers;
using CarScannerMaui.ViewModels;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class BTLEDeviceSelectorPage : ContentPagePlus
{
    internal BTLEDeviceSelectorViewModel Model { get; private set; }

    public BTLEDeviceSelectorPage()
    {
        InitializeComponent();
        BindingContext = Model = new BTLEDeviceSelectorViewModel();

        NavigatedFrom += BTLEDeviceSelectorPage_NavigatedFrom;
        Appearing += BTLEDeviceSelectorPage_Appearing;
    }

    private void RequestStateUpdate()
    {
        AppEvents.Instance.RequestOBDState();
    }

    private void Instance_AppResumed(object? sender, EventArgs e)
    {
        RequestStateUpdate();
    }

    private void BTLEDeviceSelectorPage_NavigatedFrom(object? sender, NavigatedFromEventArgs e)
    {
        AppEvents.Instance.AppResumed -= Instance_AppResumed;
    }

    private void BTLEDeviceSelectorPage_Appearing(object? sender, EventArgs e)
    {
        AppEvents.Instance.AppResumed += Instance_AppResumed;
        RequestStateUpdate();
    }

    private void SettingsLabel_Tapped(object? sender, EventArgs e)
    {
#if IOS || MACCATALYST
        AppShell.Instance.NavigateTo(AppShell.PAGEURL_OPENSETTINGS);
#endif
    }

    public PermissionStatus Android12HasBluetoothPermission
    {
        set
        {
            droid12WarningLabel.IsVisible = (value != PermissionStatus.Granted);

            if (value != PermissionStatus.Granted)
            {
                if (BluetoothLEHelper.GetBluetoothService() == null) //This was null in some Android 12 devices!
                {
                    droid12WarningLabel.Text = Language.Resources.PermissionErrorBTNotAvailable;
                }
            }
        }
    }

    public PermissionStatus HasGPSPermission
    {
        set
        {
            droidGPSWarningLabel.IsVisible = (value != PermissionStatus.Granted);
            btnLocationPermissions.IsVisible = (value != PermissionStatus.Granted);
        }
    }

    private async void btnLocationPermissions_Clicked(object sender, EventArgs e)
    {
#if ANDROID
        if (!CarScannerHelper.HasLocationServicesEnabled())
            return;
#endif

        var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

        if (status != PermissionStatus.Restricted && status != PermissionStatus.Denied && status != PermissionStatus.Unknown)
        {
            HasGPSPermission = status;
            return;
        }

        status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
        HasGPSPermission = status;
    }

    private void SettingsLabel_LongPressed(object? sender, EventArgs e)
    {
#if ANDROID
        if (AppPreferences.Instance.DeveloperMode)
        {
            AppShell.Instance.NavigateTo(AppShell.PAGEURL_DEBUGCONSOLE);
        }
#endif
    }
}
