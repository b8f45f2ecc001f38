/*
 * Replaces null or an empty string with the localized NotSelected text from ShareStringResource.
 * Whitespace strings and non-string values are left as they are, and reverse conversion throws.
 */
using CarScannerMauiResources;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class EmptyStringToNotSelectedConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is string text && text.Length == 0))
            return ShareStringResource.Instance["NotSelected"];
        return value;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
