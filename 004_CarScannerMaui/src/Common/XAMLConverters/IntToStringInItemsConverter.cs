using System.Collections;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class IntToStringInItemsConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // Looks the number up in the IList passed as the parameter. A number at or beyond Count
        // gives null, but a negative number reaches the indexer.
        if ((value is not null) && (value is int number) &&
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
