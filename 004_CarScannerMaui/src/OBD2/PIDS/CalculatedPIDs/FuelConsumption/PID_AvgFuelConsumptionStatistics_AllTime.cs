/*
 * Computes the all-time average consumption in L/100km from the all-time fuel-used and all-time
 * distance PIDs, both registered as followed inputs in Initialize.
 */
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_AvgFuelConsumptionStatistics_AllTime : CalculatedPIDV2
	{
		IPIDFloatValue FuelUsedPID;
		IPIDFloatValue DistanceTravelledPID;

		public override void Initialize()
		{
			Name = "Average fuel consumption, all time";
			Unit = "L/100km";
			FuelUsedPID = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey<PID_TotalFuelUsed_AllTime>(
								PIDsLocator.GetPIDKey<PID_TotalFuelUsed_AllTime>(), false) as CalculatedPIDV2);
			DistanceTravelledPID = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey<Common.PID_TotalDistance_AllTime>(
								PIDsLocator.GetPIDKey<Common.PID_TotalDistance_AllTime>(), false) as CalculatedPIDV2);
		}

		/// <summary>L/100 km over the period: its fuel used over its distance.</summary>
		protected override void Calculate(PID source)
		{
			// While distance is zero the previous value is kept; for example, 500 L over 8000 km
			// gives 6.25 L/100km.
			if (DistanceTravelledPID.Value > 0)
				value = FuelUsedPID.Value * 100 / DistanceTravelledPID.Value;
		}
	}
}
