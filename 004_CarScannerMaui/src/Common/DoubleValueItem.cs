using System;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    public partial record DoubleValueItem(double Value,
                                              TimeSpan TimeAdded,
                                              double SecondsAdded)
    : IDoubleValueItem
    {
        /// <summary>
        /// This form sets SecondsAdded to 0 rather than deriving it from timeAdded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleValueItem(double value, TimeSpan timeAdded) : this(value, timeAdded, 0d)
        {
        }
    }
}
