/*
 * Gives average efficiency in km per kWh from all-time distance and energy used. It has no
 * custom-PID override and is available only when both inputs exist.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_AvgEnergyConsumption_Dist_kWh : CalculatedPIDV2
{
    private IPIDFloatValue DISTANCE;
    private IPIDFloatValue ENERGY_USED;
    public override void Initialize()
    {
        Shortname = "EV.AVG.CONSUMPTION.DIST_KM_PR_KWH";
        Name = "Average consumption";
        Unit = "km/kWh";
        DISTANCE = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.TotalDistance_AllTime) as IPIDFloatValue);
        ENERGY_USED = followingPIDs.Add(VehicleManager.GetAvailablePID(PIDCodesReference.EV_EnergyUsed) as IPIDFloatValue);

        if (DISTANCE != null && ENERGY_USED != null)
            IsAvailable = true;
        else
            IsAvailable = false;
    }

    /// <summary>km per kWh: distance over the energy used.</summary>
    protected override void Calculate(PID source)
    {
        // Recomputed on any update. Example: 150 km over 25 kWh gives 6 km/kWh. With no energy
        // used, the old value stays.
        if (ENERGY_USED.Value > 0)
            value = DISTANCE.Value / ENERGY_USED.Value;
    }
}
