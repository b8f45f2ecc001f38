/*
 * Gives average consumption in kWh per 100 km from energy used and all-time distance. It is
 * available only when both inputs exist.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_AvgEnergyConsumption_kWh_Dist : CalculatedPIDV2
{
    private IPIDFloatValue DISTANCE;
    private IPIDFloatValue ENERGY_USED;
    public override void Initialize()
    {
        ENERGY_USED = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.EV_EnergyUsed) as IPIDFloatValue);
        DISTANCE = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.TotalDistance_AllTime) as IPIDFloatValue);


        if (DISTANCE != null && ENERGY_USED != null)
            IsAvailable = true;
        else
            IsAvailable = false;

    }

    /// <summary>kWh per 100 km: the energy used over the distance.</summary>
    protected override void Calculate(PID source)
    {
        // Example: 25 kWh over 150 km gives 25 × 100 / 150 ≈ 16.7. With zero distance, the old
        // value stays.
        if (DISTANCE.Value > 0)
            value = ENERGY_USED.Value * 100 / DISTANCE.Value;
    }
}
