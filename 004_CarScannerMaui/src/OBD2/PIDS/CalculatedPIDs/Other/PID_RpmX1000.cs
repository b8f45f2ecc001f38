namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	internal class PID_RpmX1000 : CalculatedPIDV2
	{
		public override void Initialize() { }
	}
}
