/*
 * Turns a MAUI Graphics Color into the hex string returned by its ToArgbHex method; a value of any
 * other type makes the cast throw, and converting back is not supported.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class ColorToHexStringConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var col = (Microsoft.Maui.Graphics.Color) value;

            return col.ToArgbHex();
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
