/*
 * Returns true when the bound value is a DashboardItemTitlePositions of Top or Inside, or a
 * DashboardItemTypes of DataBox or DataBox_Icons. Every other value, null included, gives false,
 * so one converter can take a binding to either enum.
 */
using CarScannerMaui.Dashboard;
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
    internal class DashboardTitlePositionsTopOrInsideToTrueConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value is DashboardItemTitlePositions v && (v == DashboardItemTitlePositions.Top || v == DashboardItemTitlePositions.Inside);

            return val
                || (value is DashboardItemTypes vv && vv == DashboardItemTypes.DataBox_Icons) 
                || (value is DashboardItemTypes vv1 && vv1 == DashboardItemTypes.DataBox);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
