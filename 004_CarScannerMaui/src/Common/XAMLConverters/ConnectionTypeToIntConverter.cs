/*
 * Returns the underlying int of the bound ConnectionTypes member; null or a value of another type
 * makes the unboxing cast throw.
 */
using System;
using System.Globalization;
using CarScannerMaui.ViewModel;

namespace CarScannerMaui.Common.XAMLConverters
{
    public class ConnectionTypeToIntConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = (MainViewModel.ConnectionTypes)value;

            return (int)val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
