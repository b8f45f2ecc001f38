using CarScannerMaui.Settings;
using static CarScannerMaui.UnitsHelper;

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>
    /// The trip log's unit helpers: stored integer units to metric values, and metric values to the
    /// user's units (SharedSettings), through UnitsHelper.
    /// </summary>
    public static class Distance
    {
        public static double MmToKm(long mm) => mm / 1_000_000.0;
        public static double MmToUsMile(long mm) => KmToUsMile(MmToKm(mm));
        public static double KmToUsMile(double km) => UnitsHelper.Convert(km, Units.km, Units.miles);
        public static string MeasureUnit => SharedSettings.Instance.DistanceUnits == CarScannerMaui.Settings.DistanceUnits.MI ? "mi" : "km";
    }

    public static class mWhToKwh
    {
        public static double ToValue(long mWh) => mWh / 1_000_000.0;
        public static long FromValue(double kWh) => (long)Math.Round(kWh * 1_000_000.0);
    }

    public static class Speed
    {
        private static Units UserUnit => SharedSettings.Instance.SpeedUnits == SpeedUnits.MPH ? Units.mph : Units.kmh;
        public static double ToUserFromKmh(double kmh) => UnitsHelper.Convert(kmh, Units.kmh, UserUnit);
        /// <summary>From the user's speed unit to km/h.</summary>
        public static double ToKmh(double userSpeed) => UnitsHelper.Convert(userSpeed, UserUnit, Units.kmh);
        /// <summary>From the user's speed unit to mph.</summary>
        public static double ToMph(double userSpeed) => UnitsHelper.Convert(userSpeed, UserUnit, Units.mph);
        public static string MeasureUnit => UnitsHelper.GetUnitString(UserUnit);
    }

    public static class Volume
    {
        private static Units UserUnit => SharedSettings.Instance.VolumeUnit switch
        {
            VolumeUnitTypes.Gallon => Units.GallonsUS,
            VolumeUnitTypes.ImperialGallon => Units.GallonsImperial,
            _ => Units.Liters,
        };
        public static double FromLitersToUnit(double liters) => UnitsHelper.Convert(liters, Units.Liters, UserUnit);
        public static double FromGallonsUSToUnit(double gallons) => UnitsHelper.Convert(gallons, Units.GallonsUS, UserUnit);
        public static double FromGallonsUKToUnit(double gallons) => UnitsHelper.Convert(gallons, Units.GallonsImperial, UserUnit);
        public static string MeasureUnit => UnitsHelper.GetUnitString(UserUnit);
    }

    public static class FuelConsumption
    {
        private const double KmPerMile = 1.609344;

        private static Units UserUnit => Settings.FuelConsumptionUnit switch
        {
            FuelConsumptionUnits.KmPerL => Units.KmPerL,
            FuelConsumptionUnits.MpgUS => Units.MpgUS,
            FuelConsumptionUnits.MpgUK => Units.MpgUK,
            _ => Units.LPer100Km,
        };

        /// <summary>Each From* turns a value in the named unit into the user's fuel (or energy) consumption unit.</summary>
        public static double FromLPer100Km(double value) => UnitsHelper.Convert(value, Units.LPer100Km, UserUnit);
        public static double FromKmPerL(double value) => UnitsHelper.Convert(value, Units.KmPerL, UserUnit);
        public static double FromMpgUS(double value) => UnitsHelper.Convert(value, Units.MpgUS, UserUnit);
        public static double FromMpgUK(double value) => UnitsHelper.Convert(value, Units.MpgUK, UserUnit);

        public static double KmPerLFromLPer100Km(double value) => UnitsHelper.Convert(value, Units.LPer100Km, Units.KmPerL);
        public static double MpgUSFromLPer100Km(double value) => UnitsHelper.Convert(value, Units.LPer100Km, Units.MpgUS);
        public static double MpgUKFromLPer100Km(double value) => UnitsHelper.Convert(value, Units.LPer100Km, Units.MpgUK);

        public static double FromKWhPer100Km(double value) =>
            Settings.EnergyConsumptionUnit == EnergyConsumptionUnits.KWhPer100Mi ? value * KmPerMile : value;
        public static double FromKWhPer100Mi(double value) =>
            Settings.EnergyConsumptionUnit == EnergyConsumptionUnits.KWhPer100Mi ? value : value / KmPerMile;
        /// <summary>kWh per 100 miles from kilometres per kWh.</summary>
        public static double Per100MiFromKmPerKWh(double kmPerKWh) => kmPerKWh > 0 ? 100.0 * KmPerMile / kmPerKWh : double.NaN;

        public static string MeasureUnit => UnitsHelper.GetUnitString(UserUnit);
    }

    /// <summary>
    /// The settings the trip log reads, by the names its code uses (inside this namespace a plain
    /// "Settings" would otherwise be the namespace CarScannerMaui.Settings).
    /// </summary>
    public static partial class Settings
    {
        public static FuelConsumptionUnits FuelConsumptionUnit => SharedSettings.Instance.CurrentFuelConsumptionUnits;
        public static EnergyConsumptionUnits EnergyConsumptionUnit => SharedSettings.Instance.CurrentEnergyConsumptionUnits;
    }
}
