using System.Globalization;
using CarScannerMaui.DriveCyclesV2;
using CarScannerMaui.Garage;
using CarScannerMaui.Models;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Tests;

/// <summary>
/// The trip log (data half): the recorder's sums and idle-gap split, the repository's
/// filters and aggregates, the statistics queries and the CSV format. All tests share the trip
/// database in the test data folder, so each uses its own car ids.
/// </summary>
[Collection("Shared settings store")]
public class TripsTests
{
    /// <summary>
    /// A fixed UTC start, so tick comparisons do not depend on the clock.
    /// </summary>
    private static readonly DateTime T0 = new(2021, 3, 1, 10, 0, 0, DateTimeKind.Utc);

    public TripsTests() => AppEnvironment.Ensure();

    /// <summary>
    /// A fresh trip for the given car. Fuel at 2 per litre and energy at 0.5 per kWh are the prices
    /// the cost asserts rely on.
    /// </summary>
    private static DriveCycleRecorderV2 StartRecorder(long carId)
    {
        Profile.CurrentProfile = new Profile { Car = new ProfileCar { Id = carId } };
        SharedSettings.Instance.FuelPricePerLiter = 2m;
        SharedSettings.Instance.EnergyPricePerKWh = 0.5m;
        var recorder = DriveCycleRecorderV2.Instance;
        recorder.Reset();
        return recorder;
    }

    /// <summary>60 s at 36 km/h burning 3.6 L/h, then 9 s standing with the engine off.</summary>
    private static void Drive(DriveCycleRecorderV2 recorder, DateTime start)
    {
        // 61 samples one second apart give 60 one-second steps of driving.
        for (int s = 0; s <= 60; s++)
            recorder.RecordSample(start.AddSeconds(s), 36, 3.6, null);
        // Ten zero-speed samples without a fuel rate. The asserts expect 9 s of standing and 70 s
        // in total from them.
        for (int s = 61; s <= 70; s++)
            recorder.RecordSample(start.AddSeconds(s), 0, null, null);
    }

    /// <summary>
    /// Ascending start time, so the list order matches the order the trips were driven or inserted.
    /// </summary>
    private static Task<IReadOnlyList<TripDto>> TripsOf(long carId) =>
        DriveCycleRepository.Instance.QueryTripsAsync(new TripFilter { CarIds = [carId] },
            new TripSort { Key = TripSortKey.StartTime, Ascending = true }, new PagingOptions());

    /// <summary>
    /// Every trip lasts 30 minutes, 20 of them driving and 10 standing. Distance is in millimetres:
    /// 12.5 km is 12 500 000 mm.
    /// </summary>
    private static DriveCycleV2 Trip(long carId, DateTime startUtc, double km, double liters = 0, double kWh = 0,
        double fuelCost = 0, double energyCost = 0, long iceMm = 0, long evMm = 0) => new()
    {
        CarId = carId,
        DateTimeStartedUtc = startUtc.Ticks,
        DateTimeFinishedUtc = startUtc.AddMinutes(30).Ticks,
        TotalTimeTicks = TimeSpan.FromMinutes(30).Ticks,
        DrivingTimeTicks = TimeSpan.FromMinutes(20).Ticks,
        TimeStandingTicks = TimeSpan.FromMinutes(10).Ticks,
        DistanceTotal_mm = (long)(km * 1_000_000),
        DistanceICE_mm = iceMm,
        DistanceEV_mm = evMm,
        FuelUsed_l = liters,
        EnergyUsed_kWh = kWh,
        FuelCost = fuelCost,
        EnergyCost = energyCost,
    };

    // ---- recorder ----

