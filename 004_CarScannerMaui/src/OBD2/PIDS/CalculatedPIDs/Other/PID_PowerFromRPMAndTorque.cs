using CarScannerMaui.Common;
using CarScannerMaui.OBD2.CommandsRunner;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	/// <summary>
	/// Power is combined from engine torque percentage and RPM. Both subscriptions must resolve.
	/// </summary>
	internal class PID_PowerFromRPMAndTorque : CalculatedPIDV2
	{
		IPIDFloatValue TORQUE;
		IPIDFloatValue RPM;

		public override void Initialize()
		{
			TORQUE = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																PIDsLocator.GetPIDKey<PID_EngineTorqueActualPracent>(), false)) as PIDFloatValue;

			RPM = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
															PIDsLocator.GetPIDKey<PID_RPM>(), false)) as PIDFloatValue;
		}
	}
}
