/*
 * Derives a padding of width / 40, capped at 6, so a width of 160 gives 4 and 400 gives 6. Values
 * that are not doubles give 4.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class ProgressBarWidthToPaddingConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not double width))
            return 4;

        return Math.Min(6, width / 40);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
