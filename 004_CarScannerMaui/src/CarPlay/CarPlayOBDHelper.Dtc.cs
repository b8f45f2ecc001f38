using ZLinq;

using CarScannerMaui.Common;
using CarScannerMaui.Database;
using CarScannerMaui.Dtc;
using CarScannerMaui.Logger;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.CAN;

namespace CarScannerMaui.CarPlay
{
    public static partial class CarPlayOBDHelper
    {
        static partial void AddRecentlyClearedDTCs()
        {
            // Nothing is added while the setting is off. Only rows whose Time equals today's
            // midnight exactly match, so a stored time of day excludes a row.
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
