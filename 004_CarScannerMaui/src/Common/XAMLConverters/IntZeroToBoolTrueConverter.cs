/*
 * Returns true when a bound int is zero, and false for other ints and for null.
 */
using CarScannerMaui.OBD2;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class IntZeroToBoolTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if (value is null)
            return false;
        if (value is int num)
            return num == 0;

        // Any other value type throws instead of giving false.
        throw new InvalidOperationException("The value must be int");
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
