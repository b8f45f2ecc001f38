/*
 * Gives false for ECU_STATUSES.NoHardware and true for every other status, the opposite of
 * OBDReaderDisconnectedStatusToTrue. Values that are not ECU_STATUSES give null.
 */
using System.Globalization;
using CarScannerMaui.OBD2;
using CarScannerMaui.ELM327_Device;

namespace CarScannerMaui.Common.XAMLConverters;

internal class OBDReaderDisconnectedStatusToFalse : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            case ECU_STATUSES.NoHardware:
                return false;
                
          
            // Default covers every remaining status, so a status added to the enum also gives
            // true.
            default:
                return true;
        }      
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }
}
