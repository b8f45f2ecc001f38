/*
 * Converts a bound value to bool, forcing true on iOS: null gives true, a bool passes through, any
 * other type gives false, and on iOS every non-null value yields true.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Devices;

namespace CarScannerMaui.Common.XAMLConverters
{
    public class BoolConverterAlwaysTrueOnIOS : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return true;

            var val = value is bool v && v;

            // If the platform query throws, the exception is swallowed and the value taken from
            // the bound bool is returned.
            try
            {
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                    val = true;
            }
            catch { }

            return val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
