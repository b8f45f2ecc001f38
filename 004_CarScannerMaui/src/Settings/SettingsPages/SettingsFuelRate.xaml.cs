/*
 * Settings page with two red buttons, one to reset the fuel statistics and one to calibrate. Each
 * handler calls ApplyChangesToFlowsFreeze with two delegates: the first acts on the shared
 * settings, and the second shows an info alert.
 */
using CarScannerMaui.Common;
using CarScannerMaui.Localizations;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Settings.SettingsPages {
  public partial class SettingsFuelRate : ContentPage {
    public SettingsFuelRate() {
      // Required
      InitializeComponent();

      btnResetStatistics.BackgroundColor = Color.FromArgb("#bd3737");
      btnCalibration.BackgroundColor = Color.FromArgb("#bd3737");

      btnResetStatistics.Text = AppResources.ResetTheFuelStatistics;
      btnCalibration.Text = AppResources.Calibration;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args) {
      base.OnNavigatedTo(args);
    }

    #region Event Handlers
    private void btnResetStatistics_Tapped(object sender, EventArgs e) {
      // The settings delegate does no work here, so the page's own part of the reset is only the
      // confirmation alert in the second delegate.
      this.ApplyChangesToFlowsFreeze((sharedSettings) => {
        return Task.CompletedTask;
      }, async(sharedSettings) => {
        #nullable disable
        await Shell.Current.DisplayAlert(DisplayMessages.Info, AppResources.StatisticsHaveBeenReset, AppResources.Back);
        #nullable enable
      });
    }

    private void btnCalibration_Tapped(object sender, EventArgs e) {
      this.ApplyChangesToFlowsFreeze((sharedSettings) => {
        // Calibration is the only handler that changes the shared settings from this page.
        sharedSettings.FuelFlowCalculationInitCoeffPageLoad2();
        return Task.CompletedTask;
      }, async (sharedSettings) => {
        #nullable disable
        await Shell.Current.DisplayAlert(DisplayMessages.Info, AppResources.CalibrationHasBeenPerformed, AppResources.Back);
        #nullable enable
      });
    }
    #endregion
  }
}
