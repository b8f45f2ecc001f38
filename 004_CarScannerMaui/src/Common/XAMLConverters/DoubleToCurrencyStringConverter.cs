/*
 * Formats a double with exactly three decimals using the binding culture's number format, or the
 * current culture's when none is given. Null and non-double values show as 0; for example, 1.5
 * gives "1.500", or "1,500" under a comma-decimal culture.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class DoubleToCurrencyStringConverter : Microsoft.Maui.Controls.IValueConverter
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
