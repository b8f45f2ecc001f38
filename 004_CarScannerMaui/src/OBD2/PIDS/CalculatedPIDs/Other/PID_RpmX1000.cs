/*
 * Rescales the followed RPM PID to thousands of revolutions, so 2500 rpm shows as 2.5.
 */
namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	internal class PID_RpmX1000 : CalculatedPIDV2
	{
		public override void Initialize()
		{
			Name = "Engine RPM x1000";
			Unit = "x1000 rpm";
			RPM = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_RPM>(), false));
		}

		IPIDFloatValue RPM;

		protected override void Calculate(PID source)
		{
			value = RPM.Value / 1000;
		}
	}
}
