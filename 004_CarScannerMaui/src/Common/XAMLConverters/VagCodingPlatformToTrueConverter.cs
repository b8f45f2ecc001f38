/*
 * Returns whether a CodingPlatform flags value includes CodingPlatform.VAG_UDS. Null and other
 * types give false.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class VagCodingPlatformToTrueConverter : IValueConverter
{
		
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not  CodingPlatform  platform))
            return false;

        // HasFlag is true when all bits of VAG_UDS are set, so combined values that contain it
        // also give true.
        return platform.HasFlag(CodingPlatform.VAG_UDS);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
