/*
 * Integrates the instant fuel rate PID over time into a running litre total for the trip, using a
 * stopwatch to time the gap between successive calculations.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_TotalFuelUsed : CalculatedPIDV2
	{
		PID_InstantFuelRate PID_FuelRate;
		System.Diagnostics.Stopwatch sw;

		double S;
		public override void ResetValues()
		{
			// A reset zeroes the total but leaves the stopwatch running, so the next calculation
			// still counts the time since the previous one.
			this.SetFloatValue(0);
		}

		public override void Initialize()
		{
			Name = "Fuel used";
			Unit = "L";
			PID_FuelRate = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_InstantFuelRate>(), false)) as PID_InstantFuelRate;
		}

		/// <summary>Litres = ∫ fuel rate dt: each rate value counts for the time since the previous one.</summary>
		protected override void Calculate(PID source)
		{
			// The stopwatch starts on the first call, so that call adds about nothing. Later calls
			// add rate × elapsed hours; for example, 7.2 L/h over 5 s adds 0.01 L.
			sw ??= System.Diagnostics.Stopwatch.StartNew();
			double hours = sw.Elapsed.TotalHours;
			sw.Restart();
			value += PID_FuelRate.Value * hours;
		}
	}
}
