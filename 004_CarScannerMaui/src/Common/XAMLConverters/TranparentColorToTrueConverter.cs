/*
 * Returns true when the bound value is null or equals Colors.Transparent, and false for other
 * colors and for values that are not colors.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class TranparentColorToTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        return value is null ||
               (value is Color clr && clr.Equals(Colors.Transparent));
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
