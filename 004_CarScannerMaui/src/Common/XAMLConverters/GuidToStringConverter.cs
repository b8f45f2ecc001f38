/*
 * Shows a Guid as hexadecimal text through the ToHex(true) extension. Guid.Empty, and anything
 * that is not a Guid, gives null. Reverse conversion throws.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class GuidToStringConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is Guid guid) && (guid != Guid.Empty))
            return guid.ToHex(true);

        return null;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }
}
