/*
 * Returns true only when the bound ConnectionProtocolTypes value is BTLE. Null or a value of
 * another type makes the unboxing cast throw rather than return false.
 */
using System;
using System.Globalization;
using CarScannerMaui.ViewModel;

namespace CarScannerMaui.Common.XAMLConverters
{
    public class ConnectionTypeToBTLEVisibleBoolConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = (MainViewModel.ConnectionProtocolTypes)value;

            return val == MainViewModel.ConnectionProtocolTypes.BTLE;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
