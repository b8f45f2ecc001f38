/*
 * Declares newton-metre as the base torque unit and lists the three torque units offered for
 * conversion.
 */
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.UnitConverters
{
	internal class TorqueConverter : AbstractUnitConverter
	{
		protected override UnitsHelper.Units BaseUnit
		{
			get { return UnitsHelper.Units.NewtonMeter; }
		}
		private UnitsHelper.Units[] units;
		public override UnitsHelper.Units[] GetUnits {
			get {
				// The array is built on first read and then cached; the empty setter keeps the
				// list fixed.
				return this.units ?? (this.units = new UnitsHelper.Units[]
				{
					UnitsHelper.Units.NewtonMeter,
					UnitsHelper.Units.PoundForceFoot,
					UnitsHelper.Units.KilogramForceMeter
				});
			}
			protected set { } }
	}
}
