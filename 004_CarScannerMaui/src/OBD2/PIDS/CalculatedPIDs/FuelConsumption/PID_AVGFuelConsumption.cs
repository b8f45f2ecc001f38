/*
 * Derives the trip's average consumption in L/100km from two calculated PIDs, total distance and
 * total fuel used. Initialize looks both up and registers them as followed inputs, so Calculate
 * reads their current values.
 */
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_AVGFuelConsumption : CalculatedPIDV2
	{
		CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common.PID_TotalDistance distancePID;
		PID_TotalFuelUsed fuelUsedPID;

		public override void Initialize()
		{
			Name = "Average fuel consumption";
			Unit = "L/100km";
			distancePID = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
												PIDsLocator.GetPIDKey<CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common.PID_TotalDistance>(), false) as CalculatedPIDV2) as CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common.PID_TotalDistance;

			fuelUsedPID = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
												PIDsLocator.GetPIDKey<PID_TotalFuelUsed>(), false) as CalculatedPIDV2) as PID_TotalFuelUsed;
		}

		/// <summary>L/100 km: the trip's fuel used over its distance.</summary>
		protected override void Calculate(PID source)
		{
			// With no distance yet, value keeps its previous contents instead of dividing by zero;
			// for example, 3 L over 60 km gives 5 L/100km.
			if (distancePID.Value > 0)
				value = fuelUsedPID.Value * 100 / distancePID.Value;
		}
	}
}
