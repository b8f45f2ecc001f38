/*
 * Smooths the trip-average consumption over the last 10 seconds. Each time the followed average
 * PID runs its action, its value is stamped with the current time and added to a time-limited
 * list, and the list's mean becomes this PID's value.
 */
using System;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_AvgFuelConsumption10Seconds : CalculatedPIDV2
	{
		PID_AVGFuelConsumption avgConsumption;
		DoubleValueTimeLimitedList valueContainer;
		public override void Initialize()
		{
			Name = "Average fuel consumption (10 s)";
			Unit = "L/100km";
			avgConsumption = this.followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																								PIDsLocator.GetPIDKey<FuelConsumption.PID_AVGFuelConsumption>(), false) as CalculatedPIDV2) as PID_AVGFuelConsumption;
			valueContainer = new DoubleValueTimeLimitedList(new TimeSpan(0, 0, 10));
			// The list is created just before this callback is registered, so the callback never
			// finds it null.
			avgConsumption.AddAction(() =>
			{
				valueContainer.AddLast(new DoubleValueItem(avgConsumption.Value, DateTime.Now));
				this.SetFloatValue(this.valueContainer.GetTimeFilteredAvgValue());
			});
		}
	}
}
