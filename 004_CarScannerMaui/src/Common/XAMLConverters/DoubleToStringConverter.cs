/*
 * Formats a double with exactly three decimals, so 2.25 gives "2.250", using the binding culture's
 * number format or the current culture's if none is passed. Null and any non-double value are
 * shown as zero with three decimals, with the culture's decimal separator.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class DoubleToStringConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (double)((value is double && value != null) ? value : 0d);

            var cc = culture ?? CultureInfo.CurrentCulture;
            var format = cc.NumberFormat ?? new NumberFormatInfo();

            var format2 = "0.000";

            return (val).ToString(format2, format);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
