/*
 * Returns true only when the bound value is GaugeNeedleStyle.FillWithPointer. Null, other styles
 * and other types give false, and reverse conversion throws.
 */
using System.Globalization;
using CarScannerMaui.Controls;

namespace CarScannerMaui.Common.XAMLConverters;

internal class GaugeNeedleStyleFillWithPointerToTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {        
        return (value is GaugeNeedleStyle.FillWithPointer);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
