/*
 * Uses litre as the base unit for volume flow and offers litres plus US and imperial gallons for
 * conversion.
 */
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.UnitConverters
{
	internal class VolumeFlowConverter : AbstractUnitConverter
	{
		protected override UnitsHelper.Units BaseUnit
		{
			get { return UnitsHelper.Units.Liters; }
		}
		private UnitsHelper.Units[] units;
		public override UnitsHelper.Units[] GetUnits {
			get {
				// The array is built on first read and then cached; the empty setter keeps it
				// fixed.
				return this.units ?? (this.units = new UnitsHelper.Units[]
				{
					UnitsHelper.Units.Liters,
					UnitsHelper.Units.GallonsUS,
					UnitsHelper.Units.GallonsImperial
				});
			}
			protected set { } }
	}
}
