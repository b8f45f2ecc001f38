/*
 * Returns true when the bound value is a PIDType whose set bits all lie within PIDType.Custom,
 * because HasFlag is called on Custom with the bound value as its argument. Null and other types
 * give false.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Common.XAMLConverters
{
    internal class CustomPIDTypeFormulaToTrue : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is CarScannerMaui.OBD2.PIDS.PIDType types && PIDType.Custom.HasFlag(types);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
