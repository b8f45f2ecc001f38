/*
 * Reports how much more fuel the tank can hold. It follows the fuel-level-in-litres PID and
 * subtracts that from the configured tank capacity.
 */
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	internal class PID_FreeSpaceInFuelTank : CalculatedPIDV2
	{
		IPIDFloatValue pidFuelLevelLiters;

		public override void Initialize()
		{
			Name = "Free space in fuel tank";
			Unit = "L";
			this.pidFuelLevelLiters = this.followingPIDs.Add(
				PIDsLocator.GetPIDByCommandKey<PID_FuelLevelLiters>(
					PIDsLocator.GetPIDKey(typeof(PID_FuelLevelLiters)), false) as CalculatedPIDV2);
		}

		/// <summary>The tank's capacity less the fuel in it.</summary>
		protected override void Calculate(PID source)
		{
			// Clamped at zero, so a level above capacity reads 0; for example, a 50 L tank holding
			// 32 L gives 18 L.
			value = Math.Max(0, CarScannerMaui.Settings.SharedSettings.Instance.FuelTankCapacity - this.pidFuelLevelLiters.Value);
		}
	}
}