    [Fact]
    public async Task Recorder_sums_distance_fuel_costs_and_running_and_stopped_time_into_the_stored_trip()
    {
        var recorder = StartRecorder(9001);
        Drive(recorder, T0);
        // Waits for the recorder's save, so the stored row can be read.
        await DriveCycleManagerV2.Instance.WhenSavedAsync();

        var live = recorder.CurrentDriveCycle;
        Assert.InRange(live.DistanceTotal_mm, 599_900, 600_000);             // 36 km/h for 60 s
        Assert.Equal(0.06, live.FuelUsed_l, 6);                              // 3.6 L/h for 60 s
        Assert.Equal(0.12, live.FuelCost, 6);                                // at 2 per litre
        Assert.Equal(TimeSpan.FromSeconds(60), live.TimeStampEngineRunning); // moving with fuel
        Assert.Equal(TimeSpan.FromSeconds(9), live.TimeStampSpeedStopped);   // standing, engine off
        Assert.Equal(T0.Ticks, live.DateTimeStartedUtc);
        Assert.Equal(TimeSpan.FromSeconds(70), live.TotalTime);

        var stored = Assert.Single(await TripsOf(9001)).Data;
        Assert.Equal(live.DistanceTotal_mm, stored.DistanceTotal_mm);
        // Fuel is stored in microlitres: 0.06 L is 60 000 µL.
        Assert.Equal(60_000, stored.FuelUsed_ul);
        Assert.Equal(0.12, stored.FuelCost, 6);
        // The fuel price in force while recording is kept with the trip.
        Assert.Equal(2m, stored.FuelPricePerL);
        Assert.Equal(TimeSpan.FromSeconds(60), stored.DrivingTime);
        Assert.Equal(TimeSpan.FromSeconds(9), stored.StandingTime);
        Assert.Equal(TimeSpan.FromSeconds(70), stored.TotalTime);
        Assert.Equal(9001, stored.CarId);
    }

    [Fact]
    public async Task Recorder_energy_steps_add_used_and_recuperated_energy_and_their_costs()
    {
        var recorder = StartRecorder(9002);
        // 19 samples at 20 kW (seconds 0 to 18), then 18 at -10 kW, which makes 18 one-second
        // steps of each.
        for (int s = 0; s <= 36; s++)
            recorder.RecordSample(T0.AddSeconds(s), 50, null, s <= 18 ? 20 : -10);
        await DriveCycleManagerV2.Instance.WhenSavedAsync();

        var trip = recorder.CurrentDriveCycle;
        Assert.Equal(0.1, trip.EnergyUsed_kWh, 4);        // 20 kW for 18 s (each step rounded to mWh)
        Assert.Equal(0.05, trip.EnergyRecup_kWh, 4);      // -10 kW for 18 s
        Assert.Equal(0.025, trip.EnergyCost, 6);          // 0.1 - 0.05 kWh at 0.5
        Assert.Equal(20, trip.PowerMax_kW);
        Assert.Equal(-10, trip.PowerMin_kW);
        Assert.Equal(50, trip.SpeedMax_kmh);
        // The stored row keeps the same recuperated mWh.
        Assert.Equal(trip.EnergyRecuperated_mWh, Assert.Single(await TripsOf(9002)).Data.EnergyRecuperated_mWh);
    }

    [Fact]
    public async Task Recorder_starts_a_new_trip_after_an_idle_gap_of_31_seconds_and_keeps_the_first()
    {
        var recorder = StartRecorder(9003);
        Drive(recorder, T0);
        var first = recorder.CurrentDriveCycle;
        // 40 s after the last sample, which is past the 31 s idle gap.
        var restart = T0.AddSeconds(70 + 40);
        for (int s = 0; s <= 10; s++)
            recorder.RecordSample(restart.AddSeconds(s), 36, 3.6, null);
        await DriveCycleManagerV2.Instance.WhenSavedAsync();

        Assert.NotSame(first, recorder.CurrentDriveCycle);
        Assert.Equal(restart.Ticks, recorder.CurrentDriveCycle.DateTimeStartedUtc);
        Assert.InRange(recorder.CurrentDriveCycle.DistanceTotal_mm, 99_900, 100_000); // nothing carried over the gap

        var trips = await TripsOf(9003);
        Assert.Equal(2, trips.Count);
        Assert.Equal(T0.Ticks, trips[0].Data.DateTimeStartedUtc);
        // The first trip is stored as it stood when the gap ended it.
        Assert.Equal(TimeSpan.FromSeconds(70), trips[0].Data.TotalTime);
        Assert.InRange(trips[0].Data.DistanceTotal_mm, 599_900, 600_000);
        Assert.Equal(restart.Ticks, trips[1].Data.DateTimeStartedUtc);
    }

