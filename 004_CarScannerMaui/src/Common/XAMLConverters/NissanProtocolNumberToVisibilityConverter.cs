/*
 * Returns, as a bool, whether a bound protocol number appears in
 * NissanSPVehicleTable.NissanProtocols. Values that are not ints give null, and reverse conversion
 * throws.
 */
using CarScannerMaui.Vehicles.VehicleTable;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class NissanProtocolNumberToVisibilityConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not int number))
            return null;

        return NissanSPVehicleTable.NissanProtocols.Contains(number);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
