/*
 * Shows the app's location permission status on a settings button, and lets the user request that
 * permission by tapping the button. The status is checked when the page is navigated to and again
 * each time the window resumes while the page is shown. page_NavigatedTo subscribes to the
 * window's Resumed event and page_NavigatedFrom unsubscribes, then saves the shared settings.
 * Tapping the ABRP PIDs entry opens that page only when AbrpTelemetryAPI is on; otherwise it shows
 * a toast.
 */
using System.Diagnostics;

using CarScannerMaui.Common;
using CarScannerMaui.Services;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsAbrp : ContentPage
{
    /// <summary>
    /// Holds Unknown until a check or request stores a result. Each update path then writes the
    /// button text from this value.
    /// </summary>
    public PermissionStatus HasGPSPermission { get; private set; } = PermissionStatus.Unknown;

    public SettingsAbrp()
    {
        InitializeComponent();
    }

    void SettingsAbrp_AppResumed(object? sender, EventArgs e)
    {
        // The async lambda runs as a fire-and-forget action, so the try/catch is the only place
        // its failures are caught. The button text is set on the main thread after the await.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            try
            {
                HasGPSPermission = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
                btnGPSPermissionStatus.Text = $"{AppResources.Strings.gps_perm}: {HasGPSPermission}";
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        });
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // The check runs as a task so that a failure, even one thrown at the call, reaches the handler.
        HasGPSPermission = Task.Run(() => Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>()).WaitAndGetResult(ex => Debug.WriteLine(ex));

        btnGPSPermissionStatus.Text = $"{AppResources.Strings.gps_perm}: {HasGPSPermission}";
    }


    void btnAbrpPids_Tapped(object? sender, EventArgs e)
    {
        // The flag is read on every tap, so turning telemetry on elsewhere takes effect without
        // reopening this page.
        if (ServiceHelper.GetService<SharedSettings>().ABRP.AbrpTelemetryAPI)
        {
            var page = ServiceHelper.GetService<SettingsAbrpPidsPage>();
            NavigationHelpers.NavigateToToComponentPageAsync(page, this, NavigationHelpers.AnimationDirection.BottomToUp).SafeFireAndForget(ex => Debug.WriteLine(ex));
        }
        else
        {
            NavigationHelpers.ShowToastNotification(AppResources.Strings.abrp_telemetry_api_disabled);
        }
    }

    void LockElement(object sender)
    {
        var view = (Microsoft.Maui.Controls.View)sender;
        view.IsEnabled = false;
        ((Button)view).TextColor = Color.FromArgb("#545454");
    }

    void UnlockElement(object sender)
    {
        var view = (Microsoft.Maui.Controls.View)sender;
        view.IsEnabled = true;
        ((Button)view).TextColor = Color.FromArgb("#FFF");
    }

    async void btnGPSPermissionStatus_Tapped(object? sender, EventArgs e)
    {
        try
        {
            NavigationHelpers.ShowToastNotification($"{AppResources.Strings.perm_requested}");

            // The returned status is stored whatever it is. For example, a refusal makes the
            // button read "<gps_perm>: Denied".
            HasGPSPermission = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();

            btnGPSPermissionStatus.Text = $"{AppResources.Strings.gps_perm}: {HasGPSPermission}";
        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }

    void page_Loaded(object? sender, EventArgs e)
    {
        btnGPSPermissionStatus.Text = $"{AppResources.Strings.gps_perm}: {HasGPSPermission}";
    }

    void page_NavigatedTo(object? sender, NavigatedToEventArgs e)
    {
        // Each subscription is undone in page_NavigatedFrom, so handlers do not stack as long as
        // the two events alternate.
        if (Window is not null)
            Window.Resumed += SettingsAbrp_AppResumed;
    }

    void page_NavigatedFrom(object? sender, NavigatedFromEventArgs e)
    {
        if (Window is not null)
            Window.Resumed -= SettingsAbrp_AppResumed;
        // The switches and the car model are bound to the store; leaving the page keeps them.
        SharedSettings.Instance.Save();
    }
}
