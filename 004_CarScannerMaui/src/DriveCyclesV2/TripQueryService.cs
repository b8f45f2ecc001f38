/*
 * Answers list, chart and share queries over stored trips by building SQL that SQLite evaluates,
 * so filtering, sums and grouping happen in the database. Each query reads the same table under
 * the alias d. Each takes its WHERE clause and positional parameters from
 * TripSqlProvider.BuildWhere, so all three methods apply one filter the same way. GetTripsAsync
 * returns one sorted page plus the total count and sums over all matches. GetTimeSeriesAsync
 * groups sums by local day or month, and GetCategoryTotalsAsync sums trip time per engine category
 * and turns it into shares.
 */
using CarScannerMaui.Controls;
using SQLite;

namespace CarScannerMaui.DriveCyclesV2;

/// <summary>
/// Type-safe queries for DriveCyclesV2 supporting:
/// - SQLite-side filtering
/// - SQLite-side aggregates
/// - SQLite-side time-series aggregation (for charts/diagrams)
/// </summary>
public sealed partial class TripQueryService
{
    // Converts stored ticks to seconds as REAL so SUM works natively
    private const string TicksToReal = "CAST(d.TotalTicks AS REAL) / 10000000.0";

    /// <summary>
    /// The repository is used only to reach its open connection; no query here goes through
    /// repository methods.
    /// </summary>
    private readonly IDriveCycleRepository _repo;

    /// <summary>
    /// Read on every use, so queries follow whatever connection the repository currently exposes.
    /// </summary>
    private SQLiteAsyncConnection Conn => _repo.DriveCycleDb.Connection;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TripQueryService(IDriveCycleRepository repo) => _repo = repo;

    // -------------------------
    // Query pages + sorting
    // -------------------------

    public async Task<TripPageResult> GetTripsAsync(
        TripFilter filter,
        TripSort sort,
        PagingOptions paging)
    {
        ArgumentNullException.ThrowIfNull(filter);
        ArgumentNullException.ThrowIfNull(sort);
        ArgumentNullException.ThrowIfNull(paging);

        var td = GetTableDescription<TripRow>();
        // The alias d is needed because every column reference in the SQL below is written as
        // d.Column.
        var from = $"FROM {td.Name} d";

        var (whereSql, parameters) = TripSqlProvider.BuildWhere(filter);

        var orderBySql = TripSqlProvider.BuildOrderBy(sort.Key, sort.Ascending);

        var limit = paging.Limit;
        var offset = paging.Offset;
        var pageSql =
            $@"SELECT {TripSqlProvider.SelectColumns}
               {from}
               {whereSql}
               ORDER BY {orderBySql}
               LIMIT ? OFFSET ?;";

        var totalSql =
            $@"SELECT COUNT(*)
               {from}
               {whereSql}";

        // COALESCE makes an empty match return 0 sums instead of NULL. The aliases are
        // TripAggregates' property names, so the row maps onto it.
        var aggSql =
            $@"SELECT
                    COUNT(*),
                    COALESCE(SUM(d.DistanceTotalMm), 0) AS SumDistanceTotalMm,
                    COALESCE(SUM(d.EnergyUsedMWh), 0)   AS SumEnergyUsedMWh,
                    COALESCE(SUM(d.EnergyRecupMWh), 0)  AS SumEnergyRecupMWh,
                    COALESCE(SUM(d.FuelUsedUl), 0)      AS SumFuelUsedUl,
                    COALESCE(SUM(d.FuelCost), 0)        AS SumFuelCost,
                    COALESCE(SUM(d.EnergyCost), 0)      AS SumEnergyCost,
                    COALESCE(SUM(d.DrivingTicks), 0)    AS SumDrivingTicks,
                    COALESCE(SUM(d.StandingTicks), 0)   AS SumStandingTicks,
                    COALESCE(SUM(d.TotalTicks), 0)      AS SumTotalTicks
               {from}
               {whereSql}";

        // LIMIT and OFFSET are positional ? placeholders, so they must follow the filter
        // parameters in SQL order. Limit 50 with Offset 100 returns matches 101 to 150 in sort
        // order.
        object[] pageParameters = [.. parameters, limit, offset];

        // All three queries start before any is awaited, and they share the connection and filter
        // parameters. The count and sums cover every match, not just the page.
        var pageTask = Conn.QueryAsync<TripRow>(pageSql, pageParameters);
        var totalTask = Conn.ExecuteScalarAsync<int>(totalSql, parameters);
        var aggTask = Conn.FindWithQueryAsync<TripAggregates>(aggSql, parameters);

        await Task.WhenAll(pageTask, totalTask, aggTask).ConfigureAwait(false);

        var pageRows = pageTask.Result;
        // Each row is mapped to the domain trip and keeps its database id alongside.
        IReadOnlyList<TripDto> page = [.. pageRows.Select(r => new TripDto { Id = r.Id, Data = DbMappers.ToDomainTrip(r) })];

        var totalCount = totalTask.Result;
        var sums = aggTask.Result;
        // The rates (per 100 km, average speed) come from the sums.
        var agg = new TripAggregates(sums.SumDistanceTotalMm, sums.SumDrivingTicks, sums.SumStandingTicks, sums.SumTotalTicks,
            sums.SumEnergyUsedMWh, sums.SumEnergyRecupMWh, sums.SumFuelUsedUl, sums.SumFuelCost, sums.SumEnergyCost);

        return new TripPageResult(page, totalCount, agg);
    }

