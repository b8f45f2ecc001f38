/*
 * Replaces null or an empty string with the localized text under the Noname key and returns any
 * other value unchanged. EmptyConverterParameterToNotSelectedStringConverter also calls it
 * directly to get that text.
 */
using CarScannerMauiResources;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class EmptyStringToNonameConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is string text && text.Length == 0))
            return ShareStringResource.Instance["Noname"];
        return value;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
