/*
 * Turns a Bluetooth device name into an ImageSource through ImageSource.FromFile. Names containing
 * "OBD" in any letter case load "BLUETOOTH_2.svg"; every other name, and null, blank or non-string
 * values, load "BLUETOOTH.svg".
 */
using System;
using System.Globalization;
#nullable disable
namespace CarScannerMaui.Common.XAMLConverters
{
    internal class BTLENameToImageSourceConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes null here and so gets the default image.
            var str = value as string;

            if (string.IsNullOrWhiteSpace(str))
                return Microsoft.Maui.Controls.ImageSource.FromFile("BLUETOOTH.svg");

            return Microsoft.Maui.Controls.ImageSource.FromFile(str.ToUpper().Contains("OBD") ? "BLUETOOTH_2.svg" : "BLUETOOTH.svg");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
