/*
 * Builds one display string from several bound connection settings and a parameter string. The
 * parameter is split at every '{' and '}'. Piece 0 is the format passed to string.Format, and
 * piece i+1 stands in for bound value i when that value is null or a bool.
 */
using System;
using System.Globalization;
#nullable disable
namespace CarScannerMaui.Common.XAMLConverters
{
    /// <summary>
    /// Assembles a string containing connection data from specific connection profiles
    /// </summary>
    internal class ConnectionSettingsToStringMultiConverter : Microsoft.Maui.Controls.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null parameter throws here.
            var param = ((string)parameter).Split('{', '}');

            // The parameter needs at least two brace characters, as in "a{b}", to yield three
            // pieces; otherwise the result is an empty string.
            if (param.Length < 3)
                return string.Empty;

            for (var i = 0; i < values.Length; i++)
            {
                if (values[i] == null)
                {
                    // Entries are replaced in the caller's values array in place; a null or bool
                    // at index i with no piece i+1 throws.
                    values[i] = param[i + 1];
                    continue;
                }
                else if (values[i] is bool bl)
                {
                    // A bool is replaced whether it is true or false.
                    values[i] = param[i + 1];
                    continue;
                }
            }

            return string.Format(param[0], values);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
