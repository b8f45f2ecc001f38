/*
 * Inverts a bool for one-way bindings: true gives false, while false, null and any non-bool value
 * give true.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class BoolToNegativeConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value counts as false here, so it comes out as true.
            var val = value is bool v && v;
            return !val;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
