/*
 * Picks an icon file name from a validity flag. Null or false gives "denyed.png", while true, and
 * any value that is not a bool, gives "check3.png".
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class IsValidToIconSourceConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        return (value is null) || (value is bool ismarkedvalid && !ismarkedvalid) ? "denyed.png" : "check3.png";
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
