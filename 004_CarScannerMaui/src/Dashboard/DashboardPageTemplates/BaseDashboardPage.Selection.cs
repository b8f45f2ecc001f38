using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.Views;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    public abstract partial class BaseDashboardPage
    {
        /// <summary>The page's selected item (the one being edited), if any.</summary>
        public DashboardItem? SelectedItem => PageModel.Items.FirstOrDefault(i => i.IsSelected);

        /// <summary>The page's tiles (as shown).</summary>
        public new IEnumerator<BaseDashboardItemView> GetEnumerator() => Children.OfType<BaseDashboardItemView>().GetEnumerator();
    }
}
