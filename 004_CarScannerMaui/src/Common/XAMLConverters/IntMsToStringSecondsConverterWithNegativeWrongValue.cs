/*
 * Shows a positive millisecond count as two-digit seconds with one decimal, followed by the
 * localized seconds unit. Zero, negative numbers and non-ints show the WrongValue text.
 */
using CarScannerMauiResources;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class IntMsToStringSecondsConverterWithNegativeWrongValue : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not int num) || (num <= 0))
            return ShareStringResource.Instance["WrongValue"];
        var time = TimeSpan.FromMilliseconds(num);
        // Example: 2500 ms has Seconds 2 and Milliseconds 500, and 500 / 100 = 5, so the text is
        // "02.5" plus the unit.
        return string.Format("{0:00}.{1:0}" + ShareStringResource.Instance["TimeUnitSeconds"]  , time.Seconds, time.Milliseconds/100);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
