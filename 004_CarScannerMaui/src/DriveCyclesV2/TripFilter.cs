/*
 * Plain settable carriers for a trip query: a filter whose members stay null or None unless set,
 * paging with a limit and offset, and init-only totals and averages for a set of trips.
 */
using System.Collections.Generic;

namespace CarScannerMaui.DriveCyclesV2;

public sealed class TripFilter
{
    public IReadOnlyList<long>? CarIds { get; set; }
    public long? FromUtcMs { get; set; }
    public long? ToUtcMs { get; set; }
    /// <summary>
    /// Starts as None, so a new filter has no category flags until the caller sets some.
    /// </summary>
    public TripCategoryFlags Categories { get; set; } = TripCategoryFlags.None;
    public long? MinDistanceTotalMm { get; set; }
    public long? MaxDistanceTotalMm { get; set; }
    
    // Helper property to create a filter for current active car
    public static TripFilter CurrentCarFilter
    {
        get
        {
            // Builds a new filter on every read. When there is no current profile, car or car id,
            // the returned filter leaves CarIds null.
            var currentCar = Profile.CurrentProfile?.Car;
            if (currentCar?.Id != null)
            {
                return new TripFilter { CarIds = new[] { currentCar.Id.Value } };
            }
            return new TripFilter();
        }
    }
}

public sealed class PagingOptions
{
    /// <summary>
    /// A new PagingOptions starts with Limit 200 and Offset 0.
    /// </summary>
    public int Limit { get; set; } = 200;
    public int Offset { get; set; } = 0;
}

public sealed partial class TripAggregates
{
    public long SumDistanceTotalMm { get; init; }
    public long SumDrivingTicks { get; init; }
    public long SumStandingTicks { get; init; }
    public long SumTotalTicks { get; init; }
    public long SumEnergyUsedMWh { get; init; }
    public long SumEnergyRecupMWh { get; init; }
    public long SumFuelUsedUl { get; init; }
    public double SumFuelCost { get; init; }
    public double SumEnergyCost { get; init; }
    public double KWhPer100Km { get; init; }
    public double LPer100Km { get; init; }
    public double AvgDrivingSpeedKmh { get; init; }
}
