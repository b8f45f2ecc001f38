/*
 * Returns false for Colors.Transparent and true for any other Color. Null gives null.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class TransparentColorToFalseConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if (value is null)
            return null;

        // Values that are not colors throw instead of returning a default.
        if (value is not Color color)
            throw new InvalidOperationException("The value must be a color");

        return !color.Equals(Colors.Transparent);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
