using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload for choosing a dashboard template destination.
/// Carries the current selection metadata and the result source used to return the chosen template.
/// </summary>
/// <param name="PreselectedTemplate">Template already selected by the caller, when present. Optional.</param>
/// <param name="ItemsCount">Number of choosable items currently available. Required.</param>
/// <param name="ResultSource">Result source populated with the selected dashboard template. Required.</param>
public sealed record DashboardTemplateSelectorPageNavigationArgs(
    DashboardTypes? PreselectedTemplate,
    int ItemsCount,
    NavigationResultSource<DashboardTypes?> ResultSource);
