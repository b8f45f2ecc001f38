/*
 * Declares litre as the base volume unit and lists the five metric and gallon units offered for
 * conversion.
 */
using CarScannerMaui.OBD2.Helper.Data;

namespace CarScannerMaui.OBD2.PIDS.UnitConverters
{
	internal class VolumeConverter : AbstractUnitConverter
	{
		protected override UnitsHelper.Units BaseUnit
		{
			get { return UnitsHelper.Units.Liters; }
		}
		private UnitsHelper.Units[] units;
		public override UnitsHelper.Units[] GetUnits {
			get {
				// The array is built on first read and then cached; the empty setter keeps the
				// list fixed.
				return this.units ?? (this.units = new UnitsHelper.Units[]
				{
					UnitsHelper.Units.Liters,
					UnitsHelper.Units.MilliLiters,
					UnitsHelper.Units.CubicMeters,
					UnitsHelper.Units.GallonsUS,
					UnitsHelper.Units.GallonsImperial
				});
			}
			protected set { } }
	}
}
