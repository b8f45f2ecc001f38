/*
 * Chooses an icon file name from a Bluetooth device name: a name containing "OBD" in any letter
 * case, such as "obdii", gives "BLUETOOTH_2.svg"; null, blank, non-string values and every other
 * name give "BLUETOOTH.svg".
 */
using System;
using System.Globalization;
#nullable disable
namespace CarScannerMaui.Common.XAMLConverters
{
    internal class BTLENameToIconNameConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // as turns a non-string into null, which then takes the blank-name branch.
            var str = value as string;

            if (string.IsNullOrWhiteSpace(str))
                return "BLUETOOTH.svg";

            return str.ToUpper().Contains("OBD") ? "BLUETOOTH_2.svg" : "BLUETOOTH.svg";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
