using CarScannerMaui.T15Mappings;
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_CharghingPower : CalculatedPIDV2
{
    private IPIDFloatValue VOLTAGE;
    private IPIDFloatValue CURRENT;
    public override void Initialize()
    {
        VOLTAGE = VehicleManager.GetAvailablePID(PIDCodesReference.EV_BatteryVoltage) as IPIDFloatValue;
        // Unlike battery power, the current here is the total charge current. The voltage is the
        // same battery-voltage reading.
        CURRENT = VehicleManager.GetAvailablePID(PIDCodesReference.EV_TotalChargeCurrent) as IPIDFloatValue;

        // A custom PID of this name replaces the defaults below, and its settings are copied
        // instead.
        if (!CustomPIDs.Any(x => x.Name == "EV.CHARGING.POWER"))
        {
            Shortname = "EV.CHARGING.POWER";
            Name = "Charging power";
            Unit = "kW";

            if (VOLTAGE != null && CURRENT != null)
                IsAvailable = true;
            else
                IsAvailable = false;

        }
        else
        {
            var pidBattPower = CustomPIDs.Find(x => x.Name == "EV.CHARGING.POWER");
            if (pidBattPower != null)
            {
                CopyFromCustomPID(pidBattPower);
            }
        }


    }
}
