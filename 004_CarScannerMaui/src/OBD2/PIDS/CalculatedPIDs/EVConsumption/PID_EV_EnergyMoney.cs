/*
 * Sets up an energy-cost PID and has no Calculate override. Its availability depends on finding a
 * custom energy-used PID on an EV donut or energy chart element of the current dashboard.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_EnergyMoney : CalculatedPIDV2
{
    private IPIDFloatValue PID_ENERGY_USED;
    private double total;
    public override void ResetValues()
    {
        this.total = 0;
    }
    public override void Initialize()
    {
        // Takes the first matching dashboard PID order, and yields null when none of those
        // elements carries the custom energy-used PID.
        PID_ENERGY_USED = DashboardManagerV2.Dashboard
            .ElementsRequest.Where(x => x.Type == DashboardElementType.EVChartDonut || x.Type == DashboardElementType.EVEnergyChartCon)
            .SelectMany(x => x.PIDOrders)
            .Where(x => x.Pid.Value == PIDCodesReference.EV_EnergyUsed_Custom)
            .Select(x => x.Pid.Value)
            .Select(VehicleManager.GetAvailablePID)
            .FirstOrDefault() as IPIDFloatValue;

        if (!CustomPIDs.Any(x => x.Name == "EV.ENERGY.MONEY"))
        {
            Shortname = "EV.ENERGY.MONEY";
            Name = "Energy money";
            // The unit is the currency symbol saved for fuel prices, empty if none is set.
            Unit = APP_Preferences.Get(Enums.AppSettings.FuelPriceSymbol, "");
            if (PID_ENERGY_USED != null)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
        else
        {
            var pidEVEnergyMoney = CustomPIDs.Find(x => x.Name == "EV.ENERGY.MONEY");
            if (pidEVEnergyMoney != null)
            {
                CopyFromCustomPID(pidEVEnergyMoney);
            }
        }

    }
}
