namespace CarScannerMaui.DriveCyclesV2
{
    public static partial class DriveStats
    {
        /// <summary>
        /// Today means [local midnight, next local midnight). ToUnixMs turns these local times into
        /// UTC milliseconds, so the period follows the device's time zone.
        /// </summary>
        private static void ComputeToday()
        {
            ComputeForPeriod(DateTime.Today, DateTime.Today.AddDays(1),
                out _Today, out _TodayExceptCurrent);
        }

        /// <summary>
        /// Totals of the current car's trips started in [from, to) (local times; MinValue and
        /// MaxValue leave that side open), with and without the trip being recorded now.
        /// </summary>
        private static void ComputeForPeriod(DateTime from, DateTime to, out TripStats all, out TripStats exceptCurrent)
        {
            var filter = TripFilter.CurrentCarFilter;
            filter.FromUtcMs = from == DateTime.MinValue ? null : DbMappers.ToUnixMs(from);
            filter.ToUtcMs = to == DateTime.MaxValue ? null : DbMappers.ToUnixMs(to);

            var repository = DriveCycleRepository.Instance;
            var sums = repository.GetAggregatesAsync(filter).GetAwaiter().GetResult();
            // Stored units are divided by a million: mm to km, µl to L, mWh to kWh. For example,
            // 12_500_000 mm gives 12.5 km. Costs are already plain amounts.
            all = new TripStats(sums.SumDistanceTotalMm / 1_000_000.0, sums.SumFuelUsedUl / 1_000_000.0,
                sums.SumEnergyUsedMWh / 1_000_000.0, sums.SumFuelCost, sums.SumEnergyCost);

            // Both results stay equal unless the current trip has a stored row that the aggregate
            // counted.
            exceptCurrent = all;
            var currentId = DriveCycleRecorderV2.Instance.CurrentDriveCycle.DriveCycleId;
            // An id of 0 or less is never looked up, so exceptCurrent keeps the full totals.
            if (currentId <= 0)
                return;
            var stored = repository.DriveCycleDb.Connection.FindAsync<TripRow>(currentId).GetAwaiter().GetResult();
            // Only subtract the trip if its row passes the same car and [from, to) checks as the
            // aggregate query. Otherwise it was never in the sums.
            if (stored is null
                || (filter.CarIds is { Count: > 0 } ids && !ids.Contains(stored.CarId))
                || (filter.FromUtcMs is { } fromMs && stored.StartedUtcMs < fromMs)
                || (filter.ToUtcMs is { } toMs && stored.StartedUtcMs >= toMs))
                return;
            exceptCurrent = new TripStats(all.DistanceKm - stored.DistanceTotalMm / 1_000_000.0, all.FuelUsedL - stored.FuelUsedUl / 1_000_000.0,
                all.EnergyUsedKWh - stored.EnergyUsedMWh / 1_000_000.0, all.FuelCosts - stored.FuelCost, all.EnergyCosts - stored.EnergyCost);
        }
    }
}
