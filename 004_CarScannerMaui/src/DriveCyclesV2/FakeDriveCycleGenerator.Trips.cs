using CarScannerMaui.Models;

namespace CarScannerMaui.DriveCyclesV2
{
    internal static partial class FakeDriveCycleGenerator
    {
        /// <summary>
        /// count made-up ICE trips of one car, one a day back from lastStartUtc, with consistent
        /// values (distance from driving time and a speed, fuel from a consumption, costs at the
        /// current prices), for trying the trip pages without a car.
        /// </summary>
        internal static List<DriveCycleV2> Generate(long carId, DateTime lastStartUtc, int count)
        {
            var trips = new List<DriveCycleV2>(count);
            for (int i = 0; i < count; i++)
            {
                var driving = TimeSpan.FromMinutes(_rand.Next(5, 90));
                var standing = TimeSpan.FromMinutes(_rand.Next(0, 20));
                var km = driving.TotalHours * _rand.Next(20, 110);
                var liters = km * _rand.Next(4, 10) / 100.0;
                var trip = new DriveCycleV2
                {
                    CarId = carId,
                    DateTimeStartedUtc = lastStartUtc.ToUniversalTime().AddDays(-i).Ticks,
                    DrivingTimeTicks = driving.Ticks,
                    TimeStandingTicks = standing.Ticks,
                    TotalTimeTicks = (driving + standing).Ticks,
                    TimeStampEngineRunning = driving,
                    TimeStampSpeedStopped = standing,
                    DistanceTotal_mm = (long)(km * 1_000_000),
                    DistanceICE_mm = (long)(km * 1_000_000),
                    FuelUsed_l = liters,
                    FuelCost = AppFunc.FuelCost(liters),
                    Source = "fake",
                };
                RecorderPriceManager.Instance.UpdatePrice(trip);
                trip.UpdateFinishTimeFromDuration();
                trips.Add(trip);
            }
            return trips;
        }

        /// <summary>Stores Generate's trips in the trip log.</summary>
        internal static async Task InsertAsync(long carId, DateTime lastStartUtc, int count)
        {
            foreach (var trip in Generate(carId, lastStartUtc, count))
                await DriveCycleRepository.Instance.InsertTripAsync(trip).ConfigureAwait(false);
        }
    }
}
