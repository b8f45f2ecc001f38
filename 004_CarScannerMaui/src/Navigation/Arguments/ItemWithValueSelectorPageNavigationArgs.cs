using CarScannerMaui.Common;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload for value selection pages.
/// Encapsulates the context required to present a selectable list.
/// </summary>
/// <param name="Title">Page title. Required.</param>
/// <param name="Items">Available selectable values. Required.</param>
/// <param name="SelectedItem">Currently selected item. Optional.</param>
/// <param name="SelectedCallback">Callback invoked after selection. Required.</param>
public sealed record ItemWithValueSelectorPageNavigationArgs(
    string Title,
    IEnumerable<ValueItemWithTranslation> Items,
    ValueItemWithTranslation SelectedItem,
    Action<ValueItemWithTranslation> SelectedCallback);
