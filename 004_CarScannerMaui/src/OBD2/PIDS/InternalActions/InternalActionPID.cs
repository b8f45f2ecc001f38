/*
 * A custom PID that always reports itself available; setting availability has no effect.
 */
namespace CarScannerMaui.OBD2.PIDS.InternalActions
{
	internal class InternalActionPID : CustomPID
	{
		public override bool IsAvailable { get { return true; } set { } }
	}
}
