/*
 * Computes engine power in kW from three followed PIDs: actual torque percent, reference torque
 * and RPM.
 */
using CarScannerMaui.Common;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	internal class PID_PowerFromRPMAndTorque : CalculatedPIDV2
	{
		IPIDFloatValue TORQUE;
		IPIDFloatValue RPM;

		public override void Initialize()
		{
			Name = "Engine power (torque)";
			Unit = "kW";
			REFERENCE_TORQUE = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_EngineReferenceTorque>(), false));
			TORQUE = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																PIDsLocator.GetPIDKey<PID_EngineTorqueActualPracent>(), false)) as PIDFloatValue;

			RPM = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
															PIDsLocator.GetPIDKey<PID_RPM>(), false)) as PIDFloatValue;
		}

		/// <summary>
		/// Declared here but assigned in Initialize along with the other inputs.
		/// </summary>
		IPIDFloatValue REFERENCE_TORQUE;

		/// <summary>kW = Nm × rpm / 9549, Nm = the actual torque (%) × the reference torque (01 63) / 100.</summary>
		protected override void Calculate(PID source)
		{
			// For example, 50 % of 300 Nm at 3000 rpm gives 150 Nm × 3000 / 9549 ≈ 47.1 kW.
			value = TORQUE.Value * REFERENCE_TORQUE.Value / 100 * RPM.Value / 9549;
		}
	}
}
