/*
 * Returns true for a bool true or for ConnectionTypes.Bluetooth, but only when
 * PlatformHelper.IsAndroid() reports Android. On other platforms, and for null, false or any other
 * value, the result is false.
 */
using System;
using System.Globalization;
using CarScannerMaui.ViewModel;
using static CarScannerMaui.ViewModel.MainViewModel;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    /// <summary>
    /// Translates boolean and enum values into an appropriate visibility value
    /// </summary>
    internal class ConnectionTypeToBTVisibleBoolConverterOnlyForAndroid : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value is bool v && v;

            // Both branches require the platform check, and && skips it when the value test
            // already fails.
            return
                (val && PlatformHelper.IsAndroid())
                || ((value is MainViewModel.ConnectionTypes vv && vv == ConnectionTypes.Bluetooth) && PlatformHelper.IsAndroid());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
