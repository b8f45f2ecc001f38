using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionApplyTo
{
    private readonly List<BaseDashboardPage> pages;
    private readonly int currentPageIdx;

    /// <summary>The copied item: the one copied style of the dashboard (its tile menu's copy and the editor's are the same).</summary>
    private DashboardItem? copyItem
    {
        get => DashboardItemViewModel.copiedStyleItem;
        set => DashboardItemViewModel.copiedStyleItem = value;
    }

    private DashboardItem? pasteItem;
}
