using CarScannerMaui.Dashboard.DashboardPageTemplates;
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
}
