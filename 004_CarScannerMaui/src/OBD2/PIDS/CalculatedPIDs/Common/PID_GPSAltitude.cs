using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;

class PID_GPSAltitude : CalculatedPIDV2
{
    private PID_GPSSpeed GPSSpeedPID;
    public override void Initialize()
    {
        GPSSpeedPID = VehicleManager.GetAvailablePID(PIDCodesReference.GPSSpeed) as PID_GPSSpeed;

        if (!CustomPIDs.Any(x => x.Name == "GPS.ALTITUDE"))
        {
            Shortname = "GPS.ALTITUDE";
            Name = "Altitude";
            Unit = "m";
            if (GPSSpeedPID != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidCustom = CustomPIDs.Find(x => x.Name == "GPS.ALTITUDE");
            if (pidCustom != null)
            {
                CopyFromCustomPID(pidCustom);
            }
        }
    }

    /// <summary>
    /// Setting availability also sets it on the custom PIDs that override the GPS sensors ("GPS."),
    /// keeping the overrides in step with this one.
    /// </summary>
    public override bool IsAvailable
    {
        set
        {
            CustomPIDs.FindAll(x => x.Name.StartsWith("GPS.")).ForEach(x => x.IsAvailable = value);
            base.IsAvailable = value;
        }
    }

    /// <summary>An altitude fix from the phone's location.</summary>
    internal void ReportAltitude(double altitude)
    {
        IsAvailable = true;
        value = altitude;
    }

    internal void ReportAltitudeFromOtherSource(double lastAltitude)
    {
        if (GPSSpeedPID != null) //this is used for altitude from gps and GPX recording
        {
            // Altitude is taken only while GPS speed comes from a GPX source. Other reports are
            // ignored.
            if (GPSSpeedPID.IsGPX)
            {
                IsAvailable = true;
                value = lastAltitude;
            }
        }
    }
}
