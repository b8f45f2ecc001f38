/*
 * Returns true when the bound value is ConnectionTypes.TCPIP or ConnectionTypes.TCPIP_BC6HR, each
 * compared for exact equality. Any other member, null or a non-enum value gives false.
 */
using System;
using System.Globalization;
using CarScannerMaui.ViewModel;
using static CarScannerMaui.ViewModel.MainViewModel;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable

    public class ConnectionTypeToWiFiVisibleBoolConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value is MainViewModel.ConnectionTypes v && v == MainViewModel.ConnectionTypes.TCPIP_BC6HR;

            return ( value is MainViewModel.ConnectionTypes vv && vv == ConnectionTypes.TCPIP ) 
                || val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
