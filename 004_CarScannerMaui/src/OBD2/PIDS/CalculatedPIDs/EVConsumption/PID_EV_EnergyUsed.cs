/*
 * Integrates power in kW over time into energy used in kWh. The power source is the first
 * available of two named PIDs. The running total is cleared on reset.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_EnergyUsed : CalculatedPIDV2
{
    private IPIDFloatValue PID_EnergyConsumption;
    private double total = 0;
    public override void ResetValues()
    {
        this.total = 0;
    }

    public override void Initialize()
    {
        // The order of the names sets preference: "EV.POWER.USAGE" is used over "HV_BATT_PWR" when
        // both are available.
        PID_EnergyConsumption = VehicleManager.GetAvailablePIDs("EV.POWER.USAGE" , "HV_BATT_PWR")
            .FirstOrDefault() as IPIDFloatValue;

        if (!CustomPIDs.Any(x => x.Name == "EV.ENERGY.USED"))
        {
            Shortname = "EV.ENERGY.USED";
            Name = "Energy used";
            Unit = "kWh";
            if (PID_EnergyConsumption != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidEVEnergyUsed = CustomPIDs.Find(x => x.Name == "EV.ENERGY.USED");
            if (pidEVEnergyUsed != null)
            {
                CopyFromCustomPID(pidEVEnergyUsed);
            }
        }

    }

    /// <summary>
    /// Passed by reference to SecondsSince, so the time of the previous sample persists here
    /// between calls.
    /// </summary>
    private long lastTicks;

    /// <summary>kWh = ∫ P dt: each power value counts for the time since the previous one.</summary>
    protected override void Calculate(PID source)
    {
        if (!ReferenceEquals(source, PID_EnergyConsumption))
            return;
        // Example: 20 kW held for 2 s adds 20 × 2 / 3600 ≈ 0.011 kWh.
        total += PID_EnergyConsumption.Value * SecondsSince(ref lastTicks) / 3600;
        value = total;
    }
}
