using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload for live data chart page.
/// Encapsulates the PID to chart.
/// </summary>
/// <param name="pid">IPID instance representing the PID to chart. Required.</param>
public sealed record LiveDataChartPageNavigationArgs(
    IPID pid);
