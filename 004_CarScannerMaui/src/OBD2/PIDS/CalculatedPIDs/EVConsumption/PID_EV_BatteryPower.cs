/*
 * Computes battery power in kW from battery voltage and current. Both inputs are resolved before
 * the custom-PID choice, so Calculate follows them either way.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_BatteryPower : CalculatedPIDV2
{
    private IPIDFloatValue VOLTAGE;
    private IPIDFloatValue CURRENT;
    public override void Initialize()
    {
        VOLTAGE = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.EV_BatteryVoltage) as IPIDFloatValue);
        CURRENT = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.EV_BatteryCurrent) as IPIDFloatValue);

        if (!CustomPIDs.Any(x => x.Name == "EV.BATTERY.POWER"))
        {
            Shortname = "EV.BATTERY.POWER";
            Name = "Battery power";
            Unit = "kW";
            if (VOLTAGE != null && CURRENT != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidBattPower = CustomPIDs.Find(x => x.Name == "EV.BATTERY.POWER");
            if (pidBattPower != null)
            {
                CopyFromCustomPID(pidBattPower);
            }
        }
    }

    /// <summary>kW = V × A / 1000.</summary>
    protected override void Calculate(PID source)
    {
        // An update from either input recomputes the product with the other's latest value. The
        // sign follows the current. Example: 400 V × −50 A / 1000 = −20 kW.
        if (ReferenceEquals(source, VOLTAGE) || ReferenceEquals(source, CURRENT))
            value = VOLTAGE.Value * CURRENT.Value / 1000;
    }
}
