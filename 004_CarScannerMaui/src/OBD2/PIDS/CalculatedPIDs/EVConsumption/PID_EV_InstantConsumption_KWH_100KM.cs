/*
 * Gives instant consumption in kWh per 100 km from instant power and speed. An update from either
 * input recomputes it. Both inputs are resolved before the custom-PID choice, so Calculate follows
 * them in either branch.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_InstantConsumption_KWH_100KM : CalculatedPIDV2
{
    private IPIDFloatValue EV_INSTANT_CONSUMPTION_KWH;
    private IPIDFloatValue SPEED;
    TimeSpan lastReadTimeStamp = TimeSpan.Zero;
    public override void Initialize()
    {
        EV_INSTANT_CONSUMPTION_KWH = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.EV_InstantConsumption) as IPIDFloatValue);
        SPEED = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.Speed) as IPIDFloatValue);


        if (!CustomPIDs.Any(x => x.Name == "EV.INSTANT.CONSUMPTION.KWH.100KM"))
        {
            Shortname = "EV.INSTANT.CONSUMPTION.KWH.100KM";
            Name = "Instant Consumption";
            Unit = "kWh/100 km";

            if (EV_INSTANT_CONSUMPTION_KWH != null && SPEED != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidEV_CONS = CustomPIDs.Find(x => x.Name == "EV.INSTANT.CONSUMPTION.KWH.100KM");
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

    /// <summary>kWh/100 km = power [kW] × 100 / speed [km/h].</summary>
    protected override void Calculate(PID source)
    {
        // Example: 15 kW at 90 km/h gives 15 × 100 / 90 ≈ 16.7 kWh/100 km. At standstill the speed
        // is 0, so the result is 0 instead of a division by zero.
        if (ReferenceEquals(source, EV_INSTANT_CONSUMPTION_KWH) || ReferenceEquals(source, SPEED))
            value = SPEED.Value > 0 ? EV_INSTANT_CONSUMPTION_KWH.Value * 100 / SPEED.Value : 0;
    }
}
