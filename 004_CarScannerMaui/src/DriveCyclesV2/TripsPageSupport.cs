using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using CarScannerMaui.DriveCyclesV2.Models;
using CarScannerMaui.Settings;
using static CarScannerMaui.DriveCyclesV2.Models.TripsPageViewModel;

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>What the Trips page's chart shows: nothing (loading), the bars, or both value axes.</summary>
    public enum TripsPageChartModes { NoData, BarChart, LeftRightAxisBoth }

    /// <summary>The kinds of energy a car uses, as the Trips page tells ICE from EV figures.</summary>
    [Flags]
    public enum Fuels { None = 0, Petrol = 1, Diesel = 2, Gas = 4, Electric = 8, ICE = Petrol | Diesel | Gas, EV = Electric }

    /// <summary>The car's drive: an ICE, an electric motor, or both.</summary>
    [Flags]
    public enum Engines { None = 0, Combustion = 1, Electric = 2 }

    public static class TripUnitNames
    {
        public static string ToUnit(this Fuels fuel) => fuel == Fuels.Electric ? "kWh" : Volume.MeasureUnit;
        public static string ToUnit(this Engines engines) => "kWh";
    }

    /// <summary>The current car as the Trips page reads it: its garage id and its fuel (from the settings).</summary>
    public static class CarInfo
    {
        /// <summary>The current profile's car id; empty without one (all trips).</summary>
        public static string Id => Profile.CurrentProfile?.Car?.Id?.ToString(CultureInfo.InvariantCulture) ?? "";

        public static Fuels? Fuel => SharedSettings.Instance.FuelType switch
        {
            OBD2.FuelTypes.Diesel => Fuels.Diesel,
            OBD2.FuelTypes.LPG or OBD2.FuelTypes.CNG => Fuels.Gas,
            OBD2.FuelTypes.Electric => Fuels.Electric,
            _ => Fuels.Petrol,
        };

        public static Engines? Engines => Fuel == Fuels.Electric ? DriveCyclesV2.Engines.Electric : DriveCyclesV2.Engines.Combustion;
    }

}

namespace CarScannerMaui
{
    /// <summary>Unit titles and which distances the Trips page shows; the recording file's element names.</summary>
    public static partial class GlobalConstants
    {
        public const string ElementTime = "t";
        public const string ElementValue = "v";

        public static string DistanceUnit() => DriveCyclesV2.Distance.MeasureUnit;
        public static string AvgSpeedUnit() => DriveCyclesV2.Speed.MeasureUnit;
        public static string AvgConsumptionUnit() => DriveCyclesV2.FuelConsumption.MeasureUnit;
        public static string AvgEnergyConsumptionUnit() => DriveCyclesV2.Settings.EnergyConsumptionUnit == Settings.EnergyConsumptionUnits.KWhPer100Mi ? "kWh/100mi" : "kWh/100km";
        public static string DrivingTimeUnit() => Localization.GetString("hours_short");

        public static bool bDisplayICEDistance => true;
        public static bool bDisplayEVDistance => true;
        public static bool bDisplayCombinedDistance => true;
        public static bool bDisplayUnknownDistance => true;
    }
}

namespace CarScannerMaui.DriveCyclesV2
{

    /// <summary>The user's preference entries the page reads the currency from ("Currency_&lt;country&gt;").</summary>
    public static class fr
    {
        public static IEnumerable<string>? Values => new[] { "Currency_" + RegionInfo.CurrentRegion.TwoLetterISORegionName };
    }

    public static partial class Settings
    {
        public static TimeZoneInfo localTimeZone => TimeZoneInfo.Local;

        public static DateTime DateTimeToLocalTime(DateTime time, TimeZoneInfo zone) =>
            time.Kind == DateTimeKind.Utc ? TimeZoneInfo.ConvertTimeFromUtc(time, zone) : time;

        /// <summary>Seconds since 1970 (UTC) of a local date (addDay: of the next day's start).</summary>
        public static long LocalTimeToSecUtc(DateTime local, bool addDay = false)
        {
            if (local == DateTime.MinValue)
                return 0;
            if (addDay)
                local = local.AddDays(1);
            return new DateTimeOffset(DateTime.SpecifyKind(local, DateTimeKind.Local)).ToUnixTimeSeconds();
        }

