using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_AvgEnergyConsumption_kWh_Dist : CalculatedPIDV2
{
    private IPIDFloatValue DISTANCE;
    private IPIDFloatValue ENERGY_USED;
    public override void Initialize()
    {
        ENERGY_USED = VehicleManager.GetAvailablePID(PIDCodesReference.EV_EnergyUsed) as IPIDFloatValue;
        DISTANCE = VehicleManager.GetAvailablePID(PIDCodesReference.TotalDistance_AllTime) as IPIDFloatValue;


        // The lookup order does not matter here. Availability needs both the energy-used and the
        // all-time distance readings.
        if (DISTANCE != null && ENERGY_USED != null)
            IsAvailable = true;
        else
            IsAvailable = false;

    }
}
