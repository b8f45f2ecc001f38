/*
 * Gives true only for ECU_STATUSES.NoHardware and false for every other status. Values that are
 * not ECU_STATUSES give null, and reverse conversion throws.
 */
using System.Globalization;
using CarScannerMaui.OBD2;
using CarScannerMaui.ELM327_Device;

namespace CarScannerMaui.Common.XAMLConverters;

internal class OBDReaderDisconnectedStatusToTrue : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            case ECU_STATUSES.NoHardware:
                return true;
                
           
            // Default covers every remaining status, so a status added to the enum also gives
            // false.
            default:
                return false;
        }      
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
