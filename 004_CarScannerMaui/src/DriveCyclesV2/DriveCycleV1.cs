using CarScannerMaui.DriveCyclesV2;
using SQLite;

namespace CarScannerMaui.CarScanViewModels
{
    /// <summary>
    /// A trip row of the first trip log (V1 databases, e.g. CarScanner.old.db3), as
    /// DriveCycleV1ToV2Converter reads it: the trip's values in display units (km, L, kWh), times as
    /// local DateTimes and tick counts. ToV2 stores it in the V2 trip log.
    /// </summary>
    [Table(TableName)]
    public class DriveCycle
    {
        public const string TableName = "DriveCycle";

        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        public string? VehicleModel { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public double DistanceTotal_km { get; set; }
        public double FuelUsed_l { get; set; }
        public double FuelCost { get; set; }
        public double EnergyUsed_kWh { get; set; }
        public double EnergyRecup_kWh { get; set; }
        public double EnergyCost { get; set; }
        public double SpeedMax_kmh { get; set; }
        public long TimeStampTotal { get; set; }
        public long TimeStampEngineRunning { get; set; }
        public long TimeStampEnergyRecuperate { get; set; }
        public long TimeStampSpeedStopped { get; set; }
        public long TimeStampSpeedGrinding { get; set; }

        /// <summary>The same trip in the V2 shape, filed under carId (source "V1", fingerprint "v1:&lt;id&gt;").</summary>
        public DriveCycleV2 ToDriveCycleV2(long carId)
        {
            var trip = new DriveCycleV2
            {
                CarId = carId,
                DateTimeStartedUtc = DateTime.SpecifyKind(StartTime, DateTimeKind.Local).ToUniversalTime().Ticks,
                DateTimeFinishedUtc = DateTime.SpecifyKind(EndTime, DateTimeKind.Local).ToUniversalTime().Ticks,
                TotalTimeTicks = TimeStampTotal,
                TimeStampEngineRunning = new TimeSpan(TimeStampEngineRunning),
                TimeStampEnergyRecuperate = new TimeSpan(TimeStampEnergyRecuperate),
                TimeStampSpeedStopped = new TimeSpan(TimeStampSpeedStopped),
                TimeStampSpeedGrinding = new TimeSpan(TimeStampSpeedGrinding),
                DrivingTimeTicks = TimeStampEngineRunning + TimeStampEnergyRecuperate,
                TimeStandingTicks = TimeStampSpeedStopped + TimeStampSpeedGrinding,
                DistanceTotal_mm = (long)Math.Round(DistanceTotal_km * 1_000_000),
                FuelUsed_l = FuelUsed_l,
                FuelCost = FuelCost,
                EnergyUsed_kWh = EnergyUsed_kWh,
                EnergyRecup_kWh = EnergyRecup_kWh,
                EnergyCost = EnergyCost,
                SpeedMax_kmh = SpeedMax_kmh,
                Model = VehicleModel,
                Source = "V1",
                FileFingerprint = $"v1:{Id}",
            };
            return trip;
        }

        /// <summary>Stores the trip in the V2 trip log (again: an update of the same row) and returns its id.</summary>
        public Task<long> ToV2(long carId) => DriveCycleRepository.Instance.InsertTripAsync(ToDriveCycleV2(carId));
    }
}
