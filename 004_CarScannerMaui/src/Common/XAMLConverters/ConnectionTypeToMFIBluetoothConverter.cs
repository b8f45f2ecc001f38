/*
 * Returns true only when the bound ConnectionProtocolTypes value is MFIBT; every other member
 * gives false, while null or a value of another type makes the unboxing cast throw.
 */
using System;
using Microsoft.Maui.Controls;
using CarScannerMaui.ViewModel;
using static CarScannerMaui.ViewModel.MainViewModel;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class ConnectionTypeToMFIBluetoothConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (ConnectionProtocolTypes)value;

            return val == ConnectionProtocolTypes.MFIBT;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
