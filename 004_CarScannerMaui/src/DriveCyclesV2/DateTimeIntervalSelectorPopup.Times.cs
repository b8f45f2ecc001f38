namespace CarScannerMaui.DriveCyclesV2;

public partial class DateTimeIntervalSelectorPopup
{
    /// <summary>The times of day the pickers offer: every quarter hour (times[36] is 09:00).</summary>
    static readonly List<TimeSpan> times = Enumerable.Range(0, 96).Select(i => TimeSpan.FromMinutes(15 * i)).ToList();
}