    // ---- repository and statistics ----

    [Fact]
    public async Task Repository_upserts_on_car_and_start_and_filters_sorts_pages_counts_and_deletes()
    {
        var repo = DriveCycleRepository.Instance;
        var day = new DateTime(2021, 4, 1, 8, 0, 0, DateTimeKind.Utc);
        // Trips are upserted on car id plus start time.
        var id = await repo.InsertTripAsync(Trip(9101, day, 10));
        var later = Trip(9101, day, 12);
        later.SpeedMax_kmh = 90;
        later.TimeStampEngineRunning = TimeSpan.FromMinutes(20);
        Assert.Equal(id, await repo.InsertTripAsync(later));   // same car + start: updated in place, every column
        // Categories come from the distance split: ICE distance, EV distance, or neither
        // (Unknown).
        await repo.InsertTripAsync(Trip(9101, day.AddDays(1), 30, iceMm: 30_000_000));
        await repo.InsertTripAsync(Trip(9101, day.AddDays(2), 5, evMm: 5_000_000));
        await repo.InsertTripAsync(Trip(9102, day, 100));

        var car = new TripFilter { CarIds = [9101] };
        Assert.Equal(3, await repo.CountTripsAsync(car));
        Assert.Equal(4, await repo.CountTripsAsync(new TripFilter { CarIds = [9101, 9102] }));
        // The lower bound keeps a trip starting exactly on it. With the upper bound at that same
        // instant, only the first day's trip is left.
        Assert.Equal(2, await repo.CountTripsAsync(new TripFilter { CarIds = [9101], FromUtcMs = DbMappers.ToUnixMs(day.AddDays(1)) }));
        Assert.Equal(1, await repo.CountTripsAsync(new TripFilter { CarIds = [9101], ToUtcMs = DbMappers.ToUnixMs(day.AddDays(1)) }));
        // The 10 km minimum keeps the 30 km trip and the updated 12 km trip.
        Assert.Equal(2, await repo.CountTripsAsync(new TripFilter { CarIds = [9101], MinDistanceTotalMm = 10_000_000 }));
        Assert.Equal(1, await repo.CountTripsAsync(new TripFilter { CarIds = [9101], Categories = TripCategoryFlags.Ev }));
        Assert.Equal(2, await repo.CountTripsAsync(new TripFilter { CarIds = [9101], Categories = TripCategoryFlags.Ice | TripCategoryFlags.Unknown }));

        // Descending by distance gives 30, 12, 5. Offset 1 skips the 30, and limit 2 takes the
        // next two.
        var byDistance = await repo.QueryTripsAsync(car, new TripSort { Key = TripSortKey.Distance, Ascending = false }, new PagingOptions { Limit = 2, Offset = 1 });
        Assert.Equal(new[] { 12.0, 5.0 }, byDistance.Select(t => t.Data.DistanceTotal_km));
        Assert.Equal((90.0, TimeSpan.FromMinutes(20)), (byDistance[0].Data.SpeedMax_kmh, byDistance[0].Data.TimeStampEngineRunning));
        // Null sort and paging still return the filtered trips.
        var inMemory = await repo.QueryTripsAsync(new TripFilter { CarIds = [9101], Categories = TripCategoryFlags.Ice }, null!, null!);
        Assert.Equal(30.0, Assert.Single(inMemory).Data.DistanceTotal_km);

        // The maximum distance removes only the 5 km trip.
        Assert.Equal(1, await repo.DeleteTripsAsync(new TripFilter { CarIds = [9101], MaxDistanceTotalMm = 6_000_000 }));
        Assert.Equal(2, await repo.CountTripsAsync(car));
        // Deleting by car id removes the two remaining trips and returns how many it removed.
        Assert.Equal(2, await repo.DeleteTripsAsync(9101L));
        Assert.Equal(0, await repo.CountTripsAsync(car));
    }

