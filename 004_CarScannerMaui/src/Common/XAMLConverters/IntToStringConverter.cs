/*
 * Turns any non-null value into its ToString() text, so numbers use the current culture, and keeps
 * null as null. Reverse conversion throws.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class IntToStringConverter : IValueConverter
{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if (value is null)
            return null;
        return value.ToString();

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
