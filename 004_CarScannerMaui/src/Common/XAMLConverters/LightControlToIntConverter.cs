/*
 * Maps the string "On" to 1 and "Off" to 0. Any other value, including null or text with different
 * casing, also gives 0.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class LightControlToIntConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        switch (value)
        {
            case "Off":
                return 0 ;
            case "On":
                return 1 ;
            default:
                return 0 ;
        }


    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();

}