    // -------------------------
    // Time-series bucketing
    // -------------------------

    private sealed class _BucketRow
    {
        /// <summary>
        /// These column names match the SQL aliases below, which is how sqlite-net maps result
        /// columns onto the properties.
        /// </summary>
        [Column("Bucket")] public string Bucket { set; get; } = "";

        [Column("SumDistanceTotalMm")] public long SumDistanceTotalMm { set; get; }
        [Column("SumEnergyUsedMWh")] public long SumEnergyUsedMWh { set; get; }
        [Column("SumEnergyRecupMWh")] public long SumEnergyRecupMWh { set; get; }
        [Column("SumFuelUsedUl")] public long SumFuelUsedUl { set; get; }
        [Column("SumFuelCost")] public double SumFuelCost { set; get; }
        [Column("SumEnergyCost")] public double SumEnergyCost { set; get; }
        /// <summary>
        /// The summed driving time in ticks; it is turned back into a TimeSpan with FromTicks.
        /// </summary>
        [Column("SumDrivingTicks")] public long SumDrivingTicks { set; get; }
    }

    public async Task<IReadOnlyList<TimeSeriesPoint>> GetTimeSeriesAsync(
        TripFilter filter,
        int tzOffsetMinutes,
        TimeBucket bucket)
    {
        ArgumentNullException.ThrowIfNull(filter);

        var td = GetTableDescription<TripRow>();
        var from = $"FROM {td.Name} d";

        var (baseWhereSql, parameters) = TripSqlProvider.BuildWhere(filter);

        // Apply tz offset when computing bucket key
        var modifier = TripSqlProvider.TzModifier(tzOffsetMinutes);
        // StartedUtcMs is in milliseconds, so dividing by 1000 gives Unix seconds. The modifier
        // shifts them by the offset before formatting, so a late-evening UTC trip can land in the
        // next local day. Keys have the form YYYY-MM-DD or YYYY-MM, which sort chronologically as
        // text.
        var keyExpr = bucket == TimeBucket.Day
            ? $"strftime('%Y-%m-%d', d.StartedUtcMs / 1000, 'unixepoch', '{modifier}')"
            : $"strftime('%Y-%m', d.StartedUtcMs / 1000, 'unixepoch', '{modifier}')";

        // Excludes rows whose key is NULL, for example when the start time is NULL. The check is
        // appended to the filter, or becomes the whole WHERE clause when there is no filter.
        var whereSql =
            string.IsNullOrWhiteSpace(baseWhereSql)
                ? $"WHERE {keyExpr} IS NOT NULL"
                : $"{baseWhereSql} AND {keyExpr} IS NOT NULL";

        var sql =
            $@"SELECT
                    {keyExpr} AS Bucket,
                    COALESCE(SUM(d.DistanceTotalMm), 0) AS SumDistanceTotalMm,
                    COALESCE(SUM(d.EnergyUsedMWh), 0)   AS SumEnergyUsedMWh,
                    COALESCE(SUM(d.EnergyRecupMWh), 0)  AS SumEnergyRecupMWh,
                    COALESCE(SUM(d.FuelUsedUl), 0)      AS SumFuelUsedUl,
                    COALESCE(SUM(d.FuelCost), 0)        AS SumFuelCost,
                    COALESCE(SUM(d.EnergyCost), 0)      AS SumEnergyCost,
                    COALESCE(SUM(d.DrivingTicks), 0)    AS SumDrivingTicks
               {from}
               {whereSql}
               GROUP BY Bucket
               ORDER BY Bucket ASC;";

        // There is one point per key with at least one matching trip; periods without trips are
        // absent, not zero.
        var rows = await Conn.QueryAsync<_BucketRow>(sql, parameters).ConfigureAwait(false);

        return [.. rows.Select(r => new TimeSeriesPoint(
                r.Bucket,
                r.SumDistanceTotalMm,
                r.SumEnergyUsedMWh,
                r.SumEnergyRecupMWh,
                r.SumFuelUsedUl,
                r.SumFuelCost,
                r.SumEnergyCost,
                TimeSpan.FromTicks(r.SumDrivingTicks)))];
    }

