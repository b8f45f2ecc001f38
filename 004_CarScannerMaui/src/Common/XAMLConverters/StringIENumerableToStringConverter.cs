/*
 * Summarizes a string collection as its distinct entries, each with its count and sorted by text,
 * so two "A" and one "B" give "A (2)" and "B (1)".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CarScannerMaui.Common.XAMLConverters;

internal class StringIENumerableToStringConverter : IValueConverter
{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not IEnumerable<string> collection))
            return null;

        // Entries are joined by a space when the culture's two-letter code starts with "ru", and
        // by new lines otherwise. OrderBy uses the current culture's string comparer.
        return string.Join(culture is not null && culture.TwoLetterISOLanguageName.StartsWith("ru") ? " " : Environment.NewLine,
            collection.GroupBy((item) => item).OrderBy(item => item.Key)
            .Select(item => $"{item.Key} ({item.Count()})"));
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
