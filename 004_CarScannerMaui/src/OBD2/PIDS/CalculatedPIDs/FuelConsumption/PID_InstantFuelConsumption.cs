using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	/// <summary>
	/// Instant consumption combines vehicle speed (VSS) with the fuel rate.
	/// </summary>
	internal class PID_InstantFuelConsumption : CalculatedPIDV2
	{
		IPIDFloatValue VSS;
		IPIDFloatValue FuelRate;
		public override void Initialize()
		{
			VSS = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_VSS>(), false) as PIDFloatValue);
			FuelRate = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_FuelRate>(), false));
		}
	}
}
