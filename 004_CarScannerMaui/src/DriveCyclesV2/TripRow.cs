/*
 * Each instance maps to one row of the sqlite-net table "trips". The attributed columns keep
 * totals as integers in small fixed units. The properties without attributes are stored too, each
 * under its own property name, and hold costs, event times, file origin and measured values. Two
 * indexes serve lookups by car and start time.
 */
using SQLite;

namespace CarScannerMaui.DriveCyclesV2;

/// <summary>
/// Row mapping for the main trip summary table (one row per trip).
/// </summary>
[SQLite.Table("trips")]
public sealed class TripRow
{
    /// <summary>
    /// sqlite-net fills Id with the value SQLite assigns when the row is inserted.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    [Column("Id")]
    public long Id { get; set; }

    /// <summary>
    /// The composite index ix_trips_car_start sorts by CarId first and then StartedUtcMs, so a
    /// query on one car over a time range can use it.
    /// </summary>
    [Indexed("ix_trips_car_start", 0)]
    [Column("CarId")]
    public long CarId { get; set; }

    /// <summary>
    /// ix_trips_started covers only this column, so its order value 2 has no effect.
    /// </summary>
    [Indexed("ix_trips_car_start", 1)]
    [Indexed("ix_trips_started", 2)]
    [Column("StartedUtcMs")]
    public long StartedUtcMs { get; set; }

    [Column("FinishedUtcMs")]
    public long FinishedUtcMs { get; set; }

    /// <summary>
    /// The total and the per-propulsion distances are stored separately, and nothing in this class
    /// makes the parts add up to the total.
    /// </summary>
    [Column("DistanceTotalMm")]
    public long DistanceTotalMm { get; set; }

    [Column("DistanceIceMm")]
    public long DistanceIceMm { get; set; }

    [Column("DistanceEvMm")]
    public long DistanceEvMm { get; set; }

    [Column("DistanceCombinedMm")]
    public long DistanceCombinedMm { get; set; }

    // Distance driven with unknown propulsion
    [Column("DistanceUnknownMm")]
    public long DistanceUnknownMm { get; set; }
    /// <summary>
    /// These are integer energy and fuel totals; the converters in Models scale such counts down by
    /// a million to kWh and liters.
    /// </summary>
    [Column("EnergyRecupMWh")]
    public long EnergyRecupMWh { get; set; }

    [Column("EnergyUsedMWh")]
    public long EnergyUsedMWh { get; set; }

    [Column("FuelUsedUl")]
    public long FuelUsedUl { get; set; }

    /// <summary>
    /// The price columns are stored as real numbers, unlike the integer totals around them.
    /// </summary>
    [Column("FuelPricePerL_Real")]
    public double FuelPricePerL_Real { get; set; }

    [Column("EnergyPricePerKWh_Real")]
    public double EnergyPricePerKWh_Real { get; set; }

    /// <summary>
    /// TicksToHHmmConverter turns tick counts like these into "HH:mm" text.
    /// </summary>
    [Column("DrivingTicks")]
    public long DrivingTicks { get; set; }

    [Column("StandingTicks")]
    public long StandingTicks { get; set; }

    [Column("TotalTicks")]
    public long TotalTicks { get; set; }

    // ---- the rest of the one trip shape (DriveCycleV2): costs, category, times, origin, measured values ----

    public double FuelCost { get; set; }
    /// <summary>
    /// These costs are plain doubles, and no code here ties them to the price and usage columns
    /// above.
    /// </summary>
    public double EnergyCost { get; set; }

    /// <summary>EngineTypeCategory of the trip, from its distances (TripQueryService groups by it).</summary>
    public int Category { get; set; }

    public long TimeStampEngineRunningTicks { get; set; }
    public long TimeStampEnergyRecuperateTicks { get; set; }
    public long TimeStampSpeedStoppedTicks { get; set; }
    public long TimeStampSpeedGrindingTicks { get; set; }
    public long TimeStampQuickTicks { get; set; }
    public long TimeStampAutomaticStopStartTicks { get; set; }
    public long TimeStampAutomaticStopStartActiveTicks { get; set; }

    public long EnergyDenominatorJ { get; set; }
    public long FuelUsedSumUl { get; set; }
    public long FuelDurationMs { get; set; }
    /// <summary>
    /// These strings are stored as NULL when unset.
    /// </summary>
    public string? Source { get; set; }
    public string? FileFingerprint { get; set; }
    public string? RawFilePath { get; set; }
    public string? SamplesJson { get; set; }

    public string? Model { get; set; }
    public string? VehicleType { get; set; }
    /// <summary>
    /// The measured values from here on are doubles with their unit in the name, unlike the
    /// integer-unit columns at the top.
    /// </summary>
    public double DistanceOBC_km { get; set; }
    public double ChargeAC_kWh { get; set; }
    public double ChargeDC_kWh { get; set; }
    public double ChargeAC_kWh_Total { get; set; }
    public double ChargeDC_kWh_Total { get; set; }
    public double Trip { get; set; }
    public double TripLevel { get; set; }
    public double Xuv_v { get; set; }
    public double XuvMin_v { get; set; }
    public double XuvMax_v { get; set; }
    public double TemperatureIn { get; set; }
    public double TemperatureOut { get; set; }
    public double TemperatureEngine { get; set; }
    public double TemperatureBattery { get; set; }
    public double PressureTyreFrontLeft { get; set; }
    public double PressureTyreFrontRight { get; set; }
    public double PressureTyreRearLeft { get; set; }
    public double PressureTyreRearRight { get; set; }
    public double SpeedMax_kmh { get; set; }
    public double AccelerationMax_mss { get; set; }
    public double AccelerationMin_mss { get; set; }
    public double PowerMax_kW { get; set; }
    public double PowerMin_kW { get; set; }
    public double PowerAvg_kW { get; set; }
    public double IdealRange_km { get; set; }
    public double TankLevelStart_percent { get; set; }
    public double TankLevelEnd_percent { get; set; }
    public double SoCStart_percent { get; set; }
    public double SoCEnd_percent { get; set; }
    public double SoCChargeAC_percent { get; set; }
    public double SoCChargeDC_percent { get; set; }
    public double FuelTypeLoad_percent { get; set; }
}
