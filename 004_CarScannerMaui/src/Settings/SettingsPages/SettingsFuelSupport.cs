using CarScannerMaui.Settings;

namespace CarScannerMaui.Settings
{
    /// <summary>The fuel pages' settings: the calibration's start values and the fuel correction factor, saved at once.</summary>
    public partial class SharedSettings
    {
        /// <summary>"us" when distances are shown in miles, else "metric".</summary>
        public static string MetricsStandard => Instance.DistanceUnits == DistanceUnits.MI ? "us" : "metric";

        public static double FuelCalibrationOdometerStart
        {
            get => Instance.Get(0.0);
            set { Instance.Set(value); Instance.Save(); }
        }

        public static double FuelCalibrationTotalFuelAtStart
        {
            get => Instance.Get(0.0);
            set { Instance.Set(value); Instance.Save(); }
        }

        /// <summary>The factor the fuel-flow calculation is multiplied by (1.00 = not calibrated).</summary>
        public static double FuelCorrectionFactor
        {
            get => Instance.Get(1.0);
            set { Instance.Set(value); Instance.Save(); }
        }

        /// <summary>The fuel-flow calculation starts again from its initial coefficient.</summary>
        public void FuelFlowCalculationInitCoeffPageLoad2() => FuelCorrectionFactor = 1.0;
    }

    public readonly record struct Length(double Kilometers)
    {
        public static Length FromMiles(double miles) => new(miles * 1.609344);
    }

    public static class SettingsPageChangeExtensions
    {
        /// <summary>Applies a change to the settings store and saves it.</summary>
        public static async Task ApplyChangesTo(this Page page, Func<SharedSettings, Task> change)
        {
            await change(SharedSettings.Instance);
            SharedSettings.Instance.Save();
        }

        /// <summary>Applies a change to the settings, saves it, then runs what follows it (a confirmation).</summary>
        public static async void ApplyChangesToFlowsFreeze(this Page page, Func<SharedSettings, Task> change, Func<SharedSettings, Task> then)
        {
            await page.ApplyChangesTo(change);
            await then(SharedSettings.Instance);
        }
    }
}

namespace CarScannerMaui
{
    public static class DisplayMessages
    {
        public static string Info => Localization.GetTranslation("Info");
    }
}

namespace CarScannerMaui.Terminal
{
    /// <summary>The fuel calibration's state as the background reader follows it.</summary>
    public static class TerminalBackground
    {
        public static bool doFuelCalibration { get; set; }
        public static bool cancelFuelCalibrationProcess { get; set; }
        public static bool finishFuelCalibrationProcess { get; set; }
    }
}
