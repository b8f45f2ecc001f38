/*
 * Records a double reading with the time it was added and a seconds value; Value alone is
 * settable.
 */
using System;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    public partial record DoubleValueItem(double Value,
                                              TimeSpan TimeAdded,
                                              double SecondsAdded)
    : IDoubleValueItem
    {
        /// <summary>The value; unit conversions rewrite it in place.</summary>
        public double Value { get; set; } = Value;

        /// <summary>
        /// Shorter constructor that leaves SecondsAdded at zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleValueItem(double value, TimeSpan timeAdded) : this(value, timeAdded, 0d)
        {
        }
    }
}
