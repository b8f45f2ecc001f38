/*
 * Returns true when a bound double is greater than zero. Zero, negative numbers, NaN, null and
 * values that are not doubles give false, and reverse conversion throws.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public sealed class PositiveDoubleToBoolConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not double number))
            return false;

        return number > 0;

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
