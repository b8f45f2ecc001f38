/*
 * Copies the four radii of a CornerRadius into a Thickness in declaration order: TopLeft becomes
 * Left, TopRight Top, BottomLeft Right and BottomRight Bottom, so CornerRadius(1,2,3,4) gives
 * Thickness(1,2,3,4). A null value makes the unboxing throw.
 */
using System;
using System.Globalization;
#nullable disable
namespace CarScannerMaui.Common.XAMLConverters
{
    internal class CornerRadiusToThicknessConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (Microsoft.Maui.CornerRadius) value;

            return new Microsoft.Maui.Thickness(val.TopLeft, val.TopRight, val.BottomLeft, val.BottomRight);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
