using CarScannerMaui.T15Mappings;
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_BatteryPower : CalculatedPIDV2
{
    private IPIDFloatValue VOLTAGE;
    private IPIDFloatValue CURRENT;
    public override void Initialize()
    {
        VOLTAGE = VehicleManager.GetAvailablePID(PIDCodesReference.EV_BatteryVoltage) as IPIDFloatValue;
        CURRENT = VehicleManager.GetAvailablePID(PIDCodesReference.EV_BatteryCurrent) as IPIDFloatValue;

        // A custom PID already named EV.BATTERY.POWER takes precedence. Its settings are copied
        // instead of these defaults, and this branch never sets IsAvailable itself.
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
}
