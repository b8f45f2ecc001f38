/*
 * Returns false for any ECU_STATUSES value and null for anything else. Reverse conversion throws.
 */
using CarScannerMaui.ELM327_Device;
using CarScannerMaui.OBD2;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class OBDReaderStatusConnectedToECUToTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // The pattern checks only the type; the status value itself is not read.
        if ((value is null) || (value is not ECU_STATUSES))
            return null;
       
        return false;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
