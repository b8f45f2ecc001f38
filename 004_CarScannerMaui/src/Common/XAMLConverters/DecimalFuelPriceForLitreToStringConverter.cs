/*
 * Converts fuel prices both ways through FuelPriceParser. Convert formats a number with ForUi,
 * using the binding culture's NumberFormat or the current culture's when none is given.
 * ConvertBack hands the edited string to ForCode.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class DecimalFuelPriceForLitreToStringConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A decimal is used as is; anything else is unboxed as a double, so null, an int or a
            // string throws, and NaN or infinity overflows the decimal cast.
            var val = (value is decimal dec) ? dec : (decimal)(double)value;

            var cc = culture ?? CultureInfo.CurrentCulture;
            var format = cc.NumberFormat ?? new NumberFormatInfo();

            return CarScannerMaui.Shared.FuelPriceParser.ForUi(val, format);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = (string) value;

            return CarScannerMaui.Shared.FuelPriceParser.ForCode(val);
        }
    }
}
