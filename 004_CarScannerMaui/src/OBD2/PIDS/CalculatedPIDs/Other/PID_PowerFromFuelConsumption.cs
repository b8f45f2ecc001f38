using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	/// <summary>
	/// Power here is derived only from the instant fuel rate.
	/// </summary>
	public class PID_PowerFromFuelConsumption : CalculatedPIDV2
	{
		PID_InstantFuelRate CALC_FUEL_RATE;
		public override void Initialize()
		{
			// The as-cast to the concrete PID_InstantFuelRate gives null if the locator returns
			// any other type.
			CALC_FUEL_RATE = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																										PIDsLocator.GetPIDKey<PID_InstantFuelRate>(),
																										false)) as PID_InstantFuelRate;
		}
	}
}
