/*
 * A base for values combined from two engine PIDs whose keys come from s_pid_A and s_pid_B;
 * decode_action merges their two values into one. It always reports itself available and ignores
 * attempts to set availability.
 */
using System;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	public class PID_SubaruSSM2DoublePID : CalculatedPIDV2
	{
		/// <summary>
		/// Both keys must be set before Initialize runs, because Initialize uses them to look up
		/// the engine PIDs.
		/// </summary>
		protected string s_pid_A;
		protected string s_pid_B;
		IPIDFloatValue pid_A;
		IPIDFloatValue pid_B;
		Func<double, double, double> decode_action;

		public override bool IsAvailable { get { return true; } set { } }

		public override void Initialize()
		{
			pid_A = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
															PIDsLocator.GetPIDKey(s_pid_A, ECUHeaders.Engine), false)) as PIDFloatValue;
			pid_B = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
															PIDsLocator.GetPIDKey(s_pid_B, ECUHeaders.Engine), false)) as PIDFloatValue;
		}

		protected override void Calculate(PID source)
		{
			// Nothing is computed until both inputs have resolved and a decoder exists; until then
			// the value stays as it was.
			if (pid_A != null && pid_B != null && decode_action != null)
				value = decode_action(pid_A.Value, pid_B.Value);
		}
	}
}
