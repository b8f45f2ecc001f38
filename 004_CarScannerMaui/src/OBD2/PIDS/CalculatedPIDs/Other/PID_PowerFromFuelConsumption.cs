/*
 * Estimates engine power in kW from the instant fuel rate PID, choosing diesel or petrol energy
 * content from the fuel-type setting. The formula sits in the static FuelPower helper so other
 * PIDs can reuse it.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	public class PID_PowerFromFuelConsumption : CalculatedPIDV2
	{
		PID_InstantFuelRate CALC_FUEL_RATE;
		public override void Initialize()
		{
			Name = "Engine power (fuel)";
			Unit = "kW";
			CALC_FUEL_RATE = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																										PIDsLocator.GetPIDKey<PID_InstantFuelRate>(),
																										false)) as PID_InstantFuelRate;
		}

		/// <summary>The engine's power from the fuel it burns: L/h × kWh per litre (petrol 8.9, diesel 9.9) × 30 % efficiency.</summary>
		protected override void Calculate(PID source)
		{
			value = FuelPower(CALC_FUEL_RATE.Value, CarScannerMaui.Settings.SharedSettings.Instance.FuelType == FuelTypes.Diesel);
		}

		/// <summary>
		/// For example, 10 L/h of petrol gives 10 × 8.9 × 0.3 = 26.7 kW; the same rate of diesel
		/// gives 29.7 kW.
		/// </summary>
		public static double FuelPower(double litresPerHour, bool diesel) => litresPerHour * (diesel ? 9.9 : 8.9) * 0.3;
	}
}
