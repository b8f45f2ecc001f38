using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	/// <summary>
	/// Trip fuel used follows the instant fuel rate.
	/// </summary>
	internal class PID_TotalFuelUsed : CalculatedPIDV2
	{
		PID_InstantFuelRate PID_FuelRate;
		System.Diagnostics.Stopwatch sw;

		double S;
		/// <summary>
		/// A reset zeroes the trip total. Period totals that follow it seed from its value on their
		/// own reset.
		/// </summary>
		public override void ResetValues()
		{
			this.SetFloatValue(0);
		}

		public override void Initialize()
		{
			PID_FuelRate = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_InstantFuelRate>(), false)) as PID_InstantFuelRate;
		}
	}
}
