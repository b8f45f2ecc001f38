/*
 * Maps true to the number 1 and every other value, including false and null, to null.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class BoolTrueTo1OrNullConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value is bool v && v;
            // A null int? boxes to a null reference, so the binding receives null rather than an
            // int.
            int? res = val == true ? 1 : null;
            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
