using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Pages is held by reference, so both screens share and see changes to the same list.
/// </summary>
public sealed record DashboardItemEditorPageNavigationArgs(
  BaseDashboardItemView OrigView,
  List<BaseDashboardPage> Pages,
  int CurrentPageIdx
)
{
    /// <summary>The edited tile's view model (the tile view's binding context).</summary>
    public DashboardItemViewModel Model { get; init; } = (DashboardItemViewModel)OrigView?.BindingContext!;

    /// <summary>Arguments for an item alone, without its tile or pages.</summary>
    public DashboardItemEditorPageNavigationArgs(DashboardItemViewModel model) : this(null!, [], 0) => Model = model;
}
