using System.Collections;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class IntToStringInItemsConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // Looks the number up in the IList passed as the parameter. A negative number or one at
        // or beyond Count gives null.
        if ((value is not null) && (value is int number) && (number >= 0) &&
            (parameter is not null) && (parameter is IList list) && (list.Count > number))
            return list[number];
        return null;

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
