/*
 * Maps DayNightMode.Dimming to 1 and every other mode to 0; null or a value of another type makes
 * the unboxing cast throw.
 */
using System;
using System.Globalization;
#nullable disable
namespace CarScannerMaui.Common.XAMLConverters
{
    internal class DimmingDirectionToIntConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (CarScannerMaui.DashboardModule.DayNightMode) value;

            return val == CarScannerMaui.DashboardModule.DayNightMode.Dimming ? 1 : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
