/*
 * Converts the followed tank-level percentage PID into litres, using the tank capacity from shared
 * settings.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_FuelLevelLiters : CalculatedPIDV2
	{
		IPIDFloatValue pidFuelPercent;

		public override void Initialize()
		{
			Name = "Fuel level";
			Unit = "L";
			this.pidFuelPercent = this.followingPIDs.Add(
				PIDsLocator.GetPIDByCommandKey<PID_FuelTankLevel>(
					PIDsLocator.GetPIDKey<PID_FuelTankLevel>(), false) as PIDFloatValue);
		}

		/// <summary>The tank level (%) × the tank's capacity.</summary>
		protected override void Calculate(PID source)
		{
			// For example, 40 % of a 50 L tank gives 40 × 50 / 100 = 20 L. The capacity is read on
			// every calculation, so a settings change applies at the next update.
			value = this.pidFuelPercent.Value * CarScannerMaui.Settings.SharedSettings.Instance.FuelTankCapacity / 100;
		}
	}
}
