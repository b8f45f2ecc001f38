/*
 * Derives engine torque in Nm from two followed PIDs, the fuel-based power PID and the RPM PID.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	public class PID_TorqueFromPower_Fuel : CalculatedPIDV2
	{
		IPIDFloatValue POWER;
		IPIDFloatValue RPM;

		public override void Initialize()
		{
			Name = "Engine torque (fuel)";
			Unit = "Nm";
			POWER = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey<PID_PowerFromFuelConsumption>(PIDsLocator.GetPIDKey<PID_PowerFromFuelConsumption>(), false));

			RPM = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey<PID_RPM>(PIDsLocator.GetPIDKey<PID_RPM>(), false));
		}

		/// <summary>Nm = kW × 9549 / rpm.</summary>
		protected override void Calculate(PID source)
		{
			// At zero RPM the last value is kept; for example, 30 kW at 3000 rpm gives 30 × 9549 /
			// 3000 ≈ 95.5 Nm.
			if (RPM.Value > 0)
				value = POWER.Value * 9549 / RPM.Value;
		}
	}
}
