/*
 * Puts the string parameter in front of the bound value, so "Speed: " and 42 give "Speed: 42".
 * Without a parameter the result is "".
 */
using System.Globalization;
using CarScannerMauiResources;

namespace CarScannerMaui.Common.XAMLConverters;

internal class FormatStringConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if (parameter is not null)
        {
            return ((string)parameter + value);
        }
        return "";

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
