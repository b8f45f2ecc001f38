using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class GaugeNeedleStyleFillToTrueConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // True only when the value is a NeedleStyleFillWithPointer. This is the same test as
        // GaugeNeedleStyleFillWithPointerToTrueConverter.
        return (value is not null) &&
               (value is CarScannerMaui.Gauges._GaugeBaseView.NeedleStyleFillWithPointer);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
