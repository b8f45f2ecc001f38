using CarScannerMaui.DriveCyclesV2;
using CarScannerMaui.Models;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Tests;

/// <summary>
/// The trip log's live and page halves: the adapter's replies feeding the recorder, and
/// the Trips page's period query with its week buckets and totals.
/// </summary>
[Collection("Shared settings store")]
public class TripsPageTests
{
    public TripsPageTests() => AppEnvironment.Ensure();

    [Fact]
    public async Task Speed_and_fuel_rate_replies_record_the_distance_and_fuel_of_the_current_trip()
    {
        // The recorder stamps each trip with the current profile's car id.
        Profile.CurrentProfile = new Profile { Car = new ProfileCar { Id = 1701 } };
        var recorder = DriveCycleRecorderV2.Instance;
        recorder.Reset();

        // The fuel rate comes first, so the speed samples after it have a rate to sum.
        TripRecorderFeed.OnReply("015E", [0x41, 0x5E, 0x00, 0x48]);   // 72 / 20 = 3.6 L/h
        TripRecorderFeed.OnReply("010D", [0x41, 0x0D, 36]);
        // About one second between the two speed replies is the span distance and fuel are summed
        // over. The ranges below allow for timer slack.
        await Task.Delay(1000);
        TripRecorderFeed.OnReply("010D", [0x41, 0x0D, 36]);
        await DriveCycleManagerV2.Instance.WhenSavedAsync();

        var trip = recorder.CurrentDriveCycle;
        Assert.InRange(trip.DistanceTotal_km, 0.009, 0.0115);          // 36 km/h for about 1 s
        Assert.InRange(trip.FuelUsed_l, 0.0009, 0.00115);              // 3.6 L/h for about 1 s
        Assert.Equal(1701, trip.CarId);
    }

    [Fact]
    public async Task The_period_query_lists_the_trips_sums_them_per_week_and_totals_the_distance_and_times()
    {
        var monday = new DateTime(2022, 5, 2, 8, 0, 0, DateTimeKind.Local);
        // Two trips in the first week and one seven days later give weekly buckets of 15 and 2 km.
        foreach (var (start, km) in new[] { (monday, 10.0), (monday.AddDays(2), 5.0), (monday.AddDays(7), 2.0) })
            await DriveCycleRepository.Instance.InsertTripAsync(new DriveCycleV2
            {
                CarId = 1702,
                DateTimeStartedUtc = start.ToUniversalTime().Ticks,
                DateTimeFinishedUtc = start.ToUniversalTime().AddMinutes(30).Ticks,
                TotalTimeTicks = TimeSpan.FromMinutes(30).Ticks,
                DrivingTimeTicks = TimeSpan.FromMinutes(20).Ticks,
                TimeStandingTicks = TimeSpan.FromMinutes(10).Ticks,
                DistanceTotal_mm = (long)(km * 1_000_000),
                DistanceICE_mm = (long)(km * 500_000),
            });

        var result = TripRepository.GetAllAgg("1702", CarScannerMaui.DriveCyclesV2.Settings.LocalTimeToSecUtc(monday.Date),
            CarScannerMaui.DriveCyclesV2.Settings.LocalTimeToSecUtc(monday.Date.AddDays(13), addDay: true),
            CarScannerMaui.DriveCyclesV2.Models.TripsPageViewModel.BucketMode.Week);

        Assert.Equal(3, result.Raw.Count);
        Assert.Equal([15.0, 2.0], result.Aggregated.Select(t => t.DistanceTotal_km));
        // Each trip's ICE distance is half its total, so 17 km / 2 = 8.5 km counts as engine on
        // and the other 8.5 km as unknown.
        Assert.Equal(8.5, result.Distances.EngineOn.Value, 6);
        Assert.Equal(8.5, result.Distances.Unknown.Value, 6);
        // Three trips with 20 minutes of driving each: 3 × 1200 s.
        Assert.Equal(3 * 1200, result.Durations.EngineOn.Value, 6);
        Assert.True(TripRepository.IsDistanceOn("1702", 0, 0));
        Assert.False(TripRepository.IsDistanceOff("1702", 0, 0));
    }
}
