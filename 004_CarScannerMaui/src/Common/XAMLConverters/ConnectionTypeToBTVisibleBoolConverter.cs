/*
 * Returns true when the bound value is a bool true or exactly ConnectionTypes.Bluetooth, so it
 * works with a binding to either type. False, null, other members and other types give false.
 */
using System;
using System.Globalization;
using CarScannerMaui.ViewModel;
using static CarScannerMaui.ViewModel.MainViewModel;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class ConnectionTypeToBTVisibleBoolConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value is bool v && v;

            return val || ( value is MainViewModel.ConnectionTypes vv && vv == ConnectionTypes.Bluetooth);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
