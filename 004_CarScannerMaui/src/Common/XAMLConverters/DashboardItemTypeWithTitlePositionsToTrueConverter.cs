/*
 * Returns true when the bound dashboard item, or a bare DashboardItemTypes value, is one of eight
 * types: AnalogGauge, AugmentedAnalogGauge, AugmentedAnalogGauge_Background, LinearGauge,
 * DigitalGauge, DigitalDisplay, DataBox_TwoPhases and DataBox_Icons_TwoPhases. DataBox,
 * DataBox_Icons, LEDIndicator, MiniChart and any other type give false.
 */
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Models;
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class DashboardItemTypeWithTitlePositionsToTrueConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is answered false before the type tests.
            if (value == null)
                return false;

            // This is the start value for the checks below; a non-null value that is neither a
            // DashboardItem nor a DashboardItemTypes keeps it and so yields true.
            CarScannerMaui.Dashboard.DashboardItemTypes val = CarScannerMaui.Dashboard.DashboardItemTypes.AnalogGauge;
            
            // For a DashboardItem, the type comes from its DashboardItemType property.
            if(value is DashboardItem dbi && dbi != null)
            {
                val = dbi.DashboardItemType;
            }
            if(value is DashboardItemTypes vv)
            {
                val = vv;
            }
            return val == CarScannerMaui.Dashboard.DashboardItemTypes.AnalogGauge
                || val == CarScannerMaui.Dashboard.DashboardItemTypes.AugmentedAnalogGauge
                || val == CarScannerMaui.Dashboard.DashboardItemTypes.AugmentedAnalogGauge_Background
                || val == CarScannerMaui.Dashboard.DashboardItemTypes.LinearGauge
                || val == CarScannerMaui.Dashboard.DashboardItemTypes.DigitalGauge
                || val == CarScannerMaui.Dashboard.DashboardItemTypes.DigitalDisplay
                || val == CarScannerMaui.Dashboard.DashboardItemTypes.DataBox_TwoPhases
                || val == CarScannerMaui.Dashboard.DashboardItemTypes.DataBox_Icons_TwoPhases;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
