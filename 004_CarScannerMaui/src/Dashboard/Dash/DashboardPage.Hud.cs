using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard.Dash;

/// <summary>
/// HUD mode: the HUD button shows the dashboard mirrored for reading in the windscreen, a second press ends it.
/// </summary>
public partial class DashboardPage
{
    /// <summary>The layer the dashboard's pages show in; the HUD mirrors it.</summary>
    private readonly ContentView hudLayer = new() { StyleId = "hudLayer" };

    private void btnHud_Clicked(object? sender, EventArgs e)
    {
        SetHUD();
    }

    private void SetHUD()
    {
        // The HUD button toggles. A second press clears the HUD and returns without calling
        // ToggleFullScreen.
        if (HUDsManager.I.IsActive == true)
        {
            HUDsManager.I.Clear();
            return;
        }

        AppearanceSettings.I.ToggleFullScreen(true);

        HUDSettings settings = new HUDSettings(traction: MainContextViewModel.I.Traction,
                                               style: AppearanceSettings.I.View.HUDStyle,
                                               scale: AppearanceSettings.I.View.HUDScale,
                                               reversedHorizontal: AppearanceSettings.I.View.HUDReversedHorizontal,
                                               reversedVertical: AppearanceSettings.I.View.HUDReversedVertical);

        HUDsManager.I.OpenForDashboard(dashboardHudHost: hudLayer,
                                       dashboardPage: this,
                                       hudSettings: settings,
                                       onFinished: () =>
        {
            // Cycles RWD → FWD → AWD → RWD from the traction captured when the HUD opened. Any
            // other value leaves Traction unchanged. The result is saved without notifying or
            // refreshing the UI.
            switch (settings.Traction)
            {
                case DrivingTraction.RWD:
                    MainContextViewModel.I.Traction = DrivingTraction.FWD;
                    break;

                case DrivingTraction.FWD:
                    MainContextViewModel.I.Traction = DrivingTraction.AWD;
                    break;

                case DrivingTraction.AWD:
                    MainContextViewModel.I.Traction = DrivingTraction.RWD;
                    break;
            }

            AppearanceSettings.I.Save(notify: false, resetDynamicThemes: false, refreshUI: false);
        });
    }
}
