/*
 * Caps a double at BlueLineGauge.BlueLine_Finish, mapping infinities and larger values to that
 * limit. Values that are not doubles give null, and reverse conversion throws.
 */
using System;
using System.Globalization;
using static CarScannerMaui.Gauges.BlueLineGauge;

namespace CarScannerMaui.Common.XAMLConverters;

internal class ExcludeInfinityFromDoubleConverterAndLimitToBlueLineFinish : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not double))
            return null;
        // IsInfinity checks both signs, so negative infinity also becomes BlueLine_Finish. NaN
        // fails both tests and passes through.
        if (double.IsInfinity((double)value) || (double)value > BlueLine_Finish)
            return BlueLine_Finish;
        return value;

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
