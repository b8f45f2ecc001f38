using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload for the dashboard item type selector flow.
/// Encapsulates the target PID and the result source used to return the created dashboard item.
/// </summary>
/// <param name="Pid">Target PID being edited. Required.</param>
/// <param name="ResultSource">Result source populated with the created dashboard item. Required.</param>
public sealed record DashboardItemTypeSelectorNavigationArgs(
    IPID Pid,
    NavigationResultSource<DashboardItem> ResultSource);
