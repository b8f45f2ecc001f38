/*
 * Returns true for ECU_STATUSES.IdentsAvailable and false for every other status. Values that are
 * not ECU_STATUSES give null, and reverse conversion throws.
 */
using CarScannerMaui.ELM327_Device;
using CarScannerMaui.OBD2;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class OBDReaderConnectedToECUAndIdentsAvailableStatusToTrue : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            

            case ECU_STATUSES.IdentsAvailable:
                return true; 
                

            // CodingAvailable takes the same false branch as default, like any status that is not
            // listed.
            case ECU_STATUSES.CodingAvailable:
            default:
                return false;
        }
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
