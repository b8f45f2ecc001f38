using CarScannerMaui.Settings;

namespace CarScannerMaui;

/// <summary>What the ad slots read from the app: whether it sleeps, and the banner settings.</summary>
public partial class App
{
    /// <summary>True between OnSleep and OnResume (the app is in the background).</summary>
    public bool IsSleeping { get; private set; }

    /// <summary>The app's base settings for the ad slots; none set means the defaults.</summary>
    public AppBaseSettings? BaseSettings { get; set; }

    protected override void OnSleep()
    {
        IsSleeping = true;
        base.OnSleep();
    }

    protected override void OnResume()
    {
        IsSleeping = false;
        base.OnResume();
    }
}

public sealed class AppBaseSettings
{
    public BannerSettings? BannerSettings { get; set; }
}

public sealed class BannerSettings
{
    /// <summary>Hides the "join Pro" hint in the banner slots.</summary>
    public bool DisableBuyProDescriptionInBanner { get; set; }
}

public static class NavigationHelper
{
    /// <summary>Opens the time-management hub's download page (SharedSettings.TimeManagementHubUrl).</summary>
    public static void NavigateHubTimeManagement() =>
        _ = Launcher.Default.OpenAsync(SharedSettings.Instance.TimeManagementHubUrl);
}
