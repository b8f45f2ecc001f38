/*
 * Returns true for IdentsAvailable and false for CodingAvailable. Every other status, and every
 * value that is not ECU_STATUSES, gives null.
 */
using CarScannerMaui.ELM327_Device;
using CarScannerMaui.OBD2;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class OBDReaderStatusConnectingToECUToTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECU_STATUSES status))
            return null;
        switch (status)
        {
            case ECU_STATUSES.IdentsAvailable:
                return true;
            case ECU_STATUSES.CodingAvailable:
                return false;
        }
        // Unlisted statuses, such as HardwareConnected or NoHardware, give null, not false.
        return null;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();

}
