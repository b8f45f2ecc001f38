/*
 * Returns true for ECU_STATUSES.HardwareConnected and null for every other status and for any
 * value that is not a status. No input gives false.
 */
using System.Globalization;
using CarScannerMaui.OBD2;
using CarScannerMaui.ELM327_Device;

namespace CarScannerMaui.Common.XAMLConverters;

internal class OBDReaderStatusDisconnectedFromECUToTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            case ECU_STATUSES.HardwareConnected:
                return true;
                
 
        }
        // Statuses not named in the switch fall through to null.
        return null;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
