/*
 * Returns true for IdentsAvailable, CodingAvailable, HardwareConnected and NoHardware. Other
 * statuses, such as HardwareConnecting, CommandLineMode or NoECU, give false, and values that are
 * not ECU_STATUSES give null.
 */
using CarScannerMaui.ELM327_Device;
using CarScannerMaui.OBD2;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class OBDReaderDisconnectedOrConnectedToELMorECUStatusToTrue : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            case ECU_STATUSES.IdentsAvailable:
            case ECU_STATUSES.CodingAvailable:
            case ECU_STATUSES.HardwareConnected:
            case ECU_STATUSES.NoHardware:
                return true;

        }
        // Statuses that are not listed fall through the switch to false.
        return false;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