    [Fact]
    public async Task Repository_and_query_service_aggregate_the_filtered_trips()
    {
        var repo = DriveCycleRepository.Instance;
        var day = new DateTime(2021, 5, 3, 8, 0, 0, DateTimeKind.Utc);
        await repo.InsertTripAsync(Trip(9201, day, 40, liters: 2, kWh: 1, fuelCost: 3.5, energyCost: 0.25));
        await repo.InsertTripAsync(Trip(9201, day.AddHours(3), 60, liters: 4, fuelCost: 7));
        await repo.InsertTripAsync(Trip(9201, day.AddDays(1), 100, liters: 6, fuelCost: 10.5));
        await repo.InsertTripAsync(Trip(9202, day, 999, liters: 99));
        var car = new TripFilter { CarIds = [9201] };

        var sums = await repo.GetAggregatesAsync(car);
        // 200 km is 200 000 000 mm, 12 L is 12 000 000 µL and 1 kWh is 1 000 000 mWh. Car 9202 is
        // left out.
        Assert.Equal(200_000_000, sums.SumDistanceTotalMm);
        Assert.Equal(12_000_000, sums.SumFuelUsedUl);
        Assert.Equal(1_000_000, sums.SumEnergyUsedMWh);
        Assert.Equal(21.0, sums.SumFuelCost, 6);
        Assert.Equal(0.25, sums.SumEnergyCost, 6);
        // Three trips with 20 minutes of driving and 30 minutes in total each.
        Assert.Equal(TimeSpan.FromMinutes(60).Ticks, sums.SumDrivingTicks);
        Assert.Equal(TimeSpan.FromMinutes(90).Ticks, sums.SumTotalTicks);
        // A car with no trips sums to zero.
        Assert.Equal(0, (await repo.GetAggregatesAsync(new TripFilter { CarIds = [9299] })).SumDistanceTotalMm);

        var service = new TripQueryService(repo);
        var page = await service.GetTripsAsync(car, new TripSort { Key = TripSortKey.StartTime, Ascending = true }, new PagingOptions { Limit = 2 });
        Assert.Equal(new[] { 40.0, 60.0 }, page.Items.Select(t => t.Data.DistanceTotal_km));
        // The count and totals cover all three trips, not just the page of two.
        Assert.Equal(3, page.TotalCount);
        Assert.Equal(200_000_000, page.Totals.SumDistanceTotalMm);
        // 12 L over 200 km is 6 L/100 km.
        Assert.Equal(6.0, page.Totals.LPer100Km, 6);
        Assert.Equal(200.0, page.Totals.AvgDrivingSpeedKmh, 6);             // 200 km in 1 h of driving

        var days = await service.GetTimeSeriesAsync(car, 0, TimeBucket.Day);
        Assert.Equal(new[] { "2021-05-03", "2021-05-04" }, days.Select(p => p.BucketKey));
        Assert.Equal(100_000_000, days[0].SumDistanceTotalMm);
        // The first day holds two trips: 40 + 60 km and 2 × 20 minutes of driving.
        Assert.Equal(TimeSpan.FromMinutes(40).Ticks, days[0].SumDrivingTicks);
        Assert.Equal(6.0, days[0].LPer100Km, 6);
        // The offset is in minutes, so 17 × 60 shifts every trip into the next day's bucket.
        var shifted = await service.GetTimeSeriesAsync(new TripFilter { CarIds = [9201] }, 17 * 60, TimeBucket.Day);
        Assert.Equal(new[] { "2021-05-04", "2021-05-05" }, shifted.Select(p => p.BucketKey)); // 08:00 and 11:00 UTC + 17 h
        Assert.Equal("2021-05", Assert.Single(await service.GetTimeSeriesAsync(car, 0, TimeBucket.Month)).BucketKey);

        var shares = await service.GetCategoryTotalsAsync(car);
        // No trip has ICE or EV distance, so all of it is unknown.
        Assert.Equal(1.0, shares.UnkShare, 6);
    }

