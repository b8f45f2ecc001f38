/*
 * Turns a skip-cycles count into a localized priority label: 0 is Highest, 1 is High and 2 is
 * Medium.
 */
using System.Globalization;
using CarScannerMauiResources;

namespace CarScannerMaui.Common.XAMLConverters;

internal class SkipCyclesIntToPriorityStringConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // A missing or non-int value is labeled High, the same as 1.
        if ((value is null) || (value is not int number))
            return ShareStringResource.Instance["High"];
        switch (number)
        {
            case 0:
                return ShareStringResource.Instance["Highest"];
            case 1:
                return ShareStringResource.Instance["High"];
            case 2:
                return ShareStringResource.Instance["Medium"];
            default:
                // Any other number, negative ones included, is inserted as {0} into the
                // 1PriorityItem format, so 5 fills that format with 5.
                return string.Format(ShareStringResource.Instance["1PriorityItem"] , number);
        }
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
