/*
 * Makes a translucent copy of a bound color for the gauge min and max pointers. Red, green and
 * blue are kept and alpha is set to 0.2. Values that are not colors give null.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class GaugeMinMaxPointersColorConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not Microsoft.Maui.Graphics.Color color))
            return null;
        return new Microsoft.Maui.Graphics.Color(color.Red, color.Green, color.Blue, (float)0.2);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
