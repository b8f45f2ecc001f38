/*
 * Maps an AndroidWiFiConnectionModes value to a number for one-way bindings: TCPIP gives 0 and
 * every other mode gives 1.
 */
using System;
using Microsoft.Maui.Controls;
using System.Globalization;
using Microsoft.Maui.Graphics;
using CarScannerMaui.ViewModel;
using static CarScannerMaui.ViewModel.MainViewModel;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class AndroidWiFiConnectionModesToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws for null or for a value that is not this enum, so the
            // binding must supply one.
            var val = (AndroidWiFiConnectionModes)value;

            return val == AndroidWiFiConnectionModes.TCPIP ? 0 : 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