    [Fact]
    public async Task Todays_totals_hold_the_current_cars_trips_of_today_and_leave_out_the_one_being_recorded()
    {
        var recorder = StartRecorder(9301);
        // The trip from a second ago counts as today. The one three days old counts only toward
        // all time.
        await DriveCycleRepository.Instance.InsertTripAsync(Trip(9301, DateTime.UtcNow.AddSeconds(-1), 7, liters: 0.5, fuelCost: 1));
        await DriveCycleRepository.Instance.InsertTripAsync(Trip(9301, DateTime.UtcNow.AddDays(-3), 50));
        Drive(recorder, DateTime.UtcNow);
        await DriveCycleManagerV2.Instance.WhenSavedAsync();
        // Updated after the save, so the recorded trip is in the database.
        DriveStats.Update();

        // 7 km stored plus 0.6 km recorded. Fuel is 0.5 + 0.06 L and cost is 1 + 0.12.
        Assert.Equal(7.6, DriveStats.Today.DistanceKm, 3);
        Assert.Equal(0.56, DriveStats.Today.FuelUsedL, 6);
        Assert.Equal(1.12, DriveStats.Today.FuelCosts, 6);
        // Today without the trip still being recorded.
        Assert.Equal(7.0, DriveStats.TodayExceptCurrent.DistanceKm, 3);
        // 7 + 50 + 0.6 km.
        Assert.Equal(57.6, DriveStats.AllTime.DistanceKm, 3);
    }

    // ---- CSV ----

    [Fact]
    public void Csv_has_semicolon_separated_invariant_fields_and_only_ticked_columns_with_values()
    {
        var a = Trip(1, new DateTime(2021, 6, 1, 8, 0, 0, DateTimeKind.Utc), 12.5, liters: 1.25, fuelCost: 2.25);
        // The semicolon and quotes force the field to be quoted, with the inner quotes doubled.
        a.Model = "Golf; GTI \"7\"";
        var b = Trip(1, new DateTime(2021, 6, 2, 8, 0, 0, DateTimeKind.Utc), 3);
        var columns = new TripManagerPage.CsvColumns();
        // Unticked columns are left out, and so are ticked columns with no value in any trip.
        columns.StartTime.IsChecked = false;
        columns.EndTime.IsChecked = false;
        columns.TimeTripTotal.IsChecked = false;
        columns.Kpl.IsChecked = false;
        columns.SpeedAverageDriving.IsChecked = false;
        columns.SpeedAverageOverall.IsChecked = false;

        var (headers, rows) = DriveCycleCsvExporter.Convert([a, b], columns);

        // Model and VehicleType are always applicable; Lp100, distance, fuel, its cost and driving time
        // have a value in a trip; energy, charge, temperatures, stopped time... are zero in every trip.
        Assert.Equal("Model;VehicleType;Lp100;DistanceTotal;FuelUsed;FuelCost;TimeDrivingMoving" + Environment.NewLine, headers);
        var lines = rows.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(2, lines.Length);
        // Dots as decimal separators in every culture. 1.25 L over 12.5 km gives 10 L/100 km.
        Assert.Equal("\"Golf; GTI \"\"7\"\"\";;10;12.5;1.25;2.25;0:20:00", lines[0]);
        // A trip without fuel still writes its cells, and an empty vehicle type stays an empty
        // cell.
        Assert.Equal(";;0;3;0.00;0;0:20:00", lines[1]);
    }

    // ---- V1 import ----

