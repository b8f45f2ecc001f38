using CarScannerMaui.T15Mappings;
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_AvgEnergyConsumption_Dist_kWh : CalculatedPIDV2
{
    private IPIDFloatValue DISTANCE;
    private IPIDFloatValue ENERGY_USED;
    public override void Initialize()
    {
        DISTANCE = VehicleManager.GetAvailablePID(PIDCodesReference.TotalDistance_AllTime) as IPIDFloatValue;
        ENERGY_USED = VehicleManager.GetAvailablePID(PIDCodesReference.EV_EnergyUsed) as IPIDFloatValue;

        // Available only when both the all-time distance and the energy-used readings resolve as
        // float values. Either one missing disables it.
        if (DISTANCE != null && ENERGY_USED != null)
            IsAvailable = true;
        else
            IsAvailable = false;
    }
}
