/*
 * Gives a localized display title for a DashboardItemTypes value. Null is passed back unchanged.
 * Otherwise the value is unboxed, and a static local function maps each of the twelve listed types
 * to the string that Shared.Localization.Get returns for its key. Any type outside the list falls
 * back to its enum ToString text.
 */
using CarScannerMaui.Dashboard;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    internal class DashboardItemTypeToLocalizedTitleConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return value;

            // Unboxing throws for a value of any other type, since only null is screened out
            // above.
            var val = (DashboardItemTypes) value;

            // The function is static, so it captures nothing and depends only on its argument.
            static string GetTitle(DashboardItemTypes val)
            {
                // The discard arm covers any member not listed here, including a numeric value
                // with no named member, and returns its ToString text instead of a localized
                // title.
                return val switch
                {
                    DashboardItemTypes.AnalogGauge => Shared.Localization.Get("Analog_Gauge"),
                    DashboardItemTypes.AugmentedAnalogGauge => Shared.Localization.Get("Augmented_Analog_Gauge"),
                    DashboardItemTypes.AugmentedAnalogGauge_Background => Shared.Localization.Get("Augmented_Analog_Gauge_+_Background"),
                    DashboardItemTypes.LinearGauge => Shared.Localization.Get("Linear_Gauge"),
                    DashboardItemTypes.DigitalGauge => Shared.Localization.Get("Digital_Gauge"),
                    DashboardItemTypes.DigitalDisplay => Shared.Localization.Get("Digital_Display"),
                    DashboardItemTypes.DataBox => Shared.Localization.Get("Data_Box"),
                    DashboardItemTypes.DataBox_Icons => Shared.Localization.Get("Data_Box_+_Icons"),
                    DashboardItemTypes.DataBox_TwoPhases => Shared.Localization.Get("Data_Box_+_Two_Phases"),
                    DashboardItemTypes.DataBox_Icons_TwoPhases => Shared.Localization.Get("Data_Box_+_Icons_+_Two_Phases"),
                    DashboardItemTypes.LEDIndicator => Shared.Localization.Get("LED_Indicator"),
                    DashboardItemTypes.MiniChart => Shared.Localization.Get("Mini_Chart"),
                    _ => val.ToString(),
                };
            }

            return GetTitle(val);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
