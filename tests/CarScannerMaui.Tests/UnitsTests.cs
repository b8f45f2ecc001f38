using static CarScannerMaui.UnitsHelper;

namespace CarScannerMaui.Tests;

public class UnitsTests
{
    /// <summary>
    /// Each row is compared to 5 decimal places. The fuel rows invert, so 5 L/100 km gives 100 / 5
    /// = 20 km/L.
    /// </summary>
    [Theory]
    [InlineData(Units.degC, Units.degF, 100, 212)]          // temperature
    [InlineData(Units.degF, Units.degC, 32, 0)]
    [InlineData(Units.K, Units.degC, 273.15, 0)]
    [InlineData(Units.km, Units.miles, 1.609344, 1)]        // distance
    [InlineData(Units.feet, Units.meters, 1, 0.3048)]
    [InlineData(Units.kmh, Units.mph, 100, 62.137119)]      // speed
    [InlineData(Units.bar, Units.kPa, 1, 100)]              // pressure
    [InlineData(Units.psi, Units.kPa, 1, 6.894757)]
    [InlineData(Units.GallonsUS, Units.Liters, 1, 3.785412)] // volume
    [InlineData(Units.GallonsImperial, Units.Liters, 1, 4.54609)]
    [InlineData(Units.MilliLiters, Units.Liters, 1500, 1.5)]
    [InlineData(Units.LPer100Km, Units.KmPerL, 5, 20)]      // fuel consumption (inverse)
    [InlineData(Units.LPer100Km, Units.MpgUS, 10, 23.521458)]
    [InlineData(Units.MpgUK, Units.LPer100Km, 28.248094, 10)]
    [InlineData(Units.PoundForceFoot, Units.NewtonMeter, 1, 1.355818)] // torque
    [InlineData(Units.KilogramForceMeter, Units.NewtonMeter, 1, 9.80665)]
    [InlineData(Units.Millivolt, Units.Volt, 12600, 12.6)]  // voltage
    [InlineData(Units.hp, Units.kW, 100, 73.549875)]        // power
    public void Converts_between_units_of_one_quantity(Units from, Units to, double value, double expected) =>
        Assert.Equal(expected, UnitsHelper.Convert(value, from, to), 5);

    [Fact]
    public void Refuses_other_quantities_and_finds_each_units_counterpart()
    {
        // Units of different quantities are refused with ArgumentException rather than converted.
        Assert.Throws<ArgumentException>(() => UnitsHelper.Convert(1, Units.kmh, Units.degC));
        Assert.True(UnitsHelper.TryGetConversionFunction(Units.degC, out var toFahrenheit));
        Assert.Equal(212, toFahrenheit(100), 6);
        // rpm has no counterpart unit, so no function is returned.
        Assert.False(UnitsHelper.TryGetConversionFunction(Units.rpm, out _));
        // Units are found by their text form, and GetUnitString gives the display form.
        Assert.Equal(Units.kmh, UnitsHelper.GetUnits("km/h"));
        Assert.Equal(Units.degF, UnitsHelper.GetUnits("degF"));
        Assert.Equal("°C", UnitsHelper.GetUnitString(Units.degC));
    }
}
