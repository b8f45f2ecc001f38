/*
 * Computes longitudinal acceleration in km/h per second from speed updates. It divides the change
 * in speed by the time across a window of about one second of time-stamped samples.
 */
using LocalizationResourceManager.Maui;
using System.Timers;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;

class PID_AccelerationFromSpeed : CalculatedPIDV2
{
    List<KeyValuePair<TimeSpan, double>> DataCollection = new List<KeyValuePair<TimeSpan, double>>();
    IPIDFloatValue SpeedPID;
    public override void Initialize()
    {

        SpeedPID = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.Speed) as IPIDFloatValue);
        if (!CustomPIDs.Any(x => x.Name == "COMMON.SPEED.ACCELERATION.KMH.S"))
        {
            Shortname = "COMMON.SPEED.ACCELERATION.KMH.S";
            Name = "Longitudinal acceleration";
            Unit = "km/h/s";
            if (SpeedPID != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidCustom = CustomPIDs.Find(x => x.Name == "COMMON.SPEED.ACCELERATION.KMH.S");
            if (pidCustom != null)
            {
                CopyFromCustomPID(pidCustom);
            }
        }
    }
    public override void ResetValues()
    {
        DataCollection.Clear();
    }

    /// <summary>Δv/Δt over the speed samples of the last second.</summary>
    protected override void Calculate(PID source)
    {
        if (!ReferenceEquals(source, SpeedPID))
            return;
        // Converts the raw Stopwatch timestamp into TimeSpan ticks, so sample ages can be compared
        // as TimeSpans.
        var now = TimeSpan.FromTicks(System.Diagnostics.Stopwatch.GetTimestamp() * TimeSpan.TicksPerSecond / System.Diagnostics.Stopwatch.Frequency);
        DataCollection.Add(new KeyValuePair<TimeSpan, double>(now, SpeedPID.Value));
        // Old samples are pruned only while the list holds more than two, and the new sample is
        // zero seconds old, so index 0 always exists. Example: 50 km/h at 0 s, 55 at 0.5 s and 60
        // at 1.2 s drop the 0 s sample, giving (60 − 55) / 0.7 ≈ 7.1 km/h/s.
        DataCollection.RemoveAll(x => now - x.Key > TimeSpan.FromSeconds(1) && DataCollection.Count > 2);
        var first = DataCollection[0];
        var seconds = (now - first.Key).TotalSeconds;
        // With a single sample no time has passed, so the previous value is kept.
        if (seconds > 0)
            value = (SpeedPID.Value - first.Value) / seconds;
    }
}
