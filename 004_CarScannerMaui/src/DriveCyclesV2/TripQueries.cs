using SQLite;

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>
    /// With no key set, trips sort by start time (TripSort's default).
    /// </summary>
    public enum TripSortKey { StartTime, Distance, Duration, FuelUsed, EnergyUsed, Costs }

    public sealed class TripSort
    {
        public TripSortKey Key { get; set; } = TripSortKey.StartTime;
        /// <summary>
        /// This defaults to false, so a new TripSort lists the newest trips first.
        /// </summary>
        public bool Ascending { get; set; }
    }

    /// <summary>How a trip was driven, from its distances (stored in the Category column).</summary>
    public enum EngineTypeCategory { Unknown = 0, Ice = 1, Ev = 2, Comb = 3 }

    /// <summary>Categories a filter keeps; None keeps all.</summary>
    [Flags]
    public enum TripCategoryFlags { None = 0, Ice = 1, Ev = 2, Comb = 4, Unknown = 8 }

    public enum TimeBucket { Day, Month }

    /// <summary>SQL pieces over the trips table; every value goes in as a parameter.</summary>
    public static class TripSqlProvider
    {
        public const string SelectColumns = "d.*";

        /// <summary>" WHERE ..." (leading space) and its arguments, or "" and none for an empty filter.</summary>
        public static (string sql, object[] args) BuildWhere(TripFilter filter)
        {
            var parts = new List<string>();
            var args = new List<object>();
            // A null or empty car list adds no condition, so it keeps every car rather than none.
            if (filter.CarIds is { Count: > 0 } carIds)
            {
                // One "?" per id, e.g. three ids give "CarId IN (?,?,?)". Placeholders are
                // positional, so each condition's arguments are appended in the same order as its
                // SQL part.
                parts.Add($"CarId IN ({string.Join(",", carIds.Select(_ => "?"))})");
                args.AddRange(carIds.Cast<object>());
            }
            if (filter.FromUtcMs is { } from)
            {
                parts.Add("StartedUtcMs >= ?");
                args.Add(from);
            }
            // From is inclusive and To is exclusive, so back-to-back periods never count a trip
            // twice.
            if (filter.ToUtcMs is { } to)
            {
                parts.Add("StartedUtcMs < ?");
                args.Add(to);
            }
            // The flag bits are not the stored numbers, so they are mapped first. An empty result
            // means no category condition.
            var categories = CategoryValues(filter.Categories);
            if (categories.Count > 0)
            {
                parts.Add($"Category IN ({string.Join(",", categories.Select(_ => "?"))})");
                args.AddRange(categories.Cast<object>());
            }
            // Both distance bounds are inclusive and in millimetres.
            if (filter.MinDistanceTotalMm is { } min)
            {
                parts.Add("DistanceTotalMm >= ?");
                args.Add(min);
            }
            if (filter.MaxDistanceTotalMm is { } max)
            {
                parts.Add("DistanceTotalMm <= ?");
                args.Add(max);
            }
            // The empty case returns "" with no arguments, so callers can append the result to
            // their SQL unchanged.
            return parts.Count == 0 ? ("", []) : (" WHERE " + string.Join(" AND ", parts), args.ToArray());
        }

        /// <summary>The stored Category values a flag set keeps; empty for None (all).</summary>
        public static List<int> CategoryValues(TripCategoryFlags flags)
        {
            // Flag values differ from stored values: Comb is flag 4 but stored 3, and Unknown is
            // flag 8 but stored 0. For example, Ice | Unknown (9) gives [1, 0].
            var values = new List<int>();
            if (flags.HasFlag(TripCategoryFlags.Ice)) values.Add((int)EngineTypeCategory.Ice);
            if (flags.HasFlag(TripCategoryFlags.Ev)) values.Add((int)EngineTypeCategory.Ev);
            if (flags.HasFlag(TripCategoryFlags.Comb)) values.Add((int)EngineTypeCategory.Comb);
            if (flags.HasFlag(TripCategoryFlags.Unknown)) values.Add((int)EngineTypeCategory.Unknown);
            return values;
        }

        /// <summary>
        /// Column names come only from this switch, never from caller text. An unlisted key sorts
        /// by StartedUtcMs.
        /// </summary>
        public static string BuildOrderBy(TripSortKey key, bool ascending)
        {
            var column = key switch
            {
                TripSortKey.Distance => "DistanceTotalMm",
                TripSortKey.Duration => "TotalTicks",
                TripSortKey.FuelUsed => "FuelUsedUl",
                TripSortKey.EnergyUsed => "EnergyUsedMWh",
                TripSortKey.Costs => "(FuelCost + EnergyCost)",
                _ => "StartedUtcMs",
            };
            var direction = ascending ? "ASC" : "DESC";
            // Id breaks ties in the same direction, which gives a fixed order, so paging neither
            // repeats nor skips equal rows.
            return $"{column} {direction}, Id {direction}";
        }

        /// <summary>An SQLite date modifier shifting UTC by the offset, e.g. "+60 minutes".</summary>
        public static string TzModifier(int minutes) => $"{(minutes < 0 ? "-" : "+")}{Math.Abs(minutes)} minutes";
    }

    /// <summary>The filter as a sqlite-net query (the same rules as TripSqlProvider.BuildWhere).</summary>
    public static class ApplyTripFilterInMemoryHelpers
    {
        /// <summary>
        /// This must keep the same rules as BuildWhere so both paths return the same rows. A null
        /// filter returns the query unchanged.
        /// </summary>
        public static AsyncTableQuery<TripRow> ApplyFilter(AsyncTableQuery<TripRow> query, TripFilter? filter)
        {
            if (filter is null)
                return query;
            if (filter.CarIds is { Count: > 0 } carIds)
            {
                // The ids are copied because the query runs later. Changes to the filter's
                // collection after this call do not alter it.
                var ids = carIds.ToList();
                query = query.Where(r => ids.Contains(r.CarId));
            }
            if (filter.FromUtcMs is { } from)
                query = query.Where(r => r.StartedUtcMs >= from);
            if (filter.ToUtcMs is { } to)
                query = query.Where(r => r.StartedUtcMs < to);
            var categories = TripSqlProvider.CategoryValues(filter.Categories);
            if (categories.Count > 0)
                query = query.Where(r => categories.Contains(r.Category));
            if (filter.MinDistanceTotalMm is { } min)
                query = query.Where(r => r.DistanceTotalMm >= min);
            if (filter.MaxDistanceTotalMm is { } max)
                query = query.Where(r => r.DistanceTotalMm <= max);
            return query;
        }
    }

    public sealed partial class DriveCycleRepository
    {
        public DriveCycleDatabase DriveCycleDb => DriveCycleDatabase.Instance;

        /// <summary>
        /// This mirrors BuildOrderBy, including the Id tie-break in the same direction, so both
        /// query paths page identically.
        /// </summary>
        private static AsyncTableQuery<TripRow> ApplyTripSort(AsyncTableQuery<TripRow> query, TripSort sort)
        {
            var asc = sort.Ascending;
            return sort.Key switch
            {
                TripSortKey.Distance => asc ? query.OrderBy(r => r.DistanceTotalMm).ThenBy(r => r.Id) : query.OrderByDescending(r => r.DistanceTotalMm).ThenByDescending(r => r.Id),
                TripSortKey.Duration => asc ? query.OrderBy(r => r.TotalTicks).ThenBy(r => r.Id) : query.OrderByDescending(r => r.TotalTicks).ThenByDescending(r => r.Id),
                TripSortKey.FuelUsed => asc ? query.OrderBy(r => r.FuelUsedUl).ThenBy(r => r.Id) : query.OrderByDescending(r => r.FuelUsedUl).ThenByDescending(r => r.Id),
                TripSortKey.EnergyUsed => asc ? query.OrderBy(r => r.EnergyUsedMWh).ThenBy(r => r.Id) : query.OrderByDescending(r => r.EnergyUsedMWh).ThenByDescending(r => r.Id),
                TripSortKey.Costs => asc ? query.OrderBy(r => r.FuelCost + r.EnergyCost).ThenBy(r => r.Id) : query.OrderByDescending(r => r.FuelCost + r.EnergyCost).ThenByDescending(r => r.Id),
                _ => asc ? query.OrderBy(r => r.StartedUtcMs).ThenBy(r => r.Id) : query.OrderByDescending(r => r.StartedUtcMs).ThenByDescending(r => r.Id),
            };
        }
    }

    public sealed partial class TripQueryService
    {
        private sealed record TableDescription(string Name);

        /// <summary>
        /// The name comes from sqlite-net's mapping of T, so it matches the table that
        /// CreateTableAsync made for that type.
        /// </summary>
        private TableDescription GetTableDescription<T>() => new(Conn.GetConnection().GetMapping<T>().TableName);
    }

    public sealed partial class TripAggregates
    {
        public TripAggregates() { }

        /// <summary>The sums, and the rates they give (0 where the divisor is 0).</summary>
        public TripAggregates(long sumDistanceTotalMm, long sumDrivingTicks, long sumStandingTicks, long sumTotalTicks,
            long sumEnergyUsedMWh, long sumEnergyRecupMWh, long sumFuelUsedUl, double sumFuelCost, double sumEnergyCost)
        {
            SumDistanceTotalMm = sumDistanceTotalMm;
            SumDrivingTicks = sumDrivingTicks;
            SumStandingTicks = sumStandingTicks;
            SumTotalTicks = sumTotalTicks;
            SumEnergyUsedMWh = sumEnergyUsedMWh;
            SumEnergyRecupMWh = sumEnergyRecupMWh;
            SumFuelUsedUl = sumFuelUsedUl;
            SumFuelCost = sumFuelCost;
            SumEnergyCost = sumEnergyCost;
            // If distance is 0 the per-100 km rates are 0, not NaN or infinity. For example,
            // 150_000_000 mm and 9_000_000 µl give 150 km and 6 L/100 km.
            var km = sumDistanceTotalMm / 1_000_000.0;
            KWhPer100Km = km > 0 ? sumEnergyUsedMWh / 1_000_000.0 / km * 100.0 : 0.0;
            LPer100Km = km > 0 ? sumFuelUsedUl / 1_000_000.0 / km * 100.0 : 0.0;
            // Speed uses driving time only, so standing time does not lower it. For example, 150
            // km over 2 h of driving ticks gives 75 km/h.
            AvgDrivingSpeedKmh = sumDrivingTicks > 0 ? km / new TimeSpan(sumDrivingTicks).TotalHours : 0.0;
        }
    }

    public sealed partial class TripPageResult
    {
        public TripPageResult() { }

        public TripPageResult(IReadOnlyList<TripDto> items, int totalCount, TripAggregates totals)
        {
            _items = items;
            _totalCount = totalCount;
            _totals = totals;
        }
    }

    public sealed partial class TimeSeriesPoint
    {
        public TimeSeriesPoint() { }

        public TimeSeriesPoint(string bucketKey, long sumDistanceTotalMm, long sumEnergyUsedMWh, long sumEnergyRecupMWh,
            long sumFuelUsedUl, double sumFuelCost, double sumEnergyCost, TimeSpan drivingTime)
        {
            _bucketKey = bucketKey;
            _sumDistanceTotalMm = sumDistanceTotalMm;
            _sumEnergyUsedMWh = sumEnergyUsedMWh;
            _sumEnergyRecupMWh = sumEnergyRecupMWh;
            _sumFuelUsedUl = sumFuelUsedUl;
            _sumFuelCost = sumFuelCost;
            _sumEnergyCost = sumEnergyCost;
            // The TimeSpan is kept as ticks, the same unit as TripAggregates.SumDrivingTicks.
            _sumDrivingTicks = drivingTime.Ticks;
            // Same formulas and zero-divisor rule as TripAggregates, so a bucket and the totals
            // agree.
            var km = sumDistanceTotalMm / 1_000_000.0;
            _kWhPer100Km = km > 0 ? sumEnergyUsedMWh / 1_000_000.0 / km * 100.0 : 0.0;
            _lPer100Km = km > 0 ? sumFuelUsedUl / 1_000_000.0 / km * 100.0 : 0.0;
            _avgDrivingSpeedKmh = drivingTime.Ticks > 0 ? km / drivingTime.TotalHours : 0.0;
        }
    }
}
