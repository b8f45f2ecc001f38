using CarScannerMaui.Common;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.CarPlay
{
    public static partial class CarPlayOBDHelper
    {
        public static void Initialize()
        {
            // The connected car screen's limits: how many pages its list takes and how many text
            // rows a page shows (graph and gauge items are allowed above that).
            var settings = CarPlayManager.Instance.CarPlayDelegate;

            int maxItems = settings?.MaxListItems > 0 ? settings.MaxListItems : 10;
            int maxTextItems = settings?.MaxTextItems > 0 ? settings.MaxTextItems : 10;

            CarPlayManager.Instance.CarPlayAlive();
            // Creating the model loads its pages immediately from the dashboard.
            CarPlayManager.Instance.DashboardModel = new CarPlayDashboardModel(maxItems, maxTextItems);

            AddRecentlyClearedDTCs();
        }

        /// <summary>Today's cleared codes (CarPlayOBDHelper.Dtc.cs, left out: nothing stores cleared codes or shows them on the car screen; see the README).</summary>
        static partial void AddRecentlyClearedDTCs();
    }
}
