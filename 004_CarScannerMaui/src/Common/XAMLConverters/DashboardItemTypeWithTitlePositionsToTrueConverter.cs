using CarScannerMaui.DashboardModule;
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class DashboardItemTypeWithTitlePositionsToTrueConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return false;

            // Starts from AnalogGauge, so a non-null value that is neither an item nor a type
            // gives true.
            CarScannerMaui.DashboardModule.DashboardItemTypes val = CarScannerMaui.DashboardModule.DashboardItemTypes.AnalogGauge;
            
            // Accepts either a dashboard item, using its type, or a bare item type.
            if(value is DashboardItem dbi && dbi != null)
            {
                val = dbi.DashboardItemType;
            }
            if(value is DashboardItemTypes vv)
            {
                val = vv;
            }
            // DataBox, DataBox_Icons, LEDIndicator and MiniChart are left out, so they give false.
            return val == CarScannerMaui.DashboardModule.DashboardItemTypes.AnalogGauge
                || val == CarScannerMaui.DashboardModule.DashboardItemTypes.AugmentedAnalogGauge
                || val == CarScannerMaui.DashboardModule.DashboardItemTypes.AugmentedAnalogGauge_Background
                || val == CarScannerMaui.DashboardModule.DashboardItemTypes.LinearGauge
                || val == CarScannerMaui.DashboardModule.DashboardItemTypes.DigitalGauge
                || val == CarScannerMaui.DashboardModule.DashboardItemTypes.DigitalDisplay
                || val == CarScannerMaui.DashboardModule.DashboardItemTypes.DataBox_TwoPhases
                || val == CarScannerMaui.DashboardModule.DashboardItemTypes.DataBox_Icons_TwoPhases;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
