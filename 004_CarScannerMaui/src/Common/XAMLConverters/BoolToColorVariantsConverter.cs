/*
 * Picks one of two colors for a bool: true gives TrueValue, while false, null and non-bool values
 * give FalseValue. Each property has a public setter and a private getter, and an unassigned one
 * returns null.
 */
using System;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Common.XAMLConverters
{
    internal class BoolToColorVariantsConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public Microsoft.Maui.Graphics.Color TrueValue { set; private get; }
        public Microsoft.Maui.Graphics.Color FalseValue { set; private get; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = value is bool v && v;
            return val ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
