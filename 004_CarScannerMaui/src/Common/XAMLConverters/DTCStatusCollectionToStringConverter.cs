using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class DTCStatusCollectionToStringConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // Joins status texts with ", " and skips null entries; any other input gives null.
        if ((value is not null) && (value is IEnumerable<string> descriptions))
            return string.Join(", ", descriptions.Where(item => item is not null));
        return null;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // Splits on commas and trims each entry, so a status that contains a space stays one
        // entry. Empty text gives null, not an empty list.
        if ((value is string descriptions) && !string.IsNullOrEmpty(descriptions))
            return descriptions.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
        return null;
    }

}
