/*
 * Turns a double into an angle in radians as 2π × number / 60, so 15 gives π/2. Zero, negative
 * numbers and non-doubles give 0.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class TimeSpanTotalIntSecondsToDoubleConverter : IValueConverter
	{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not double number) || (number <= 0))
            return 0;
        return Math.PI * 2 * number / 60;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
