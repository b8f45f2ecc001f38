using CarScannerMaui.Dashboard;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Tests;

/// <summary>The dashboard look page: its backup brings back the theme and background it held.</summary>
[Collection("Shared settings store")]
public class SettingsDashboardTests
{
    [Fact]
    public void Restore_brings_back_the_backed_up_look_after_a_factory_reset()
    {
        AppEnvironment.Ensure();
        SharedSettings.CurrentDashboardTheme = DashboardThemes.Dark;
        SharedSettings.BackgroundImagePath = "/pictures/road.png";
        SharedSettings.DashboardItemsPerRow = 3;
        // Saved after all three values are set, so the load further down must bring back these
        // values and not the reset defaults.
        SharedSettings.SaveDashboardConfigToJson();

        SharedSettings.ResetFactoryDashboard();
        Assert.Equal(DashboardThemes.CarScannerColors, SharedSettings.CurrentDashboardTheme);
        Assert.Equal("", SharedSettings.BackgroundImagePath);

        SharedSettings.LoadDashboardConfigFromJson();
        Assert.Equal(DashboardThemes.Dark, SharedSettings.CurrentDashboardTheme);
        Assert.Equal("/pictures/road.png", SharedSettings.BackgroundImagePath);
        Assert.Equal(3, SharedSettings.DashboardItemsPerRow);
        // Resetting again leaves factory defaults in the shared store for the other tests of the
        // collection.
        SharedSettings.ResetFactoryDashboard();
    }
}
