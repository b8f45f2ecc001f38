/*
 * Passes trip-distance updates to AddTripToPeriod under Period.ThisWeek, building the weekly
 * distance from trips.
 */
using LocalizationResourceManager.Maui;
using System.Timers;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;

class PID_TotalDistance_ThisWeek : CalculatedPIDV2
{
    IPIDFloatValue DistancePID;
    public override void Initialize()
    {
        if (!CustomPIDs.Any(x => x.Name == "COMMON.TOTALDISTANCE.THISWEEK.KM"))
        {
            Shortname = "COMMON.TOTALDISTANCE.THISWEEK.KM";
            Name = "This week";
            Unit = "km";

            // DistancePID is resolved only on this branch; after a custom copy it stays null and
            // Calculate matches nothing.
            DistancePID = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.TotalDistance) as IPIDFloatValue);

            if (DistancePID != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidCustom = CustomPIDs.Find(x => x.Name == "COMMON.TOTALDISTANCE.THISWEEK.KM");
            if (pidCustom != null)
            {
                CopyFromCustomPID(pidCustom);
            }
        }
    }

    /// <summary>
    /// The body is empty and does not call the base, so a trip reset leaves this PID unchanged.
    /// </summary>
    public override void ResetValues()
    {

    }

    protected override void Calculate(PID source)
    {
        if (ReferenceEquals(source, DistancePID))
            AddTripToPeriod(DistancePID, Period.ThisWeek);
    }
}
