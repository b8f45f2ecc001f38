/*
 * Normalizes a trouble-code string for display. Null, blank or non-string values give null; a
 * string already containing an uppercase "P" anywhere is returned unchanged; any other string gets
 * "P" prepended, so "0301" becomes "P0301".
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class DTCCodeToStringConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (value is string str) ? str : null;

            return String.IsNullOrWhiteSpace(val) ? null : (val.Contains("P") ? val : ("P" + val));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
