/*
 * Declares volt as the base voltage unit and lists volt and millivolt as the units offered for
 * conversion.
 */
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.UnitConverters
{
	internal class VoltageConverter : AbstractUnitConverter
	{
		protected override UnitsHelper.Units BaseUnit
		{
			get { return UnitsHelper.Units.Volt; }
		}
		private UnitsHelper.Units[] units;
		public override UnitsHelper.Units[] GetUnits {
			get {
				// The array is built on first read and then cached; the empty setter keeps it
				// fixed.
				return this.units ?? (this.units = new UnitsHelper.Units[]
				{
					UnitsHelper.Units.Volt,
					UnitsHelper.Units.Millivolt
				});
			}
			protected set { } }
	}
}
