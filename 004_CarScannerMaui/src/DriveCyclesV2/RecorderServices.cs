using CarScannerMaui.DriveCyclesV2;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Models
{
    /// <summary>
    /// Stores the recorder's trips through DriveCycleRepository, one save after the other, so a
    /// later state of a trip is never overwritten by an earlier one.
    /// </summary>
    public sealed class DriveCycleManagerV2
    {
        public static DriveCycleManagerV2 Instance { get; } = new();

        private readonly object _sync = new();
        private Task _last = Task.CompletedTask;

        /// <summary>
        /// Upserts a copy of the trip as it is now (storeParent: the trip row itself; checkFilter:
        /// only a trip holding distance, fuel or energy) and gives the trip its row id.
        /// </summary>
        public Task SaveDriveCycle(DriveCycleV2 dc, bool storeParent, bool checkFilter)
        {
            if (!storeParent)
                return Task.CompletedTask;
            if (checkFilter && dc.DistanceTotal_mm <= 0 && dc.FuelUsed_ul <= 0 && dc.EnergyUsed_mWh <= 0 && dc.EnergyRecuperated_mWh <= 0)
                return Task.CompletedTask;
            var snapshot = new DriveCycleV2();
            snapshot.Copy(dc);
            lock (_sync)
                return _last = SaveAfterAsync(_last, dc, snapshot);
        }

        /// <summary>Completes when every save asked for so far is done.</summary>
        public Task WhenSavedAsync()
        {
            lock (_sync)
                return _last.ContinueWith(_ => { }, TaskScheduler.Default);
        }

        private static async Task SaveAfterAsync(Task previous, DriveCycleV2 dc, DriveCycleV2 snapshot)
        {
            try { await previous.ConfigureAwait(false); }
            catch { /* an earlier failed save does not stop this one */ }
            dc.Id = await DriveCycleRepository.Instance.InsertTripAsync(snapshot).ConfigureAwait(false);
            DriveStats.Update();
        }
    }

    /// <summary>Puts the current prices (settings) on the trip being recorded.</summary>
    public sealed class RecorderPriceManager
    {
        public static RecorderPriceManager Instance { get; } = new();

        public void UpdatePrice(DriveCycleV2 dc)
        {
            dc.FuelPricePerL = SharedSettings.Instance.FuelPricePerLiter;
            dc.EnergyPricePerKWh = SharedSettings.Instance.EnergyPricePerKWh;
        }
    }

    /// <summary>Costs at the current prices (settings).</summary>
    public static class AppFunc
    {
        public static double FuelCost(double liters) => liters * (double)SharedSettings.Instance.FuelPricePerLiter;

        public static double EnergyCost(double kWh) => kWh * (double)SharedSettings.Instance.EnergyPricePerKWh;
    }
}
