using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class GaugeNeedleStyleFillToTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // True only when the needle style is Fill.
        return (value is not null) &&
               (value is CarScannerMaui.Controls.GaugeNeedleStyle.Fill);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
