using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.Dashboard.ViewModels
{
    /// <summary>Copy and paste of a tile's style between items (the item editor's and the tile menu's copy / paste entries).</summary>
    public partial class DashboardItemViewModel
    {
        /// <summary>The item whose style was copied last (by the item editor or the dashboard's tile menu).</summary>
        internal static DashboardItem? copiedStyleItem;

        public static void CopyStyle(DashboardItemViewModel vm) => copiedStyleItem = vm.DashboardItem;

        /// <summary>Gives this item the copied item's style; nothing before a copy.</summary>
        public void ApplyCopiedStyle()
        {
            if (copiedStyleItem != null && copiedStyleItem != DashboardItem)
                DashboardItem.copyStylesFrom(copiedStyleItem);
        }
    }
}
