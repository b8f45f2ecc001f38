/*
 * Returns true for ECU_STATUSES.CodingAvailable and false for every other status. Values that are
 * not ECU_STATUSES give null, and reverse conversion throws.
 */
using CarScannerMaui.OBD2;
using System.Globalization;
using CarScannerMaui.ELM327_Device;

namespace CarScannerMaui.Common.XAMLConverters;

internal class OBDReaderConnectedToECUAndCodingAvailableStatusToTrue : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            
            case ECU_STATUSES.CodingAvailable:
                return true ; 
                
            // IdentsAvailable takes the same false branch as default, like any status that is not
            // listed.
            case ECU_STATUSES.IdentsAvailable:
            default:
                return false;
        }
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
