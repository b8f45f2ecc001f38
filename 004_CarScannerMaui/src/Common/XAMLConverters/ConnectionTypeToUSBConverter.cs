/*
 * Returns true when the bound value is a ConnectionTypes whose bits include UsbHID or
 * UsbSerialPort, tested with HasFlag. Null and values of other types give false instead of
 * throwing.
 */
using System;
using System.Globalization;
using CarScannerMaui.ViewModel;
using static CarScannerMaui.ViewModel.MainViewModel;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class ConnectionTypeToUSBConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value is MainViewModel.ConnectionTypes v && ( v.HasFlag(ConnectionTypes.UsbHID) || v.HasFlag(ConnectionTypes.UsbSerialPort) );

            return val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
