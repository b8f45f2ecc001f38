/*
 * Replaces each carriage return in a string with Environment.NewLine; for example, "a\rb" becomes
 * "a\nb" where the newline is "\n". Null stays null, and a non-string value makes the cast throw.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class CarretReturnToNewLineConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((string)value)?.Replace("\r", System.Environment.NewLine);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
