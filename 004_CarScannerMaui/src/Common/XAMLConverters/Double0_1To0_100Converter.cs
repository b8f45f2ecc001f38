/*
 * Shows a fraction as a percentage string: the absolute value times 100, formatted "0.##" in the
 * current culture, followed by the Units of a Percent-typed DataTypedValue. For example, 0.1234
 * gives "12.34", a space and the units.
 */
using CarScannerMaui.OBD2.PIDS;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class Double0_1To0_100Converter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a non-double value makes the unboxing throw.
            var val = (double) value;

            var dt = new DataTypedValue(DataTypedValue.ValueTypes.Percent, val);

            return (Math.Abs(val) * 100).ToString("0.##") + " " + dt.Units.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
