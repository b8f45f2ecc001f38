/*
 * Integrates vehicle speed over time into a trip distance in km. Each speed sample is multiplied
 * by the time since the previous sample, measured on a Stopwatch. The running total and the last
 * sample time are shared with PID_AvgSpeed, which reads timeElapsedTicks as the trip time.
 */
using LocalizationResourceManager.Maui;
using System.Diagnostics;
using System.Timers;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;

class PID_TotalDistance : CalculatedPIDV2
{
    Stopwatch sw;
    double S = 0;
    /// <summary>
    /// Stopwatch ticks at the last speed sample; this is public because other PIDs read it as the
    /// elapsed trip time.
    /// </summary>
    public long timeElapsedTicks = 0;
    IPIDFloatValue RPM;
    public override void ResetValues()
    {
        S = 0;
        timeElapsedTicks = 0;
        // The stopwatch is restarted together with zeroing timeElapsedTicks, so the first interval
        // after a reset starts from zero. It exists only when Initialize found speed or RPM.
        if (sw != null)
        {
            sw.Stop();
            sw.Reset();
            sw.Start();
        }

    }

    public override void Initialize()
    {
        if (!CustomPIDs.Any(x => x.Name == "COMMON.TOTALDISTANCE.KM"))
        {
            Shortname = "COMMON.TOTALDISTANCE.KM";
            Name = "Trip distance";
            Unit = "km";
            // Marks the PID unavailable when the lookup for engine RPM and speed returns nothing;
            // otherwise it starts timing.
            if (!VehicleManager.GetAvailablePIDs(PIDCodesReference.EngineRPM, PIDCodesReference.Speed).Any())
                IsAvailable = false;
            else
            {
                RPM = VehicleManager.GetAvailablePID(PIDCodesReference.EngineRPM) as IPIDFloatValue;
                followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.Speed) as IPIDFloatValue);
                IsAvailable = true;
                sw = Stopwatch.StartNew();
            }

        }
        else
        {
            var pidCustom = CustomPIDs.Find(x => x.Name == "COMMON.TOTALDISTANCE.KM");
            if (pidCustom != null)
            {
                CopyFromCustomPID(pidCustom);
                if (!VehicleManager.GetAvailablePIDs(PIDCodesReference.EngineRPM, PIDCodesReference.Speed).Any())
                    IsAvailable = false;
                else
                {
                    RPM = VehicleManager.GetAvailablePID(PIDCodesReference.EngineRPM) as IPIDFloatValue;
                    IsAvailable = true;
                    sw = Stopwatch.StartNew();
                }
            }
        }
    }

    /// <summary>Distance = ∫ speed dt: each speed value counts for the time since the previous one.</summary>
    protected override void Calculate(PID source)
    {
        // Updates are matched by PID code, not by reference, and ignored until a stopwatch exists.
        if (source.Pid != PIDCodesReference.Speed || sw == null)
            return;
        long now = sw.Elapsed.Ticks;
        // Example: 60 km/h held for 0.5 s (5,000,000 ticks) adds 60 × 5,000,000 / 36,000,000,000 ≈
        // 0.0083 km.
        S += source.Value * (now - timeElapsedTicks) / TimeSpan.TicksPerHour;
        timeElapsedTicks = now;
        value = S;
    }
}
