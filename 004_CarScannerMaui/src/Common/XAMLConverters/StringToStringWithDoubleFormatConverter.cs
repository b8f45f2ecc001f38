/*
 * Puts the localized SensorLatency text in front of the value, formatted with up to three
 * decimals, so 0.12345 shows as 0.123. Values that are not numbers ignore the format.
 */
using System;
using System.Globalization;
using CarScannerMauiResources;

namespace CarScannerMaui.Common.XAMLConverters;

internal class StringToStringWithDoubleFormatConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture) => $"{ShareStringResource.Instance["SensorLatency"]} {value:0.###}";

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
