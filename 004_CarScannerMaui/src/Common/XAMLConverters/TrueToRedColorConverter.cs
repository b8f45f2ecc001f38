/*
 * Returns Colors.Red for true and Colors.LightCyan for false. Null and values that are not bools
 * also give red.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class TrueToRedColorConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        return (value is null) || (value is not bool) || ((bool)value) ? Colors.Red : Colors.LightCyan;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
