/*
 * Reports average speed as the trip distance divided by the trip time, both read from the
 * trip-distance PID whenever that PID updates. It does no timing of its own, so its result follows
 * that PID's resets.
 */
using LocalizationResourceManager.Maui;
using System.Diagnostics;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;

class PID_AvgSpeed : CalculatedPIDV2
{
    Stopwatch sw;
    long total_time_ticks = 0;
    double maxSpeed = double.MinValue;
    PID_TotalDistance TotalDistancePID;

    public override void ResetValues()
    {
        base.ResetValues();
        maxSpeed = double.MinValue;
        total_time_ticks = 0;
    }

    public override void Initialize()
    {
        TotalDistancePID = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.TotalDistance) as PID_TotalDistance);
        if (!CustomPIDs.Any(x => x.Name == "COMMON.TOTALTIME.MAXSPEED.AVGSPEED"))
        {
            Shortname = "COMMON.TOTALTIME.MAXSPEED.AVGSPEED";
            Name = "Time Speed and MAX speed";
            Unit = "km/h";
            if (TotalDistancePID != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidCustom = CustomPIDs.Find(x => x.Name == "COMMON.TOTALTIME.MAXSPEED.AVGSPEED");
            if (pidCustom != null)
            {
                Debug.WriteLine($"Found custom PID {pidCustom.Name}");
                CopyFromCustomPID(pidCustom);
            }
        }
    }

    /// <summary>The trip's distance over its time.</summary>
    protected override void Calculate(PID source)
    {
        if (!ReferenceEquals(source, TotalDistancePID))
            return;
        // Trip time comes from the distance PID's own tick counter, so distance and time describe
        // the same span.
        total_time_ticks = TotalDistancePID.timeElapsedTicks;
        // Example: 30 km over 45 minutes is 27,000,000,000 ticks, or 0.75 h, giving 40 km/h. At
        // zero time the old value stays.
        double hours = total_time_ticks / (double)TimeSpan.TicksPerHour;
        if (hours > 0)
            value = TotalDistancePID.Value / hours;
    }
}
