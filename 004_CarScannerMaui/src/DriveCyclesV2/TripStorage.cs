using SQLite;

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>What TripQueryService needs of a repository: its database, and the repository's own jobs.</summary>
    public interface IDriveCycleRepository
    {
        DriveCycleDatabase DriveCycleDb { get; }
        Task<long> InsertTripAsync(DriveCycleV2 trip);
        Task<IReadOnlyList<TripDto>> QueryTripsAsync(TripFilter filter, TripSort sort, PagingOptions paging);
        Task<int> CountTripsAsync(TripFilter filter);
        Task<TripAggregates> GetAggregatesAsync(TripFilter filter);
        Task<int> DeleteTripsAsync(TripFilter? filter);
    }

    /// <summary>The trip log's one connection: DriveCycleDatabase's, with the trips table made.</summary>
    public static class SQLiteConnectionFactory
    {
        /// <summary>
        /// Every caller shares DriveCycleDatabase's single connection; this never opens a new one.
        /// </summary>
        public static SQLiteAsyncConnection GetConnection() => DriveCycleDatabase.Instance.Connection;

        /// <summary>
        /// Blocks the calling thread until InitializeAsync has finished.
        /// </summary>
        public static void EnsureDriveCyclesSchema() => DriveCycleDatabase.Instance.InitializeAsync().GetAwaiter().GetResult();
    }

    public sealed partial class DriveCycleDatabase
    {
        /// <summary>Page size first (it only counts before the first table exists), then write-ahead logging.</summary>
        private static void ConfigureConnection(SQLiteAsyncConnection connection)
        {
            // SQLite cannot change the page size once the database is in WAL mode, so this must
            // run before WAL is enabled.
            connection.ExecuteAsync("PRAGMA page_size = 4096;").GetAwaiter().GetResult();
            connection.EnableWriteAheadLoggingAsync().GetAwaiter().GetResult();
        }

        /// <summary>Creates (or widens) the trips table once per instance.</summary>
        public async Task InitializeAsync()
        {
            // This fast path skips the gate once the table exists.
            if (_initialized)
                return;
            await _initGate.WaitAsync().ConfigureAwait(false);
            try
            {
                // Check again inside the gate: another caller may have finished while this one
                // waited.
                if (_initialized)
                    return;
                await _connection.CreateTableAsync<TripRow>().ConfigureAwait(false);
                // Set only after CreateTableAsync succeeds, so after a failure the next call tries
                // again.
                _initialized = true;
            }
            finally
            {
                _initGate.Release();
            }
        }

        /// <summary>Writes a consistent copy of the database to path (replacing a file there).</summary>
        public async Task BackupAsync(string path)
        {
            // The gate lets only one backup run at a time, so two copies never write the same path
            // together.
            await _backupGate.WaitAsync().ConfigureAwait(false);
            try
            {
                // Any file already at path is removed before the copy starts.
                TryDeleteFile(path);
                await _connection.BackupAsync(path).ConfigureAwait(false);
            }
            finally
            {
                _backupGate.Release();
            }
        }
    }

    /// <summary>DriveCycleV2 (ticks, decimals, TimeSpans) to and from TripRow (ms, doubles, ticks).</summary>
    public static class DbMappers
    {
        /// <summary>
        /// Zero stays zero both ways, so an unset time does not become an epoch-relative value.
        /// Integer division drops anything below 1 ms. For example, UnixEpoch.Ticks + 15_000 ticks
        /// gives 1 ms, and reading it back gives UnixEpoch.Ticks + 10_000.
        /// </summary>
        private static long TicksToUnixMs(long ticks) => ticks == 0 ? 0 : (ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerMillisecond;
        private static long UnixMsToTicks(long ms) => ms == 0 ? 0 : DateTime.UnixEpoch.Ticks + ms * TimeSpan.TicksPerMillisecond;

        /// <summary>
        /// ToUniversalTime leaves Utc values as they are and treats Local or Unspecified ones as
        /// local time. Unlike TicksToUnixMs, there is no zero case here.
        /// </summary>
        public static long ToUnixMs(DateTime utc) => (utc.ToUniversalTime().Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerMillisecond;

        public static TripRow ToRow(DriveCycleV2 d) => new()
        {
            Id = d.Id,
            CarId = d.CarId,
            StartedUtcMs = TicksToUnixMs(d.DateTimeStartedUtc),
            FinishedUtcMs = TicksToUnixMs(d.DateTimeFinishedUtc),
            DistanceTotalMm = d.DistanceTotal_mm,
            DistanceIceMm = d.DistanceICE_mm,
            DistanceEvMm = d.DistanceEV_mm,
            DistanceCombinedMm = d.DistanceCombined_mm,
            DistanceUnknownMm = d.DistanceUnknown_mm,
            EnergyRecupMWh = d.EnergyRecuperated_mWh,
            EnergyUsedMWh = d.EnergyUsed_mWh,
            FuelUsedUl = d.FuelUsed_ul,
            FuelPricePerL_Real = (double)d.FuelPricePerL,
            EnergyPricePerKWh_Real = (double)d.EnergyPricePerKWh,
            DrivingTicks = d.DrivingTimeTicks,
            StandingTicks = d.TimeStandingTicks,
            TotalTicks = d.TotalTimeTicks,
            FuelCost = d.FuelCost,
            EnergyCost = d.EnergyCost,
            Category = (int)d.Category,
            TimeStampEngineRunningTicks = d.TimeStampEngineRunning.Ticks,
            TimeStampEnergyRecuperateTicks = d.TimeStampEnergyRecuperate.Ticks,
            TimeStampSpeedStoppedTicks = d.TimeStampSpeedStopped.Ticks,
            TimeStampSpeedGrindingTicks = d.TimeStampSpeedGrinding.Ticks,
            TimeStampQuickTicks = d.TimeStampQuick.Ticks,
            TimeStampAutomaticStopStartTicks = d.TimeStampAutomaticStopStart.Ticks,
            TimeStampAutomaticStopStartActiveTicks = d.TimeStampAutomaticStopStartActive.Ticks,
            EnergyDenominatorJ = d.EnergyDenominatorJ,
            FuelUsedSumUl = d.FuelUsedSumUl,
            FuelDurationMs = d.FuelDurationMs,
            Source = d.Source,
            FileFingerprint = d.FileFingerprint,
            RawFilePath = d.RawFilePath,
            SamplesJson = d.SamplesJson,
            Model = d.Model,
            VehicleType = d.VehicleType,
            DistanceOBC_km = d.DistanceOBC_km,
            ChargeAC_kWh = d.ChargeAC_kWh,
            ChargeDC_kWh = d.ChargeDC_kWh,
            ChargeAC_kWh_Total = d.ChargeAC_kWh_Total,
            ChargeDC_kWh_Total = d.ChargeDC_kWh_Total,
            Trip = d.Trip,
            TripLevel = d.TripLevel,
            Xuv_v = d.Xuv_v,
            XuvMin_v = d.XuvMin_v,
            XuvMax_v = d.XuvMax_v,
            TemperatureIn = d.TemperatureIn,
            TemperatureOut = d.TemperatureOut,
            TemperatureEngine = d.TemperatureEngine,
            TemperatureBattery = d.TemperatureBattery,
            PressureTyreFrontLeft = d.PressureTyreFrontLeft,
            PressureTyreFrontRight = d.PressureTyreFrontRight,
            PressureTyreRearLeft = d.PressureTyreRearLeft,
            PressureTyreRearRight = d.PressureTyreRearRight,
            SpeedMax_kmh = d.SpeedMax_kmh,
            AccelerationMax_mss = d.AccelerationMax_mss,
            AccelerationMin_mss = d.AccelerationMin_mss,
            PowerMax_kW = d.PowerMax_kW,
            PowerMin_kW = d.PowerMin_kW,
            PowerAvg_kW = d.PowerAvg_kW,
            IdealRange_km = d.IdealRange_km,
            TankLevelStart_percent = d.TankLevelStart_percent,
            TankLevelEnd_percent = d.TankLevelEnd_percent,
            SoCStart_percent = d.SoCStart_percent,
            SoCEnd_percent = d.SoCEnd_percent,
            SoCChargeAC_percent = d.SoCChargeAC_percent,
            SoCChargeDC_percent = d.SoCChargeDC_percent,
            FuelTypeLoad_percent = d.FuelTypeLoad_percent,
        };

        /// <summary>
        /// This is the reverse of ToRow. Doubles become decimals, ticks become TimeSpans, and a
        /// null VehicleType becomes "". Other strings such as Model stay as they are.
        /// </summary>
        public static DriveCycleV2 ToDomainTrip(TripRow r) => new()
        {
            Id = r.Id,
            CarId = r.CarId,
            DateTimeStartedUtc = UnixMsToTicks(r.StartedUtcMs),
            DateTimeFinishedUtc = UnixMsToTicks(r.FinishedUtcMs),
            DistanceTotal_mm = r.DistanceTotalMm,
            DistanceICE_mm = r.DistanceIceMm,
            DistanceEV_mm = r.DistanceEvMm,
            DistanceCombined_mm = r.DistanceCombinedMm,
            DistanceUnknown_mm = r.DistanceUnknownMm,
            EnergyRecuperated_mWh = r.EnergyRecupMWh,
            EnergyUsed_mWh = r.EnergyUsedMWh,
            FuelUsed_ul = r.FuelUsedUl,
            FuelPricePerL = (decimal)r.FuelPricePerL_Real,
            EnergyPricePerKWh = (decimal)r.EnergyPricePerKWh_Real,
            DrivingTimeTicks = r.DrivingTicks,
            TimeStandingTicks = r.StandingTicks,
            TotalTimeTicks = r.TotalTicks,
            FuelCost = r.FuelCost,
            EnergyCost = r.EnergyCost,
            TimeStampEngineRunning = new TimeSpan(r.TimeStampEngineRunningTicks),
            TimeStampEnergyRecuperate = new TimeSpan(r.TimeStampEnergyRecuperateTicks),
            TimeStampSpeedStopped = new TimeSpan(r.TimeStampSpeedStoppedTicks),
            TimeStampSpeedGrinding = new TimeSpan(r.TimeStampSpeedGrindingTicks),
            TimeStampQuick = new TimeSpan(r.TimeStampQuickTicks),
            TimeStampAutomaticStopStart = new TimeSpan(r.TimeStampAutomaticStopStartTicks),
            TimeStampAutomaticStopStartActive = new TimeSpan(r.TimeStampAutomaticStopStartActiveTicks),
            EnergyDenominatorJ = r.EnergyDenominatorJ,
            FuelUsedSumUl = r.FuelUsedSumUl,
            FuelDurationMs = r.FuelDurationMs,
            Source = r.Source,
            FileFingerprint = r.FileFingerprint,
            RawFilePath = r.RawFilePath,
            SamplesJson = r.SamplesJson,
            Model = r.Model,
            VehicleType = r.VehicleType ?? "",
            DistanceOBC_km = r.DistanceOBC_km,
            ChargeAC_kWh = r.ChargeAC_kWh,
            ChargeDC_kWh = r.ChargeDC_kWh,
            ChargeAC_kWh_Total = r.ChargeAC_kWh_Total,
            ChargeDC_kWh_Total = r.ChargeDC_kWh_Total,
            Trip = r.Trip,
            TripLevel = r.TripLevel,
            Xuv_v = r.Xuv_v,
            XuvMin_v = r.XuvMin_v,
            XuvMax_v = r.XuvMax_v,
            TemperatureIn = r.TemperatureIn,
            TemperatureOut = r.TemperatureOut,
            TemperatureEngine = r.TemperatureEngine,
            TemperatureBattery = r.TemperatureBattery,
            PressureTyreFrontLeft = r.PressureTyreFrontLeft,
            PressureTyreFrontRight = r.PressureTyreFrontRight,
            PressureTyreRearLeft = r.PressureTyreRearLeft,
            PressureTyreRearRight = r.PressureTyreRearRight,
            SpeedMax_kmh = r.SpeedMax_kmh,
            AccelerationMax_mss = r.AccelerationMax_mss,
            AccelerationMin_mss = r.AccelerationMin_mss,
            PowerMax_kW = r.PowerMax_kW,
            PowerMin_kW = r.PowerMin_kW,
            PowerAvg_kW = r.PowerAvg_kW,
            IdealRange_km = r.IdealRange_km,
            TankLevelStart_percent = r.TankLevelStart_percent,
            TankLevelEnd_percent = r.TankLevelEnd_percent,
            SoCStart_percent = r.SoCStart_percent,
            SoCEnd_percent = r.SoCEnd_percent,
            SoCChargeAC_percent = r.SoCChargeAC_percent,
            SoCChargeDC_percent = r.SoCChargeDC_percent,
            FuelTypeLoad_percent = r.FuelTypeLoad_percent,
        };
    }
}
