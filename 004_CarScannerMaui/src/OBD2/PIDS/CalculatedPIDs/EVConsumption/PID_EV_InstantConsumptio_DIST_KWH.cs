/*
 * Gives instant efficiency in km per kWh from speed and instant power. An update from either input
 * recomputes it. Both inputs are resolved before the custom-PID choice, so Calculate follows them
 * in either branch.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_InstantConsumptio_DIST_KWH : CalculatedPIDV2
{
    private IPIDFloatValue EV_INSTANT_CONSUMPTION_KWH;
    private IPIDFloatValue SPEED;
    TimeSpan lastReadTimeStamp = TimeSpan.Zero;
    public override void Initialize()
    {
        EV_INSTANT_CONSUMPTION_KWH = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.EV_InstantConsumption) as IPIDFloatValue);
        SPEED = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.Speed) as IPIDFloatValue);


        if (!CustomPIDs.Any(x => x.Name == "EV.INSTANT.CONSUMPTION.DIST_KM_PR_KWH"))
        {
            Shortname = "EV.INSTANT.CONSUMPTION.DIST_KM_PR_KWH";
            Name = "Instant Consumption";
            Unit = "km/kWh";

            if (EV_INSTANT_CONSUMPTION_KWH != null && SPEED != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidEV_CONS = CustomPIDs.Find(x => x.Name == "EV.INSTANT.CONSUMPTION.DIST_KM_PR_KWH");
            if (pidEV_CONS != null)
            {
                CopyFromCustomPID(pidEV_CONS);
            }
        }

    }

    public override void ResetValues()
    {
        lastReadTimeStamp = TimeSpan.Zero;
    }

    /// <summary>km per kWh = speed [km/h] / power [kW].</summary>
    protected override void Calculate(PID source)
    {
        // Speed in km/h over power in kW gives km/kWh. Example: 90 km/h at 15 kW gives 6 km/kWh.
        // Zero or negative power, as when regenerating, shows 0 instead of dividing.
        if (ReferenceEquals(source, EV_INSTANT_CONSUMPTION_KWH) || ReferenceEquals(source, SPEED))
            value = EV_INSTANT_CONSUMPTION_KWH.Value > 0 ? SPEED.Value / EV_INSTANT_CONSUMPTION_KWH.Value : 0;
    }
}
