/*
 * Carries one page of TripDto items together with a TotalCount and TripAggregates totals, all set
 * once through init accessors over readonly fields. TotalCount is a separate value, and nothing
 * here ties it to Items.Count.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.DriveCyclesV2
{
    public sealed partial class TripPageResult
    {
        private readonly IReadOnlyList<TripDto> _items;

        public IReadOnlyList<TripDto> Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _items;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _items = value;
        }

        private readonly int _totalCount;

        public int TotalCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _totalCount;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _totalCount = value;
        }

        /// <summary>
        /// Totals is stored exactly as given and stays null if no initializer sets it.
        /// </summary>
        private readonly TripAggregates _totals;

        public TripAggregates Totals
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _totals;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => _totals = value;
        }
    }
}
