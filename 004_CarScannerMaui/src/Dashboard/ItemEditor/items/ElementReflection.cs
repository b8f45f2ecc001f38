using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.Dashboard.ItemEditor.items;

/// <summary>The items of the dashboard's pages (each page's model, shown or not) that the apply-to entries change.</summary>
public static class ElementReflection
{
    /// <summary>One item found; Model is the item whose style is changed.</summary>
    public readonly record struct ElementItem(DashboardItem Model);

    public static IEnumerable<ElementItem> EnumerateElementItems(int pageIdx, List<BaseDashboardPage> pages) => Items([pages[pageIdx]], null);

    public static IEnumerable<ElementItem> EnumerateElementItems(List<BaseDashboardPage> pages) => Items(pages, null);

    public static IEnumerable<ElementItem> EnumerateElementItems(int pageIdx, DashboardItemTypes itemType, List<BaseDashboardPage> pages) => Items([pages[pageIdx]], itemType);

    public static IEnumerable<ElementItem> EnumerateElementItems(DashboardItemTypes itemType, List<BaseDashboardPage> pages) => Items(pages, itemType);

    private static IEnumerable<ElementItem> Items(IEnumerable<BaseDashboardPage> pages, DashboardItemTypes? itemType) =>
        pages.SelectMany(p => p.PageModel.Items).Where(i => itemType == null || i.ItemType == itemType).Select(i => new ElementItem(i)).ToList();
}
