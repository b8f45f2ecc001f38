using CarScannerMaui.OBD2.CommandsRunner;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.PIDS.UnitConverters;
using CarScannerMaui.OBD2.Helper.Data;
using OBD.Common.Database;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Other
{
	/// <summary>
	/// Estimates power from vehicle motion. It follows speed, barometric pressure, ambient
	/// temperature, calculated mass airflow and acceleration.
	/// </summary>
	public class PID_PowerFromAcceleration : CalculatedPIDV2
	{
		IPIDFloatValue SpeedPID;
		IPIDFloatValue BARO;
		IPIDFloatValue AMBIENT_TEMP;
		IPIDFloatValue FUEL_INPUT;
		/// <summary>
		/// A subscription that does not resolve to a PIDFloatValue leaves its field null after the
		/// as-cast.
		/// </summary>
		IPIDFloatValue ACCELERATION_FROM_SPEED;
		double GRAV;

		public override void Initialize()
		{
			SpeedPID = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																	PIDsLocator.GetPIDKey<PID_SpeedKMH>(), false)) as PIDFloatValue;
			BARO = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																PIDsLocator.GetPIDKey<PID_BAR>(), false)) as PIDFloatValue;
			AMBIENT_TEMP = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																		 PIDsLocator.GetPIDKey<PID_AirTempC>(), false)) as PIDFloatValue;
			FUEL_INPUT = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																		PIDsLocator.GetPIDKey<PID_CALCULATED_MassAirfow>(), false)) as PIDFloatValue;
			// Acceleration is itself derived from speed, so speed changes reach this PID through
			// two inputs.
			ACCELERATION_FROM_SPEED = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(
																							PIDsLocator.GetPIDKey<PID_AccelerationFromSpeed>(), false)) as
					PIDFloatValue;
		}
	}
}
