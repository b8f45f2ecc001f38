/*
 * Returns the check_mark character in parentheses when the bound string contains the brand given
 * as the string parameter, and null otherwise.
 */
using System.Globalization;
using CarScannerMaui.Services;
using CarScannerMauiResources;

namespace CarScannerMaui.Common.XAMLConverters;

internal class SelectedBrandToCheckmarkConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (parameter is null) || (value is not string text) || (parameter is not string brand))
            return null;
        string check_mark = char.ConvertFromUtf32(0x2713);

        // Contains does an ordinal, case-sensitive substring test, so a brand name found inside a
        // longer text also matches.
        if (text.Contains(brand))
            return $"({check_mark})";

        return null;



    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
