/*
 * Mirrors battery power as instant consumption in kW. It copies the value of the PID keyed
 * "EV.BATTERY.POWER" each time that PID updates. That key is the Shortname that
 * PID_EV_BatteryPower gives itself.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_InstantEnergyConsumptionKWH : CalculatedPIDV2
{
    IPIDFloatValue BATT_POWER;
    TimeSpan lastReadTime = TimeSpan.Zero;
    public override void Initialize()
    {

        BATT_POWER = followingPIDs.Add(VehicleManager.GetAvailablePID("EV.BATTERY.POWER") as IPIDFloatValue);

        if (!CustomPIDs.Any(x => x.Name == "EV.INSTANT.CONSUMPTION.KW"))
        {
            Shortname = "EV.INSTANT.CONSUMPTION.KW";
            Name = "Instant Consumption";
            Unit = "kW";

            if (BATT_POWER != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidEV_CONS = CustomPIDs.Find(x => x.Name == "EV.INSTANT.CONSUMPTION.KW");
            if (pidEV_CONS != null)
            {
                CopyFromCustomPID(pidEV_CONS);
            }
        }

    }

    public override void ResetValues()
    {
        lastReadTime = TimeSpan.Zero;
    }

    protected override void Calculate(PID source)
    {
        // Updates from any other source are ignored, so the value changes only when battery power
        // does.
        if (ReferenceEquals(source, BATT_POWER))
            value = BATT_POWER.Value;
    }
}
