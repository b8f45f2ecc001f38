/*
 * Builds a layout Rect from a pressure value. X and Y come from the first element of LeftMargins
 * and TopMargins, and the absolute pressure, clamped to the range 3 to 4.1, becomes both width and
 * height.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Graphics;
#nullable disable
namespace CarScannerMaui.Common.XAMLConverters
{
    internal class DoubleToRKDSPressurePositionConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public double[] LeftMargins { set; private get; }
        public double[] TopMargins { set; private get; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = (double) value; // pressure
                                      // Calculate bounds
            var minPressure = 3d;
            var maxPressure = 4.1d;
            // For example, 2.5 becomes 3, -3.5 becomes 3.5, and 5 becomes 4.1.
            var clamped = Math.Min(Math.Max(Math.Abs(val), minPressure), maxPressure);
            // Unset margin arrays throw NullReferenceException, and empty ones throw
            // IndexOutOfRangeException.
            return new Rect(LeftMargins[0], TopMargins[0], clamped, clamped);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
