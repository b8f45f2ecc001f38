/*
 * Caches trip statistics for today, the last week and all time, each as a full value and an
 * except-current value, computed lazily on first read. Each public getter checks its field and,
 * when it is null, calls the compute method for its period. The week and all-time methods fill
 * both fields of their pair in one call through the two out parameters of ComputeForPeriod. Update
 * only discards the six cached values, so the next read recomputes.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>
    /// Totals for one period; positional record members cannot change after construction, and
    /// equality compares all five values.
    /// </summary>
    public record TripStats(
        double DistanceKm,
        double FuelUsedL,
        double EnergyUsedKWh,
        double FuelCosts,
        double EnergyCosts);

    public static partial class DriveStats
    {
        private static TripStats _Today;

        /// <summary>
        /// Only nulls the caches, so recomputation waits until the next getter read, one period at
        /// a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update()
        {
            _Today = null;
            _ThisWeek = null;
            _AllTime = null;
            _TodayExceptCurrent = null;
            _ThisWeekExceptCurrent = null;
            _AllTimeExceptCurrent = null;
        }

        private static TripStats _ThisWeek;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ComputeThisWeek()
        {
            // The period runs from midnight seven days ago to midnight tomorrow: on the 10th, from
            // the 3rd 00:00 to the 11th 00:00.
            DateTime weekStart = (DateTime.Today - TimeSpan.FromDays(7));
            ComputeForPeriod(weekStart, DateTime.Today.AddDays(1),
                out _ThisWeek, out _ThisWeekExceptCurrent);
        }

        private static TripStats _AllTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ComputeAllTime()
        {
            // Passes the widest DateTime range as bounds.
            ComputeForPeriod(DateTime.MinValue, DateTime.MaxValue,
                out _AllTime, out _AllTimeExceptCurrent);
        }

        private static TripStats _TodayExceptCurrent;
        private static TripStats _ThisWeekExceptCurrent;
        private static TripStats _AllTimeExceptCurrent;

        public static TripStats Today
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null means not yet computed, so this check repeats on every read for as long as
                // the compute call leaves the field null.
                if (_Today == null)
                    ComputeToday();
                return _Today;
            }
        }

        public static TripStats ThisWeek
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_ThisWeek == null)
                    ComputeThisWeek();
                return _ThisWeek;
            }
        }

        public static TripStats AllTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_AllTime == null)
                    ComputeAllTime();
                return _AllTime;
            }
        }

        public static TripStats TodayExceptCurrent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_TodayExceptCurrent == null)
                    ComputeToday();
                return _TodayExceptCurrent;
            }
        }

        public static TripStats ThisWeekExceptCurrent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Recomputes the whole week pair, which also overwrites _ThisWeek even if it was
                // already cached.
                if (_ThisWeekExceptCurrent == null)
                    ComputeThisWeek();
                return _ThisWeekExceptCurrent;
            }
        }

        public static TripStats AllTimeExceptCurrent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_AllTimeExceptCurrent == null)
                    ComputeAllTime();
                return _AllTimeExceptCurrent;
            }
        }
    }
}
