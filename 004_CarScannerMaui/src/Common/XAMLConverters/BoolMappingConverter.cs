/*
 * Maps a bool to one of two strings assigned through the TrueValue and FalseValue properties. True
 * gives the first; false, null and non-bool values give the second; an unassigned property yields
 * null.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class BoolMappingConverter : Microsoft.Maui.Controls.IValueConverter
    {
        // Подключай свои ресурсы или строки из XAML
        private string trueValue;
        private string falseValue;
        /// <summary>
        /// These are setter-only properties: the strings can be assigned but not read back through
        /// them.
        /// </summary>
        public string TrueValue { set { trueValue = value; } }
        public string FalseValue { set { falseValue = value; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return falseValue;
            
            var val = value is bool v && v;

            return val ? trueValue : falseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
