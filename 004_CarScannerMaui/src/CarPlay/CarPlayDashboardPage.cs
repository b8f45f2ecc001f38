/*
 * Holds one page of car screen dashboard items with its title and style. It adds each visible
 * item's OBD request to a list the caller shares, and it prepares or releases its items.
 * Initialize passes the background flag and effective style to each item once; ClearAndUnsubscribe
 * resets that so Initialize can run again.
 */
using ZLinq;

using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.CarPlay
{
    public class CarPlayDashboardPage : List<CarPlayDashboardItem>
    {
        private string title = "";
        private CarPlayDashboardStyle? carPlayStyle;
        private CarPlayDashboardStyle? effectiveCarPlayStyle;

        private bool isInitialized;
        private bool updateInBackground;

        public CarPlayDashboardPage() : base()
        {
        }

        public CarPlayDashboardPage(int capacity) : base(capacity)
        {
        }

        public string Title
        {
            get => title;
            set => title = value;
        }

        /// <summary>
        /// Setting the style also overwrites any effective style set earlier, so an internal
        /// override must come after it.
        /// </summary>
        public CarPlayDashboardStyle? CarPlayStyle
        {
            set
            {
                carPlayStyle = value;
                effectiveCarPlayStyle = carPlayStyle;
            }
        }

        public CarPlayDashboardStyle? EffectiveCarPlayStyle
        {
            get => effectiveCarPlayStyle;
            internal set => effectiveCarPlayStyle = value;
        }

        /// <summary>
        /// A fresh list is built on each read, so callers get a snapshot.
        /// </summary>
        public IEnumerable<CarPlayDashboardItem> VisibleItems => this.AsValueEnumerable()
            .Where(a => a.ShowOnPage)
            .ToList();

        /// <summary>
        /// Appends without clearing, so several pages can fill one list.
        /// </summary>
        internal void GetRequests(List<OBDRequest> requests)
        {
            foreach (var item in VisibleItems)
            {
                requests.Add(item.PID.getOBDRequest());
            }
        }

        public void Initialize()
        {
            // An empty page stays uninitialized, so a later call after items are added still runs.
            if (!isInitialized && Count > 0)
            {
                foreach (var item in this)
                {
                    // The flag must be set before Initialize; changing it afterwards reaches no
                    // item until the page is initialized again.
                    item.UpdateInBackground = updateInBackground;
                    item.Initialize(effectiveCarPlayStyle);
                }

                isInitialized = true;
            }
        }

        /// <summary>Lets go of the items' sensors; the page can be initialized again.</summary>
        public void ClearAndUnsubscribe()
        {
            // Items stay in the list; CarPlayDashboardModel clears it afterwards.
            foreach (var item in this)
                item.Unsubscribe();
            isInitialized = false;
        }

        public bool UpdateInBackground
        {
            set => updateInBackground = value;
        }
    }
}
