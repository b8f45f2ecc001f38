/*
 * Replaces null or an empty string with the converter parameter. Every other value passes through
 * unchanged, including whitespace text and non-strings. Reverse conversion throws.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class EmptyStringToConvertererParameterConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is string text && text.Length == 0))
            return parameter;
        return value;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
