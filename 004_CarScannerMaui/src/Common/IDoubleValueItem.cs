namespace CarScannerMaui.Common
{
    /// <summary>A value with the time it was read (as a span and in seconds from the start), as charts and recordings hold them.</summary>
    public interface IDoubleValueItem
    {
        double Value { get; }
        TimeSpan TimeAdded { get; }
        double SecondsAdded { get; }
    }
}
