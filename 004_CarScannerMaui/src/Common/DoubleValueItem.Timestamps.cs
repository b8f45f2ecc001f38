namespace CarScannerMaui.Common
{
    public partial record DoubleValueItem
    {
        public DoubleValueItem() : this(0, TimeSpan.Zero, 0d)
        {
        }

        public DoubleValueItem(double value, DateTime timestamp) : this(value, TimeSpan.FromTicks(timestamp.Ticks), 0d)
        {
            Timestamp = timestamp;
            DBEStamp = TimeSpan.FromTicks(timestamp.Ticks);
            IsValid = true;
        }

        /// <summary>When the value was taken (clock time).</summary>
        public DateTime Timestamp { get; init; }

        /// <summary>When the value was taken, as the sensors stamp it (time since the app started).</summary>
        public TimeSpan DBEStamp { get; init; }

        /// <summary>False for a value left out of the statistics.</summary>
        public bool IsValid { get; set; }

        /// <summary>Values lost before this one (a gap in the line when not 0).</summary>
        public int? LostPackageCount { get; init; } = 0;

        /// <summary>The chart's x: seconds of the stamp.</summary>
        public double X => DBEStamp.TotalSeconds;

        public double Y => Value;
    }
}
