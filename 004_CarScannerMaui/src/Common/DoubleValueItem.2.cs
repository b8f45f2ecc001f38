namespace CarScannerMaui.Common
{
    /// <summary>A value with the time it was taken, as the charts and the time-limited averages keep it.</summary>
    public interface IDoubleValueItem
    {
        double Value { get; }
    }

    public partial record DoubleValueItem
    {
        public DoubleValueItem(double value, DateTime timestamp) : this(value, TimeSpan.FromTicks(timestamp.Ticks), 0d)
        {
            Timestamp = timestamp;
            IsValid = true;
        }

        /// <summary>When the value was taken.</summary>
        public DateTime Timestamp { get; init; }

        /// <summary>The same time, as the charts name it.</summary>
        public DateTime DBEStamp
        {
            get => Timestamp;
            init => Timestamp = value;
        }

        public bool IsValid { get; init; }

        /// <summary>Values lost before this one (a gap in the line when not 0).</summary>
        public int? LostPackageCount { get; init; } = 0;

        /// <summary>The chart's x: seconds of the timestamp.</summary>
        public double X => Timestamp.Ticks / (double)TimeSpan.TicksPerSecond;

        public double Y => Value;
    }
}
