using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.InternalStatistics;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	/// <summary>
	/// All-time average from the all-time fuel used and all-time distance totals.
	/// </summary>
	internal class PID_AvgFuelConsumptionStatistics_AllTime : CalculatedPIDV2
	{
		IPIDFloatValue FuelUsedPID;
		IPIDFloatValue DistanceTravelledPID;

		public override void Initialize()
		{
			FuelUsedPID = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey<PID_TotalFuelUsed_AllTime>(
								PIDsLocator.GetPIDKey<PID_TotalFuelUsed_AllTime>(), false) as CalculatedPIDV2);
			DistanceTravelledPID = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey<Common.PID_TotalDistance_AllTime>(
								PIDsLocator.GetPIDKey<Common.PID_TotalDistance_AllTime>(), false) as CalculatedPIDV2);
		}
	}
}
