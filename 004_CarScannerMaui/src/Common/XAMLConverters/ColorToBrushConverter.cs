using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

/// <summary>A Color to a SolidColorBrush of that colour (null stays null).</summary>
public sealed class ColorToBrushConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is Color color ? new SolidColorBrush(color) : null;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is SolidColorBrush brush ? brush.Color : null;
}