    [Fact]
    public async Task A_V1_trip_row_is_stored_once_as_a_V2_trip_of_the_given_car()
    {
        // A V1 database file of its own in the temp folder, holding one row.
        var path = Path.Combine(Path.GetTempPath(), $"v1-trips-{Guid.NewGuid():N}.db3");
        var v1File = new SQLite.SQLiteAsyncConnection(path);
        await v1File.CreateTableAsync<CarScannerMaui.CarScanViewModels.DriveCycle>();
        var start = new DateTime(2019, 7, 1, 9, 0, 0, DateTimeKind.Local);
        await v1File.InsertAsync(new CarScannerMaui.CarScanViewModels.DriveCycle
        {
            VehicleModel = "Golf", StartTime = start, EndTime = start.AddMinutes(45),
            DistanceTotal_km = 31.5, FuelUsed_l = 2.2, FuelCost = 4.4,
            TimeStampTotal = TimeSpan.FromMinutes(45).Ticks, TimeStampEngineRunning = TimeSpan.FromMinutes(40).Ticks,
            TimeStampSpeedStopped = TimeSpan.FromMinutes(5).Ticks,
        });
        var row = Assert.Single(await v1File.Table<CarScannerMaui.CarScanViewModels.DriveCycle>().ToListAsync());
        // The file is closed and deleted before the import, so ToV2 works only from the row
        // already read.
        await v1File.CloseAsync();
        File.Delete(path);

        var id = await row.ToV2(9401);
        // Importing again finds the same car and start and returns the existing id.
        Assert.Equal(id, await row.ToV2(9401));                           // imported again: the same trip

        var trip = Assert.Single(await TripsOf(9401)).Data;
        // V1 start times are local, and the V2 trip stores them as UTC ticks.
        Assert.Equal(start.ToUniversalTime().Ticks, trip.DateTimeStartedUtc);
        Assert.Equal(31.5, trip.DistanceTotal_km, 6);
        Assert.Equal(2.2, trip.FuelUsed_l, 6);
        Assert.Equal(4.4, trip.FuelCost, 6);
        Assert.Equal(TimeSpan.FromMinutes(40), trip.DrivingTime);
        Assert.Equal(TimeSpan.FromMinutes(5), trip.StandingTime);
        Assert.Equal("Golf", trip.Model);
        Assert.Equal("V1", trip.Source);
    }

    [Fact]
    public async Task Importing_two_V1_trips_of_a_model_not_in_the_garage_makes_one_car_for_both()
    {
        // A unique model, so no car from an earlier run matches.
        var model = "Polo" + Guid.NewGuid().ToString("N")[..8];
        var path = Path.Combine(Path.GetTempPath(), $"v1-trips-{Guid.NewGuid():N}.db3");
        var v1File = new SQLite.SQLiteAsyncConnection(path);
        await v1File.CreateTableAsync<CarScannerMaui.CarScanViewModels.DriveCycle>();
        var start = new DateTime(2019, 8, 1, 9, 0, 0, DateTimeKind.Local);
        await v1File.InsertAllAsync(new[]
        {
            new CarScannerMaui.CarScanViewModels.DriveCycle { VehicleModel = model, StartTime = start, EndTime = start.AddMinutes(20), DistanceTotal_km = 12 },
            new CarScannerMaui.CarScanViewModels.DriveCycle { VehicleModel = model, StartTime = start.AddHours(2), EndTime = start.AddHours(3), DistanceTotal_km = 70 },
        });
        await v1File.CloseAsync();

        // The garage list is read before the import, so the importer itself must avoid making a
        // second car for the second trip.
        await DriveCycleV1ToV2Converter.ImportV1DatabaseAsync(path, await MyCarManager.Instance.GetAllAsync());

        var car = Assert.Single(await MyCarManager.Instance.GetAllAsync(), c => c.Model == model);
        Assert.Equal(new[] { 12.0, 70.0 }, (await TripsOf(car.Id)).Select(t => t.Data.DistanceTotal_km));
    }
}
