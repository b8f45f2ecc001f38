using System.Collections.ObjectModel;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;
using MR.Gestures;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    public abstract partial class BaseDashboardPage
    {
        public List<DashboardItemViewModel> ItemsModels;
        /// <summary>
        /// Changes to ViewsItems raise CollectionChanged for anything bound to it. Changes to
        /// ItemsModels, a plain List, raise nothing.
        /// </summary>
        public ObservableCollection<BaseDashboardItemView> ViewsItems;
        private BaseDashboardItemView itemForSwap;
        /// <summary>
        /// async void means callers cannot await it, and an exception it throws goes to the
        /// synchronization context rather than back to the caller.
        /// </summary>
        internal async void StartItemSwap(BaseDashboardItemView dashItemView)
        {
        }

        private void _targetDashItem_TappedForSwap(object sender, TapEventArgs e)
        {
        }

        /// <summary>The tiles' view models stop following their data (the page drops the tiles), so an alarm sounds once.</summary>
        partial void ClearViews()
        {
            foreach (var view in this)
                view.VM?.Dispose();
        }
    }
}
