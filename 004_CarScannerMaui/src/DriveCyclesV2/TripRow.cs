using SQLite;

namespace CarScannerMaui.DriveCyclesV2;

/// <summary>
/// Row mapping for the main trip summary table (one row per trip).
/// </summary>
[SQLite.Table("trips")]
public sealed class TripRow
{
    /// <summary>
    /// SQLite assigns the id on insert. Each trip row is one row in trips.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    [Column("id")]
    public long Id { get; set; }

    /// <summary>
    /// Composite index ix_trips_car_start puts car_id at position 0 and started_utc_ms at position
    /// 1, so per-car queries ordered by start time can use it.
    /// </summary>
    [Indexed("ix_trips_car_start", 0)]
    [Column("car_id")]
    public long CarId { get; set; }

    [Indexed("ix_trips_car_start", 1)]
    [Indexed("ix_trips_started", 2)]
    [Column("started_utc_ms")]
    public long StartedUtcMs { get; set; }

    [Column("finished_utc_ms")]
    public long FinishedUtcMs { get; set; }

    /// <summary>
    /// Distances are whole millimetres, so 1 km is stored as 1,000,000.
    /// </summary>
    [Column("distance_total_mm")]
    public long DistanceTotalMm { get; set; }

    [Column("distance_ice_mm")]
    public long DistanceIceMm { get; set; }

    [Column("distance_ev_mm")]
    public long DistanceEvMm { get; set; }

    [Column("distance_combined_mm")]
    public long DistanceCombinedMm { get; set; }

    // Distance driven with unknown propulsion
    [Column("distance_unknown_mm")]
    public long DistanceUnknownMm { get; set; }
    [Column("energy_recup_mwh")]
    public long EnergyRecupMWh { get; set; }

    [Column("energy_used_mwh")]
    public long EnergyUsedMWh { get; set; }

    [Column("fuel_used_ul")]
    public long FuelUsedUl { get; set; }

    /// <summary>
    /// Prices are floating-point per litre or per kWh, unlike the integer quantities.
    /// </summary>
    [Column("fuel_price_per_l_real")]
    public double FuelPricePerL_Real { get; set; }

    [Column("energy_price_per_kwh_real")]
    public double EnergyPricePerKWh_Real { get; set; }

    /// <summary>
    /// Durations are 100-ns ticks, so one hour is 36,000,000,000.
    /// </summary>
    [Column("driving_ticks")]
    public long DrivingTicks { get; set; }

    [Column("standing_ticks")]
    public long StandingTicks { get; set; }

    [Column("total_ticks")]
    public long TotalTicks { get; set; }
}
