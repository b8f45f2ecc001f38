/*
 * Computes instantaneous consumption in L/100km from the vehicle speed PID and the fuel rate PID.
 * Both are followed, so Calculate reads their latest values.
 */
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_InstantFuelConsumption : CalculatedPIDV2
	{
		IPIDFloatValue VSS;
		IPIDFloatValue FuelRate;
		public override void Initialize()
		{
			Name = "Instant fuel consumption";
			Unit = "L/100km";
			VSS = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_VSS>(), false) as PIDFloatValue);
			FuelRate = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_FuelRate>(), false));
		}

		/// <summary>L/100 km = fuel rate [L/h] × 100 / speed [km/h] (0 while standing).</summary>
		protected override void Calculate(PID source)
		{
			// At zero or negative speed the result is 0 rather than a division by zero; for
			// example, 6 L/h at 60 km/h gives 10 L/100km.
			value = VSS.Value > 0 ? FuelRate.Value * 100 / VSS.Value : 0;
		}
	}
}