        /// <summary>The currency symbol of a country (two-letter code), or null when there is none.</summary>
        public static string? CurrencySymbol(string country) => Region(country)?.CurrencySymbol;

        public static string CurrencyCode(string country) => Region(country)?.ISOCurrencySymbol ?? "";

        private static RegionInfo? Region(string country)
        {
            try { return string.IsNullOrEmpty(country) ? RegionInfo.CurrentRegion : new RegionInfo(country); }
            catch (ArgumentException) { return null; }
        }
    }

    /// <summary>
    /// One period's answer for the Trips page: its trips, the trips summed per week or month, and
    /// the distance (engine on = ICE and combined, engine off = EV) and time (engine on = driving,
    /// engine off = standing) totals.
    /// </summary>
    internal sealed class TripsAggResult
    {
        public sealed class Sums
        {
            public Sum EngineOn { get; } = new();
            public Sum EngineOff { get; } = new();
            public Sum Unknown { get; } = new();
        }

        public sealed class Sum { public double Value { get; set; } }

        public List<DriveCycleV2> Raw { get; } = new();
        public List<DriveCycleV2> Aggregated { get; } = new();
        public Sums Distances { get; } = new();
        public Sums Durations { get; } = new();
    }

    /// <summary>The Trips page's queries over DriveCycleRepository (times in UTC seconds).</summary>
    internal static class TripRepository
    {
        public static TripsAggResult GetAllAgg(string carId, long? startTime, long? endTime, BucketMode bucketMode)
        {
            var trips = DriveCycleRepository.Instance
                .QueryTripsAsync(Filter(carId, startTime, endTime), new TripSort { Key = TripSortKey.StartTime, Ascending = true }, null!)
                .GetAwaiter().GetResult();
            var result = new TripsAggResult();
            foreach (var dto in trips)
            {
                var t = dto.Data;
                result.Raw.Add(t);
                result.Distances.EngineOn.Value += (t.DistanceICE_mm + t.DistanceCombined_mm) / 1_000_000.0;
                result.Distances.EngineOff.Value += t.DistanceEV_mm / 1_000_000.0;
                result.Distances.Unknown.Value += Math.Max(0, t.DistanceTotal_mm - t.DistanceICE_mm - t.DistanceEV_mm - t.DistanceCombined_mm) / 1_000_000.0;
                result.Durations.EngineOn.Value += TimeSpan.FromTicks(t.DrivingTimeTicks).TotalSeconds;
                result.Durations.EngineOff.Value += TimeSpan.FromTicks(t.TimeStandingTicks).TotalSeconds;
                result.Durations.Unknown.Value += TimeSpan.FromTicks(Math.Max(0, t.TotalTimeTicks - t.DrivingTimeTicks - t.TimeStandingTicks)).TotalSeconds;
            }
            if (bucketMode != BucketMode.Day)
            {
                foreach (var bucket in result.Raw.GroupBy(t => BucketStart(t.StartedLocal, bucketMode)))
                {
                    var sum = new DriveCycleV2();
                    sum.Copy(bucket.First());
                    sum.Id = bucket.First().Id;
                    foreach (var t in bucket.Skip(1))
                    {
                        sum.DistanceTotal_mm += t.DistanceTotal_mm; sum.DistanceICE_mm += t.DistanceICE_mm;
                        sum.DistanceEV_mm += t.DistanceEV_mm; sum.DistanceCombined_mm += t.DistanceCombined_mm;
                        sum.DistanceUnknown_mm += t.DistanceUnknown_mm; sum.FuelUsed_ul += t.FuelUsed_ul;
                        sum.EnergyUsed_mWh += t.EnergyUsed_mWh; sum.EnergyRecuperated_mWh += t.EnergyRecuperated_mWh;
                        sum.FuelCost += t.FuelCost; sum.EnergyCost += t.EnergyCost;
                        sum.DrivingTimeTicks += t.DrivingTimeTicks; sum.TimeStandingTicks += t.TimeStandingTicks;
                        sum.TotalTimeTicks += t.TotalTimeTicks;
                        sum.DateTimeFinishedUtc = Math.Max(sum.DateTimeFinishedUtc, t.DateTimeFinishedUtc);
                    }
                    result.Aggregated.Add(sum);
                }
            }
            return result;
        }

