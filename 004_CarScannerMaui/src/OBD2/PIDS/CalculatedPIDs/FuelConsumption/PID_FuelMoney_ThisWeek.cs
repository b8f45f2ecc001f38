/*
 * Builds this week's fuel cost from the trip cost PID. It follows that PID and, on each update
 * from it, passes it to AddTripToPeriod with Period.ThisWeek.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_FuelMoney_ThisWeek : CalculatedPIDV2
	{
		IPIDFloatValue FuelMoneyPID;

		public override void Initialize()
		{
			Name = "Fuel cost, this week";
			Unit = "";
			this.FuelMoneyPID = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption.PID_FuelMoney>(), false)) as PIDFloatValue;
		}

		public override void ResetValues()
		{
			// A reset seeds this total with the trip cost PID's current value.
			this.SetFloatValue(this.FuelMoneyPID.Value);
		}

		protected override void Calculate(PID source)
		{
			// Only calls whose source is the followed cost PID itself are counted; any other
			// source is ignored.
			if (ReferenceEquals(source, this.FuelMoneyPID))
				AddTripToPeriod(this.FuelMoneyPID, Period.ThisWeek);
		}
	}
}
