/*
 * Turns the trip's fuel used into a cost by multiplying it with the per-litre price from shared
 * settings. Initialize sets no Unit.
 */
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_FuelMoney : CalculatedPIDV2
	{
		IPIDFloatValue FuelUsedPID;

		public override void Initialize()
		{
			Name = "Fuel cost";
			this.FuelUsedPID = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption.PID_TotalFuelUsed>(), false)) as PIDFloatValue;
		}

		/// <summary>The fuel used × the fuel price.</summary>
		protected override void Calculate(PID source)
		{
			// For example, 12.5 L at a price of 1.8 gives 22.5; the price is read fresh on each
			// calculation.
			value = this.FuelUsedPID.Value * (double)CarScannerMaui.Settings.SharedSettings.Instance.FuelPricePerLiter;
		}
	}
}
