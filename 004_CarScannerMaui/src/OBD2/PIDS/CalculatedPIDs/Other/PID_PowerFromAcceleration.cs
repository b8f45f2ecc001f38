/*
 * Estimates the power needed to accelerate the vehicle and overcome air drag. It uses the speed,
 * acceleration, barometric pressure and air temperature PIDs, plus the vehicle mass from settings.
 * All inputs are followed, but a result is produced only when the acceleration PID triggers the
 * calculation.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;
using CarScannerMaui.OBD2.PIDS.UnitConverters;
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	public class PID_PowerFromAcceleration : CalculatedPIDV2
	{
		IPIDFloatValue SpeedPID;
		IPIDFloatValue BARO;
		IPIDFloatValue AMBIENT_TEMP;
		IPIDFloatValue FUEL_INPUT;
		IPIDFloatValue ACCELERATION_FROM_SPEED;
		double GRAV;

		public override void Initialize()
		{
			Name = "Power from acceleration";
			Unit = "kW";
			SpeedPID = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																	PIDsLocator.GetPIDKey<PID_SpeedKMH>(), false)) as PIDFloatValue;
			BARO = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																PIDsLocator.GetPIDKey<PID_BAR>(), false)) as PIDFloatValue;
			AMBIENT_TEMP = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																		 PIDsLocator.GetPIDKey<PID_AirTempC>(), false)) as PIDFloatValue;
			FUEL_INPUT = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																		PIDsLocator.GetPIDKey<PID_CALCULATED_MassAirfow>(), false)) as PIDFloatValue;
			ACCELERATION_FROM_SPEED = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																							PIDsLocator.GetPIDKey<PID_AccelerationFromSpeed>(), false)) as
					PIDFloatValue;
		}

		/// <summary>
		/// P = F × v, F = m × a + the air drag ½ ρ CdA v² (air density from the barometric
		/// pressure and the air temperature, CdA 0.7 m²).
		/// </summary>
		protected override void Calculate(PID source)
		{
			// Updates from speed, pressure or temperature are ignored, so the value is computed
			// once per new acceleration sample.
			if (!ReferenceEquals(source, ACCELERATION_FROM_SPEED))
				return;
			// Converts km/h to m/s.
			double v = SpeedPID.Value / 3.6;
			// Scaled by the same 3.6 factor as speed.
			double a = ACCELERATION_FROM_SPEED.Value / 3.6;
			// Ideal-gas density ρ = p / (R·T) with R = 287.05 J/(kg·K). Pressure is multiplied by
			// 1000, treating it as kPa, and temperature is converted to kelvin; 101.3 kPa at 20 °C
			// gives about 1.20 kg/m³.
			double rho = BARO.Value * 1000 / (287.05 * (AMBIENT_TEMP.Value + 273.15));
			double force = CarScannerMaui.Settings.SharedSettings.Instance.VehicleMass * a + 0.5 * rho * 0.7 * v * v;
			// Watts are converted to kW and floored at 0. For example, 1500 kg at 1 with 20 m/s
			// and ρ 1.2 gives a force of 1500 + 168 = 1668 N and a power of about 33.4 kW.
			value = Math.Max(0, force * v / 1000);
		}
	}
}
