/*
 * Counts four statuses as connected to the ECU and returns true for them: IdentsAvailable,
 * CodingAvailable, CommandLineMode and NoECU. Other statuses give false, and values that are not
 * ECU_STATUSES give null.
 */
using CarScannerMaui.ELM327_Device;
using CarScannerMaui.OBD2;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;
public class OBDReaderConnectedToECUStatusToTrue : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            case ECU_STATUSES.IdentsAvailable:
            case ECU_STATUSES.CodingAvailable:
            case ECU_STATUSES.CommandLineMode:
            // NoECU is grouped with the connected states here, so it also gives true.
            case ECU_STATUSES.NoECU:
                return true;

        }
        return false;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
