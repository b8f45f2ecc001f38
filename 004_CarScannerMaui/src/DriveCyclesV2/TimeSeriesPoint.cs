/*
 * Describes one aggregated point of a time series, identified by a bucket key, with summed drive
 * counters and precomputed averages. Every property has an init-only accessor over a readonly
 * field, so values can be set only in an object initializer and never change afterwards. The
 * summed counters keep the integer units of DriveCycleV2 (millimetres, mWh, microlitres, ticks).
 * Costs and the three rates are doubles supplied by whoever builds the point, and nothing here
 * recomputes them from the sums.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.DriveCyclesV2
{
    public sealed partial class TimeSeriesPoint
    {
        private readonly string _bucketKey;

        public string BucketKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _bucketKey;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _bucketKey = value;
        }

        /// <summary>
        /// Sum of drive distances in mm as a long; no conversion happens in this class.
        /// </summary>
        private readonly long _sumDistanceTotalMm;

        public long SumDistanceTotalMm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sumDistanceTotalMm;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _sumDistanceTotalMm = value;
        }

        private readonly long _sumEnergyUsedMWh;

        public long SumEnergyUsedMWh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sumEnergyUsedMWh;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _sumEnergyUsedMWh = value;
        }

        /// <summary>
        /// Recuperated energy is summed separately from used energy, so a net figure is
        /// SumEnergyUsedMWh minus this value.
        /// </summary>
        private readonly long _sumEnergyRecupMWh;

        public long SumEnergyRecupMWh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sumEnergyRecupMWh;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _sumEnergyRecupMWh = value;
        }

        private readonly long _sumFuelUsedUl;

        public long SumFuelUsedUl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sumFuelUsedUl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _sumFuelUsedUl = value;
        }

        /// <summary>
        /// Costs are summed as double, unlike the decimal day totals in DriveCycleV2.
        /// </summary>
        private readonly double _sumFuelCost;

        public double SumFuelCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sumFuelCost;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _sumFuelCost = value;
        }

        private readonly double _sumEnergyCost;

        public double SumEnergyCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sumEnergyCost;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _sumEnergyCost = value;
        }

        private readonly long _sumDrivingTicks;

        public long SumDrivingTicks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sumDrivingTicks;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _sumDrivingTicks = value;
        }

        /// <summary>
        /// A stored rate, not derived from the sums on read; it holds whatever value the
        /// initializer supplies.
        /// </summary>
        private readonly double _kWhPer100Km;

        public double KWhPer100Km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _kWhPer100Km;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _kWhPer100Km = value;
        }

        private readonly double _lPer100Km;

        public double LPer100Km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _lPer100Km;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _lPer100Km = value;
        }

        private readonly double _avgDrivingSpeedKmh;

        public double AvgDrivingSpeedKmh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _avgDrivingSpeedKmh;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _avgDrivingSpeedKmh = value;
        }
    }
}
