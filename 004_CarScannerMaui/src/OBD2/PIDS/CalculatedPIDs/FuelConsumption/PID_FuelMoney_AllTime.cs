using CarScannerMaui.OBD2.CommandsRunner;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2.Helper.Data;
using CarScannerMaui.Common.Utilities.Extensions;
using OBD.Common.Database;
using OBD.Common.OBD2.PIDS.OldUnitsHelper;
using CarScannerMaui.OBD2.PIDS.UnitConverters;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption
{
	internal class PID_FuelMoney_AllTime : CalculatedPIDV2
	{
		IPIDFloatValue FuelMoneyPID;

		public override void Initialize()
		{
			this.FuelMoneyPID = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption.PID_FuelMoney>(), false)) as PIDFloatValue;
		}

		/// <summary>
		/// A reset seeds this total with the current trip cost instead of zero.
		/// </summary>
		public override void ResetValues()
		{
			this.SetFloatValue(this.FuelMoneyPID.Value);
		}
	}
}
