/*
 * Returns true when the bound value is a PIDRange instance; null and values of any other type give
 * false.
 */
using System;
using System.Globalization;
using CarScannerMaui.DashboardModule;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModel;
using CarScannerMaui.ViewModel.OBD2.PID;
using static CarScannerMaui.ViewModel.OBD2.PID.CPids;

namespace CarScannerMaui.Common.XAMLConverters
{
    public class CustomFuelToTrueConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is answered up front; the pattern test below would also reject it.
            if (value == null)
                return false;

            return
                (value is PIDRange rr && rr != null);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
