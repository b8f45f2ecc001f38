using System.ComponentModel;
using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Settings;

namespace CarScannerMaui.ViewModels
{
    /// <summary>
    /// One live-data row: the sensor it shows, its command codes, and its value in the user's
    /// units (speed, distance, temperature, pressure and volume follow the units settings).
    /// </summary>
    public partial class LiveDataBaseModel
    {
        private bool isSubscribed;
        private Func<double, double> toUserUnits = v => v;

        protected LiveDataBaseModel()
        {
        }

        public LiveDataBaseModel(IPID pid)
        {
            SelectedPID = pid;
            UseUnitsOf(pid);
        }

        /// <summary>The row's units and number format from its sensor's units and the units settings.</summary>
        public void UseUnitsOf(IPID pid)
        {
            var baseUnits = (pid as IPIDWithUnits)?.Units ?? "";
            Units = UserUnits(baseUnits, out toUserUnits);
            DoubleFormatIdx = baseUnits is "rpm" or "" or "s" or "min" or "km" ? 0 : baseUnits is "V" ? 2 : 1;
            if (pid is PID { Request.Length: > 0 } requested)
                PidCode = requested.Request;
            // A sensor that already has a value shows it before its next one arrives.
            if (pid is PID { FloatValue: not null } current)
                OnPIDValueChanged(current, current);
        }

        /// <summary>The row's command ("010C"; "" for sensors computed in the app).</summary>
        public string PidCode { get; set; } = "";

        /// <summary>A second request's PID for rows read with two requests (null for one).</summary>
        public string? SecondPidCode { get; set; }

        /// <summary>The row's sensor.</summary>
        public IPID Pid => SelectedPID;

        /// <summary>How many requests were sent for the row.</summary>
        public int IterationCounter { get; internal set; }

        protected bool SetProperty<T>(ref T field, T value, PropertyChangedEventArgs? args = null, object? sender = null, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            if (args != null)
                NotifyPropertyChanged(args);
            else
                NotifyPropertyChanged(propertyName);
            return true;
        }

        /// <summary>The value in the row's units (the sensor's own unless the settings ask for another).</summary>
        protected double ToUserUnits(double value) => toUserUnits(value);

        /// <summary>The unit the settings choose for a sensor's own unit, and the conversion to it.</summary>
        public static string UserUnits(string units, out Func<double, double> convert)
        {
            var settings = SharedSettings.Instance;
            var from = UnitsHelper.GetUnits(units);
            UnitsHelper.Units? to = from switch
            {
                UnitsHelper.Units.kmh when settings.SpeedUnits == SpeedUnits.MPH => UnitsHelper.Units.mph,
                UnitsHelper.Units.km when settings.DistanceUnits == CarScannerMaui.Settings.DistanceUnits.MI => UnitsHelper.Units.miles,
                UnitsHelper.Units.degC when settings.TemperatureUnits == TemperatureUnits.Fahrenheit => UnitsHelper.Units.degF,
                UnitsHelper.Units.kPa when settings.PressureUnits == PressureUnits.Bar => UnitsHelper.Units.bar,
                UnitsHelper.Units.kPa when settings.PressureUnits == PressureUnits.PSI => UnitsHelper.Units.psi,
                UnitsHelper.Units.Liters when settings.VolumeUnit == VolumeUnitTypes.Gallon => UnitsHelper.Units.GallonsUS,
                UnitsHelper.Units.Liters when settings.VolumeUnit == VolumeUnitTypes.ImperialGallon => UnitsHelper.Units.GallonsImperial,
                UnitsHelper.Units.LitersPerHour when settings.VolumeUnit == VolumeUnitTypes.Gallon => UnitsHelper.Units.GallonsUSPerHour,
                UnitsHelper.Units.LitersPerHour when settings.VolumeUnit == VolumeUnitTypes.ImperialGallon => UnitsHelper.Units.GallonsImperialPerHour,
                UnitsHelper.Units.LPer100Km when settings.CurrentFuelConsumptionUnits == FuelConsumptionUnits.KmPerL => UnitsHelper.Units.KmPerL,
                UnitsHelper.Units.LPer100Km when settings.CurrentFuelConsumptionUnits == FuelConsumptionUnits.MpgUS => UnitsHelper.Units.MpgUS,
                UnitsHelper.Units.LPer100Km when settings.CurrentFuelConsumptionUnits == FuelConsumptionUnits.MpgUK => UnitsHelper.Units.MpgUK,
                _ => null,
            };
            if (to is not { } target)
            {
                convert = v => v;
                return units;
            }
            convert = v => UnitsHelper.Convert(v, from, target);
            return UnitsHelper.GetUnitString(target);
        }

        /// <summary>The app's page stack as the rows' actions check it.</summary>
        private static class Navigation
        {
            private static INavigation? Stack => Application.Current?.Windows.FirstOrDefault()?.Page?.Navigation;

            public static Page? RootView => Stack?.NavigationStack.FirstOrDefault() ?? Application.Current?.Windows.FirstOrDefault()?.Page;

            public static bool InRoot => (Stack?.NavigationStack.Count ?? 0) <= 1 && (Stack?.ModalStack.Count ?? 0) == 0;

            public static async Task<bool> PopAsync(bool animated)
            {
                if (Stack is not { } stack || stack.NavigationStack.Count <= 1)
                    return false;
                await stack.PopToRootAsync(animated);
                return true;
            }
        }
    }

    /// <summary>The live-data display settings.</summary>
    public sealed class LiveDataSetting
    {
        public static LiveDataSetting Current { get; } = new();

        /// <summary>Values are shown with their units.</summary>
        public bool AppendUnits { get; set; } = true;

        public bool MinMaxLine { get; set; }

        public bool AvgLine { get; set; }

        /// <summary>Seconds of data a chart shows.</summary>
        public int LiveDataShowTime { get; set; } = 60;

        public OutlierSuppressionMode OutlierSuppression { get; set; } = OutlierSuppressionMode.None;
    }

    public enum OutlierSuppressionMode
    {
        None,
        Chart,
        Total,
    }
}
