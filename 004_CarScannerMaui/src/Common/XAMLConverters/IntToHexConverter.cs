/*
 * Formats a bound int as uppercase hexadecimal with no prefix, so 255 becomes "FF". Null gives
 * null.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class IntToHexConverter : IValueConverter
{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if (value is null)
            return null;
        // The unboxing cast throws for any value that is not a boxed int.
        return $"{(int)value:X}";

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
