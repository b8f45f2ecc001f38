/*
 * Returns true for ConnectionTypes.TCPIP or TCPIP_BC6HR, but only when PlatformHelper.IsAndroid()
 * reports Android. Elsewhere, and for every other value including null, the result is false.
 */
using System;
using System.Globalization;
using CarScannerMaui.ViewModel;
using static CarScannerMaui.ViewModel.MainViewModel;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class ConnectionTypeToWiFiVisibleBoolConverterOnlyAndroid : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value is MainViewModel.ConnectionTypes v && v == MainViewModel.ConnectionTypes.TCPIP_BC6HR;

            // The platform check runs only when one of the two members matched, because &&
            // short-circuits.
            return (( value is MainViewModel.ConnectionTypes vv && vv == ConnectionTypes.TCPIP ) 
                || val ) && PlatformHelper.IsAndroid();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
