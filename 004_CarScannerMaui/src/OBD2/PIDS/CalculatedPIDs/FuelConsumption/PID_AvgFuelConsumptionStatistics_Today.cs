/*
 * Computes today's average consumption in L/100km from the daily fuel-used and daily distance
 * PIDs, both registered as followed inputs in Initialize.
 */
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_AvgFuelConsumptionStatistics_Today : CalculatedPIDV2
	{
		IPIDFloatValue FuelUsedPID;
		IPIDFloatValue DistanceTravelledPID;

		public override void Initialize()
		{
			Name = "Average fuel consumption, today";
			Unit = "L/100km";
			FuelUsedPID = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey<PID_TotalFuelUsed_Today>(
								PIDsLocator.GetPIDKey<PID_TotalFuelUsed_Today>(), false) as CalculatedPIDV2);
			DistanceTravelledPID = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey<Common.PID_TotalDistance_Today>(
								PIDsLocator.GetPIDKey<Common.PID_TotalDistance_Today>(), false) as CalculatedPIDV2);
		}

		/// <summary>L/100 km over the period: its fuel used over its distance.</summary>
		protected override void Calculate(PID source)
		{
			// While distance is zero the previous value is kept; for example, 3.5 L over 50 km
			// gives 7 L/100km.
			if (DistanceTravelledPID.Value > 0)
				value = FuelUsedPID.Value * 100 / DistanceTravelledPID.Value;
		}
	}
}
