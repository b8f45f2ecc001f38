/*
 * Builds this week's fuel total from the trip fuel-used PID. It follows that PID and, on each
 * update from it, passes it to AddTripToPeriod with Period.ThisWeek.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_TotalFuelUsed_ThisWeek : CalculatedPIDV2
	{
		IPIDFloatValue FuelUsedPID;

		public override void Initialize()
		{
			Name = "Fuel used, this week";
			Unit = "L";
			this.FuelUsedPID = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption.PID_TotalFuelUsed>(), false)) as PIDFloatValue;
		}

		public override void ResetValues()
		{
			// A reset seeds this total with the trip fuel-used PID's current value.
			this.SetFloatValue(this.FuelUsedPID.Value);
		}

		protected override void Calculate(PID source)
		{
			// Only calls whose source is the followed fuel-used PID itself are counted; any other
			// source is ignored.
			if (ReferenceEquals(source, this.FuelUsedPID))
				AddTripToPeriod(this.FuelUsedPID, Period.ThisWeek);
		}
	}
}
