using CarScannerMaui.Coding;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload for coding list page v2.
/// Encapsulates the context required to present coding operations.
/// </summary>
/// <param name="Model">Coding list model. Required.</param>
/// <param name="Title">Page title. Required.</param>
public sealed record CodingListPageV2NavigationArgs(
    CodingListModel Model,
    string Title);
