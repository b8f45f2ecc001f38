using LocalizationResourceManager.Maui;
using System.Timers;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;

class PID_AccelerationFromSpeed : CalculatedPIDV2
{
    /// <summary>
    /// Timestamped speed samples. In km/h/s, going from 36 to 54 km/h over 2 s gives 9.
    /// </summary>
    List<KeyValuePair<TimeSpan, double>> DataCollection = new List<KeyValuePair<TimeSpan, double>>();
    IPIDFloatValue SpeedPID;
    public override void Initialize()
    {

        SpeedPID = VehicleManager.GetAvailablePID(PIDCodesReference.Speed) as IPIDFloatValue;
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
        // Reset drops all samples so that readings from before the reset are not mixed in.
        DataCollection.Clear();
    }



}
