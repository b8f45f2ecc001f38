/*
 * Stores and reads drive-cycle trips in a SQLite Trips table through an async connection held by a
 * lazily created singleton; Reset closes that connection and installs a fresh lazy instance, so
 * the next Instance access builds a new repository. Inserts map a domain trip to a TripRow and
 * treat (CarId, StartedUtcMs) as a natural key. A matching row is overwritten in place; otherwise
 * the insert is retried on busy or locked errors. Listing goes through the table's LINQ surface,
 * with filter, sort and paging applied before rows are loaded. Counting, summing and filtered
 * deletes build raw SQL from the WHERE clause that TripSqlProvider.BuildWhere produces.
 */
#nullable enable
using System.Collections.Concurrent;
using System.Text.Json;
using SQLite;

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>
    /// Pairs the database Id with the mapped domain trip, so callers can address the stored row
    /// later.
    /// </summary>
    public sealed class TripDto
    {
        public long Id { get; init; }
        public DriveCycleV2 Data { get; init; } = default!;
    }

    public sealed partial class DriveCycleRepository : IDriveCycleRepository
    {
        #region Instance
        /// <summary>
        /// Not readonly because Reset replaces it; Lazy's default thread-safe mode builds only one
        /// repository even when several threads touch Instance first.
        /// </summary>
        private static Lazy<DriveCycleRepository> _lazy = new(() => new DriveCycleRepository());
        public static DriveCycleRepository Instance
        {
            get => _lazy.Value;
        }
        
        /// <summary>
        /// Taken from the factory when the instance is built; property initializers run before the
        /// constructor body, so this happens before the schema check.
        /// </summary>
        private SQLiteAsyncConnection Conn { get; } = SQLiteConnectionFactory.GetConnection();

        /// <summary>
        /// Closes only an already-created instance, so resetting never builds a repository just to
        /// close it; close errors are swallowed and the call blocks until the close finishes.
        /// </summary>
        public static void Reset()
        {
            if (_lazy.IsValueCreated)
            {
                try { _lazy.Value.Conn.CloseAsync().GetAwaiter().GetResult(); }
                catch { }
            }
            _lazy = new Lazy<DriveCycleRepository>(() => new DriveCycleRepository());
        }

        public DriveCycleRepository()
        {
            // Makes sure the drive-cycle schema exists before any query on this instance can run.
            SQLiteConnectionFactory.EnsureDriveCyclesSchema();
        }
        #endregion

        #region Fields
        /// <summary>
        /// Receives the grouped rows from FindDuplicateTripsAsync; the column names must match that
        /// query's selected names, including the Cnt alias.
        /// </summary>
        private sealed class DuplicateKeyRow
        {
            [SQLite.Column("CarId")]
            public long CarId { get; set; }

            [SQLite.Column("StartedUtcMs")]
            public long StartedUtcMs { get; set; }

            [SQLite.Column("Cnt")]
            public int Cnt { get; set; }
        }

        /// <summary>
        /// Receives the single row from GetAggregatesAsync; each column name must match an AS alias
        /// in that SQL, or the property stays at its default.
        /// </summary>
        public sealed class AggregateRow
        {
            [SQLite.Column("SumDistanceTotalMm")]
            public long SumDistanceTotalMm { get; set; }

            [SQLite.Column("SumDrivingTicks")]
            public long SumDrivingTicks { get; set; }

            [SQLite.Column("SumStandingTicks")]
            public long SumStandingTicks { get; set; }

            [SQLite.Column("SumTotalTicks")]
            public long SumTotalTicks { get; set; }

            [SQLite.Column("SumEnergyUsedMWh")]
            public long SumEnergyUsedMWh { get; set; }

            [SQLite.Column("SumEnergyRecupMWh")]
            public long SumEnergyRecupMWh { get; set; }

            [SQLite.Column("SumFuelUsedUl")]
            public long SumFuelUsedUl { get; set; }

            [SQLite.Column("SumFuelCost")]
            public double SumFuelCost { get; set; }

            [SQLite.Column("SumEnergyCost")]
            public double SumEnergyCost { get; set; }
        }
        #endregion
        #region Validation & Insert
        static void ValidateTrip(DriveCycleV2 d)
        {
        }

        /// <summary>
        /// Acts as an upsert on (CarId, StartedUtcMs) and returns the Id of the row written.
        /// </summary>
        public async Task<long> InsertTripAsync(DriveCycleV2 trip)
        {
            ValidateTrip(trip);

            var row = DbMappers.ToRow(trip);
            
            // Check for duplicate CarId + StartedUtcMs
            var existing = await Conn.Table<TripRow>()
                .Where(r => r.CarId == row.CarId && r.StartedUtcMs == row.StartedUtcMs)
                .FirstOrDefaultAsync()
                .ConfigureAwait(false);

            // If the key already exists, the new row takes the existing Id, so the update rewrites
            // that row instead of adding a second one; with several matches, only the first one
            // returned is updated.
            if (existing != null)
            {
                // Update existing row: every column of the new row, under the existing Id
                row.Id = existing.Id;
                await Conn.UpdateAsync(row).ConfigureAwait(false);
                return existing.Id;
            }

            // Insert new row with retry on lock
            for (int attempt = 1; attempt <= 6; attempt++)
            {
                try
                {
                    // On a busy or locked error, the delay grows with the attempt: 150, 300, 450,
                    // 600 and 750 ms after attempts one to five, 2250 ms in all, and the sixth
                    // failure is rethrown.
                    await Conn.InsertAsync(row).ConfigureAwait(false);
                    // Returns row.Id as it stands after the insert.
                    return row.Id;
                }
                catch (SQLiteException ex) when (
                    ex.Result == SQLite3.Result.Busy ||
                    ex.Result == SQLite3.Result.Locked ||
                    (ex.Message?.Contains("locked", StringComparison.OrdinalIgnoreCase) ?? false))
                {
                    if (attempt == 6) throw;
                    await Task.Delay(150 * attempt).ConfigureAwait(false);
                }
            }
            // Not reached: every loop pass either returns or, on the sixth failure, rethrows.
            return 0;
        }
        #endregion
        #region Query
        /// <summary>
        /// Filtering and sorting come before Skip/Take, so paging walks the filtered, sorted order;
        /// with Offset 40 and Limit 20 the result is rows 41 to 60.
        /// </summary>
        public async Task<IReadOnlyList<TripDto>> QueryTripsAsync(TripFilter filter,
            TripSort sort,
            PagingOptions paging)
        {
            var query = Conn.Table<TripRow>();

            query = ApplyTripFilterInMemoryHelpers.ApplyFilter(query, filter);
            if (sort != null)
                query = ApplyTripSort(query, sort);
            
            // A null paging object means no skip and no limit; Skip/Take are added only when one
            // of them actually restricts the result.
            var skip = paging?.Offset ?? 0;
            var take = paging?.Limit ?? int.MaxValue;

            if (skip > 0 || take < int.MaxValue)
                query = query.Skip(skip).Take(take);

            var rows = await query.ToListAsync().ConfigureAwait(false);

            var result = new List<TripDto>(rows.Count);
            foreach (var r in rows)
                result.Add(new TripDto { Id = r.Id, Data = DbMappers.ToDomainTrip(r) });

            return result;
        }

        /// <summary>
        /// Returns every row with this key, so a caller can see duplicates as well as a single
        /// match.
        /// </summary>
        public async Task<IReadOnlyList<TripRow>> GetTripByCarIdAndStartedUtcMsAsync(long carId, long startedUtcMs)
        {
            var query = Conn.Table<TripRow>()
                .Where(r => r.CarId == carId && r.StartedUtcMs == startedUtcMs)
                .ToListAsync();

            var rowsMatched = new List<TripRow>();

            var rows = await query.ConfigureAwait(false);
            foreach (var r in rows)
                rowsMatched.Add(r);

            return rowsMatched;
        }

        /// <summary>
        /// Lightweight count of all trips matching the filter (no row materialisation).
        /// </summary>
        public async Task<int> CountTripsAsync(TripFilter filter)
        {
            // The WHERE text is appended directly after the table name, so BuildWhere's output
            // must be empty or begin with its own space.
            var (where, args) = TripSqlProvider.BuildWhere(filter);
            return await Conn.ExecuteScalarAsync<int>($"SELECT COUNT(*) FROM Trips{where};", args).ConfigureAwait(false);
        }

        /// <summary>
        /// Computes SUM aggregates over all trips matching the filter.
        /// Issues a single SQL SELECT with SUM(...) grouped by nothing — very fast.
        /// </summary>
        public async Task<TripAggregates> GetAggregatesAsync(TripFilter filter)
        {
            var (where, args) = TripSqlProvider.BuildWhere(filter);

            // COALESCE makes NULL column values count as zero inside each sum instead of being
            // skipped.
            var sql = $@"
SELECT
    SUM(COALESCE(DistanceTotalMm,0))  AS SumDistanceTotalMm,
    SUM(COALESCE(DrivingTicks,0))     AS SumDrivingTicks,
    SUM(COALESCE(StandingTicks,0))    AS SumStandingTicks,
    SUM(COALESCE(TotalTicks,0))       AS SumTotalTicks,
    SUM(COALESCE(EnergyUsedMWh,0))    AS SumEnergyUsedMWh,
    SUM(COALESCE(EnergyRecupMWh,0))   AS SumEnergyRecupMWh,
    SUM(COALESCE(FuelUsedUl,0))       AS SumFuelUsedUl,
    SUM(COALESCE(FuelCost,0.0))       AS SumFuelCost,
    SUM(COALESCE(EnergyCost,0.0))     AS SumEnergyCost
FROM Trips
{where};";

            // SQLite.NET returns the single row as a List<AggregateRow>.
            var rows = await Conn.QueryAsync<AggregateRow>(sql, args).ConfigureAwait(false);
            var row = rows?.FirstOrDefault();
            // No row back from the query yields all-zero totals.
            if (row is null)
                return new TripAggregates(0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L);

            return new TripAggregates(
                row.SumDistanceTotalMm,
                row.SumDrivingTicks,
                row.SumStandingTicks,
                row.SumTotalTicks,
                row.SumEnergyUsedMWh,
                row.SumEnergyRecupMWh,
                row.SumFuelUsedUl,
                row.SumFuelCost,
                row.SumEnergyCost
            );
        }
        #endregion
        #region Maintenance Delete
        /// <summary>
        /// Builds one placeholder per id; three ids give "IN (?,?,?)" with the ids bound in order.
        /// An empty or null list returns 0 without touching the database.
        /// </summary>
        [Obsolete("Use DeleteTripsAsync(TripFilter filter) for cheaper deletes.")]
        public Task<int> DeleteTripsAsync(IEnumerable<long> ids)
        {
            var idList = ids?.ToList() ?? new List<long>();
            if (idList.Count == 0)
                return Task.FromResult(0);

            var placeholders = string.Join(",", Enumerable.Range(0, idList.Count).Select(_ => "?"));
            return Conn.ExecuteAsync($"DELETE FROM Trips WHERE Id IN ({placeholders});", idList.Cast<object>().ToArray());
        }

        public Task<int> DeleteTripsAsync(TripFilter? filter)
        {
            // A null filter is replaced by a default TripFilter, and BuildWhere decides what that
            // matches.
            var (where, args) = TripSqlProvider.BuildWhere(filter ?? new TripFilter());
            var sql     = $@"DELETE FROM Trips{where};";
            return Conn.ExecuteAsync(sql, args);
        }

        /// <summary> 
        /// Deletes all trips for the specified carId.
        /// </summary>
        public async Task<int> DeleteTripsAsync(long carId)
        {
            try
            {
                // Busy or locked errors are not retried here: they return 0, the same value as
                // when no row matched.
                return await Conn.Table<TripRow>().DeleteAsync(r => r.CarId == carId).ConfigureAwait(false);
            }
            catch (SQLiteException ex) when (
                ex.Result == SQLite3.Result.Busy ||
                ex.Result == SQLite3.Result.Locked ||
                (ex.Message?.Contains("locked", StringComparison.OrdinalIgnoreCase) ?? false))
            {
                return 0;
            }
        }
        #endregion
        #region Duplicate Detection & Deduplication
        /// <summary>
        /// Finds duplicate trips based on CarId and StartedUtcMs combination.
        /// Returns a list of tuples containing CarId, StartedUtcMs, and count of duplicates.
        /// </summary>
        public async Task<IReadOnlyList<(long CarId, long StartedUtcMs, int DuplicateCount)>> FindDuplicateTripsAsync()
        {
            // HAVING keeps only keys that occur more than once; Cnt is the number of rows sharing
            // that key.
            var sql = @"SELECT 
                        CarId,
                        StartedUtcMs,
                        COUNT(*) as Cnt
                        FROM Trips
                        GROUP BY CarId, StartedUtcMs
                        HAVING COUNT(*) > 1;";

            var result = await Conn.QueryAsync<DuplicateKeyRow>(sql).ConfigureAwait(false);
            return result.Select(r => (r.CarId, r.StartedUtcMs, r.Cnt)).ToList();
        }

        /// <summary>
        /// Removes duplicate trips, keeping only the trip with the lowest Id for each 
        /// (CarId, StartedUtcMs) combination.
        /// Returns the number of deleted rows.
        /// </summary>
        public async Task<int> DeleteDuplicateTripsAsync()
        {
            // Keeps the lowest Id for each (CarId, StartedUtcMs). If Ids 5, 9 and 12 share a key,
            // rows 9 and 12 are deleted and the count returned is 2.
            var sql = @"DELETE FROM Trips
                        WHERE Id NOT IN (
                            SELECT MIN(Id)
                            FROM Trips
                            GROUP BY CarId, StartedUtcMs
                        );";

            return await Conn.ExecuteAsync(sql).ConfigureAwait(false);
        }
        #endregion
    }
}
