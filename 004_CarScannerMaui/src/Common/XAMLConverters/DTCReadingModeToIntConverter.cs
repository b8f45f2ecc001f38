/*
 * Passes a DTCReading.Modes value through unchanged and maps anything else, including null, to -1;
 * reverse conversion throws.
 */
using System.Globalization;
using static CarScannerMaui.OBD2.OBD2Constants;

namespace CarScannerMaui.Common.XAMLConverters;


public class DTCReadingModeToIntConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not DTCReading.Modes digit))
            return -1;
        // The boxed enum itself is returned; it is not cast to int here.
        return value;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
