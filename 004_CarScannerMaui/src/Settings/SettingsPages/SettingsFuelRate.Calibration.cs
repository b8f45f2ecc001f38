using CarScannerMaui.Navigation;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>The fuel page's way to the fuel calibration page (odometer and fuel filled, or a manual factor).</summary>
public partial class SettingsFuelRate
{
    private async void btnFuelCalibration_Tapped(object? sender, EventArgs e) =>
        await SettingsRoutes.GoToAsync(nameof(SettingsFuelCalibration));
}
