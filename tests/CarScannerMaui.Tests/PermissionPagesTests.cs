using System.Reflection;
using CarScannerMaui.Controls;
using CarScannerMaui.Settings.SettingsPages;

namespace CarScannerMaui.Tests;

/// <summary>The permission request rows, through the control's own load handler.</summary>
public class PermissionPagesTests
{
    public PermissionPagesTests() => AppEnvironment.Ensure();

    [Fact]
    public async Task A_permission_the_platform_cannot_check_is_shown_as_not_granted_and_the_first_run_hides_next()
    {
        var control = new PermissionsRequestControl();
        typeof(PermissionsRequestControl).GetMethod("PermissionsRequestControl_Loaded", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(control, [control, EventArgs.Empty]);

        var location = (PermissionCell)control.FindByName("cellDroidLocationPermission")!;
        for (int i = 0; i < 50 && string.IsNullOrEmpty(location.HelpText); i++)
            await Task.Delay(20);

        Assert.Equal("Permission not granted", location.HelpText);
        Assert.Equal(Color.FromArgb("#FFFFFF00"), location.Color); // unknown: yellow
        Assert.False(control.btnDroidPermissionsNext.IsVisible);   // "created" is not set on a first run
    }
}
