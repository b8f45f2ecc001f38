using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	internal class PID_PowerFromAir : CalculatedPIDV2
	{
		IPIDFloatValue maf;
		public override void Initialize()
		{
			Name = "Engine power (air mass)";
			Unit = "kW";
			maf = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_CALCULATED_MassAirfow>(), false));
		}

		/// <summary>The engine's power from its air mass: the fuel it burns (MAF / AFR / density) × its energy × 30 % efficiency.</summary>
		protected override void Calculate(PID source)
		{
			bool diesel = CarScannerMaui.Settings.SharedSettings.Instance.FuelType == FuelTypes.Diesel;
			value = PID_PowerFromFuelConsumption.FuelPower(PID_InstantFuelRate.FromAirMass(maf.Value, diesel), diesel);
		}
	}
}
