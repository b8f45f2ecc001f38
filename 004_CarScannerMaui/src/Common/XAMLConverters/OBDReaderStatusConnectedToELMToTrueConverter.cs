/*
 * Returns true for ECU_STATUSES.HardwareConnected. It returns false for CodingAvailable,
 * IdentsAvailable, CommandLineMode, NoECU, HardwareConnecting and NoHardware.
 */
using CarScannerMaui.ELM327_Device;
using CarScannerMaui.OBD2;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class OBDReaderStatusConnectedToELMToTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            case ECU_STATUSES.HardwareConnected:
                return true;
                
            case ECU_STATUSES.CodingAvailable:
            case ECU_STATUSES.IdentsAvailable:
            case ECU_STATUSES.CommandLineMode:
            case ECU_STATUSES.NoECU:
                return false;
            case ECU_STATUSES.HardwareConnecting:
                return false;
            case ECU_STATUSES.NoHardware:
                return false;
                
        }
        // A status not named in the switch, and any value that is not ECU_STATUSES, gives null
        // rather than false. A status newly added to the enum therefore gives null until it is
        // listed.
        return null;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