    // -------------------------
    // Engine-type category totals
    // -------------------------

    private sealed class _CatsRow
    {
        /// <summary>
        /// Each property holds summed trip time in seconds for one category.
        /// </summary>
        [Column("Ice")] public long Ice { set; get; }
        [Column("Ev")] public long Ev { set; get; }
        [Column("Comb")] public long Comb { set; get; }
        [Column("Unk")] public long Unk { set; get; }
    }

    public async Task<(long Ice, long Ev, long Comb, long Unk, double IceShare, double EvShare, double CombShare, double UnkShare)> GetCategoryTotalsAsync(
        TripFilter filter)
    {
        ArgumentNullException.ThrowIfNull(filter);

        var td = GetTableDescription<TripRow>();
        var from = $"FROM {td.Name} d";

        var (whereSql, parameters) = TripSqlProvider.BuildWhere(filter);

        // Each column adds a trip's seconds, via TicksToReal, only when its Category matches. Unk
        // takes every category outside the three, but a NULL Category matches no branch and is
        // counted nowhere.
        var sql =
            $@"SELECT
                    COALESCE(SUM(CASE WHEN d.Category = {(int)EngineTypeCategory.Ice}  THEN {TicksToReal} ELSE 0 END), 0) AS Ice,
                    COALESCE(SUM(CASE WHEN d.Category = {(int)EngineTypeCategory.Ev}   THEN {TicksToReal} ELSE 0 END), 0) AS Ev,
                    COALESCE(SUM(CASE WHEN d.Category = {(int)EngineTypeCategory.Comb} THEN {TicksToReal} ELSE 0 END), 0) AS Comb,
                    COALESCE(SUM(CASE WHEN d.Category NOT IN ({(int)EngineTypeCategory.Ice},{(int)EngineTypeCategory.Ev},{(int)EngineTypeCategory.Comb}) THEN {TicksToReal} ELSE 0 END), 0) AS Unk
               {from}
               {whereSql};";

        var rows = await Conn.QueryAsync<_CatsRow>(sql, parameters).ConfigureAwait(false);
        // An aggregate without GROUP BY returns one row even with no matches; the fallback keeps
        // zeros if none comes back.
        var r = rows.Count > 0 ? rows[0] : new _CatsRow();

        // Example: Ice 3600 s and Ev 1800 s give a total of 5400, so the shares are 0.667 and
        // 0.333 and the others 0. A zero total returns zero shares instead of dividing by zero.
        double total = r.Ice + r.Ev + r.Comb + r.Unk;
        if (total <= 0)
            return (r.Ice, r.Ev, r.Comb, r.Unk, 0, 0, 0, 0);

        return (r.Ice, r.Ev, r.Comb, r.Unk,
            r.Ice / total, r.Ev / total, r.Comb / total, r.Unk / total);
    }
}
