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
		}
	}
}