        public static bool IsDrivingTime(string carId, long from, long to) => Any(carId, from, to, "DrivingTicks");
        public static bool IsStandingTime(string carId, long from, long to) => Any(carId, from, to, "StandingTicks");
        public static bool IsDistanceUnknown(string carId, long from, long to) =>
            Any(carId, from, to, "(DistanceTotalMm - DistanceIceMm - DistanceEvMm - DistanceCombinedMm)");
        public static bool IsDistanceOn(string carId, long from, long to) => Any(carId, from, to, "(DistanceIceMm + DistanceCombinedMm)");
        public static bool IsDistanceOff(string carId, long from, long to) => Any(carId, from, to, "DistanceEvMm");

        /// <summary>True when a trip of the car in the period has a positive value of the column expression (a fixed name, never user text).</summary>
        private static bool Any(string carId, long from, long to, string columnExpression)
        {
            var (where, args) = TripSqlProvider.BuildWhere(Filter(carId, from == 0 ? null : from, to == 0 ? null : to));
            var sql = $"SELECT COUNT(*) FROM trips d {where} {(string.IsNullOrEmpty(where) ? "WHERE" : "AND")} {columnExpression} > 0";
            return DriveCycleRepository.Instance.DriveCycleDb.Connection.ExecuteScalarAsync<int>(sql, args).GetAwaiter().GetResult() > 0;
        }

        private static TripFilter Filter(string carId, long? startSec, long? endSec) => new()
        {
            CarIds = long.TryParse(carId, out var id) ? new[] { id } : null,
            FromUtcMs = startSec * 1000,
            ToUtcMs = endSec * 1000,
        };

        private static DateTime BucketStart(DateTime local, BucketMode mode) => mode == BucketMode.Month
            ? new DateTime(local.Year, local.Month, 1)
            : local.Date.AddDays(-(((int)local.DayOfWeek + 6) % 7));
    }

    /// <summary>Named time measurements written to the debug log.</summary>
    public sealed class DebugInfo
    {
        public static DebugInfo Instance { get; } = new();
        private readonly Dictionary<string, Stopwatch> _running = new();

        public void StartMeasure(string name)
        {
            lock (_running)
                _running[name] = Stopwatch.StartNew();
        }

        public void StopMeasure(string name)
        {
            lock (_running)
            {
                if (_running.Remove(name, out var watch))
                    Debug.WriteLine($"{name}: {watch.ElapsedMilliseconds} ms");
            }
        }
    }

    /// <summary>A short message at the top of the screen (a toast).</summary>
    public static partial class ViewMessage
    {
        public static void ShowInTopAlert(string text) => UserControls.ToastHelper.DisplayToast(text);
    }

    public static class TaskExtensions
    {
        /// <summary>Runs the task without awaiting it; a failure is written to the debug log.</summary>
        public static void RunAndForget(this Task task) =>
            task.ContinueWith(t => Debug.WriteLine(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
    }
}

namespace CarScannerMaui.PageModels
{
    /// <summary>An observable collection for the page models' lists.</summary>
    public class SmartCollection<T> : ObservableCollection<T>
    {
    }
}

namespace CarScannerMaui
{
    /// <summary>The strings the trip and recorder pages read as properties.</summary>
    public static partial class MyTranslate
    {
        private static string T(string key) => Localization.GetTranslation(key);

        public static string CarScanner => T(nameof(CarScanner));
        public static string OK => T(nameof(OK));
        public static string Layout_Sensor_CopiedToClipboard => T(nameof(Layout_Sensor_CopiedToClipboard));
    }
}

namespace CarScannerMaui.DriveCyclesV2
{
    public partial class DriveCycleV2
    {
        /// <summary>A copy of a trip (the Trips page's lists hold their own instances).</summary>
        public DriveCycleV2(DriveCycleV2 trip) => Copy(trip);

        /// <summary>Average driving speed in the user's unit; null without driving time.</summary>
        public double? AvgSpeed => DrivingTimeTicks > 0 ? AvgDrivingSpeed : null;

        /// <summary>Energy used in kWh; null when the trip used none.</summary>
        public double? EnergyUsed => EnergyUsed_mWh > 0 ? EnergyUsed_kWh : null;
    }
}
