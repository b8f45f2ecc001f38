using CarScannerMaui.OBD2.CommandsRunner;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.Common.Utilities.Extensions;
using OBD.Common.Database;
using OBD.Common.OBD2.PIDS.OldUnitsHelper;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_TotalFuelUsed_ThisWeek : CalculatedPIDV2
	{
		IPIDFloatValue FuelUsedPID;

		public override void Initialize()
		{
			this.FuelUsedPID = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption.PID_TotalFuelUsed>(), false)) as PIDFloatValue;
		}

		/// <summary>
		/// A reset seeds this total with the current trip fuel used instead of zero.
		/// </summary>
		public override void ResetValues()
		{
			this.SetFloatValue(this.FuelUsedPID.Value);
		}
	}
}
