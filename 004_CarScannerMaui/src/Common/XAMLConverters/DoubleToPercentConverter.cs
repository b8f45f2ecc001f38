/*
 * Shows a number as a percentage: an int or double is made absolute, multiplied by 100 and
 * formatted "0.##" in the current culture, with " %" appended. For example, -0.256 gives "25.6 %"
 * and the int 1 gives "100 %"; null or other types throw.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class DoubleToPercentConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = (double)((value is int intValue) ? intValue : (double)value);
            
            return (Math.Abs(val) * 100).ToString("0.##") + " %";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
