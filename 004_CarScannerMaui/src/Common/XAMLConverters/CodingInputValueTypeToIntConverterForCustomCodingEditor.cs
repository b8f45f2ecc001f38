/*
 * Turns a coding input value type into its underlying int; null gives 0, and a value of any other
 * type makes the cast throw.
 */
using System;
using System.Collections.Immutable;
using System.Globalization;
#nullable disable
namespace CarScannerMaui.Common.XAMLConverters
{
    internal class CodingInputValueTypeToIntConverterForCustomCodingEditor : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing to the nullable enum accepts both a boxed member and null.
            var val = (CarScannerMaui.ViewModel.OBD2.Coding.CodingItemInputValueType?) value;
            
            return val == null ? 0 : (int) val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
