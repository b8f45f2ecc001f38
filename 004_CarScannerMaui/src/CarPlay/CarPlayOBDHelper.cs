using ZLinq;

using CarScannerMaui.Common;
using CarScannerMaui.Database;
using CarScannerMaui.Dtc;
using CarScannerMaui.Logger;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.CAN;

namespace CarScannerMaui.CarPlay
{
    public static class CarPlayOBDHelper
    {
        public static void Initialize()
        {
            var settings = DashboardSettings.Load();

            // With the redesign, text slots are whatever remains after graph and gauge slots: 12
            // total, 2 graph and 3 gauge leave 7.
            int maxItems = Settings.DashboardRedesign ? settings.TotalSlots : settings.MaxItemsCarPlay;
            int maxTextItems = Settings.DashboardRedesign
                ? settings.TotalSlots - (settings.TotalGraphSlots + settings.TotalGaugeSlots)
                : settings.MaxTexItemsCarPlay;

            IoC.Get<ObdManager>().CarPlayAlive(Settings.LastDevice);
            // Creating the model loads its pages immediately from the same settings.
            IoC.Get<ObdManager>().CarPlayDashboardModel = new CarPlayDashboardModel(maxItems, maxTextItems);

            if (Settings.ShowDtcOnCarPlay)
            {
                // Today's cleared codes are appended to the existing list rather than replacing
                // it.
                IoC.Get<ObdManager>().RecentlyClearedDTCs.AddRange(
                    IoC.Get<IDatabaseManager>()
                        .table<ClearDtcData>()
                        .AsValueEnumerable()
                        .Where(a => a.Time == DateTime.Today).ToList()
                );
            }
        }
    }
}
