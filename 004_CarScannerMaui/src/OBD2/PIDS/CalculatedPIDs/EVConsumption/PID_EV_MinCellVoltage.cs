/*
 * Reports the lowest voltage among the EV cell-voltage PIDs. On any cell's update it rescans the
 * latest values of all cells.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_MinCellVoltage : CalculatedPIDV2
{
    List<IPIDFloatValue> cells = new List<IPIDFloatValue>();
    public override void Initialize()
    {
		// Keeps only PIDs whose short name starts with the cell-voltage code, so each list entry
		// is one cell.
		cells = VehicleManager.GetAvailablePIDs(PIDCodesReference.EV_CellVoltage)
			.Cast<IPIDFloatValue>()
            .Where(x => x.ShortName.StartsWith(PIDCodesReference.EV_CellVoltage))
            .Cast<IPIDFloatValue>()
			.ToList();

		if (!CustomPIDs.Any(x => x.Name == "EV.CELL.MIN"))
		{
            Shortname = "EV.CELL.MIN";
            Name = "Min Cell Voltage";
            Unit = "V";

            if (cells.Count > 0)
                IsAvailable = true;
            else
                IsAvailable = false;
        }
		else
		{
            var pidCustom = CustomPIDs.Find(x => x.Name == "EV.CELL.MIN");
            if (pidCustom != null)
            {
                CopyFromCustomPID(pidCustom);
            }
        }



    }

    protected override void Calculate(PID source)
    {
        // A source that is not a listed cell is ignored. Example: cells at 3.91, 3.95 and 3.89 V
        // give 3.89 V.
        if (cells.Contains(source as IPIDFloatValue))
            value = cells.Min(x => x.Value);
    }
}
