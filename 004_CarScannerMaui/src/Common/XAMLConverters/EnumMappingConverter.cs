using System.Globalization;
using System.Text.Json;

namespace CarScannerMaui.Common.XAMLConverters;

public class EnumMappingConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // Parameter is a mapping in the form "0: Value0, 1: Value1, 2: Value2, 3: Value3"
        // where instead of numbers we can use any object that can be compared with the value

        if ((value is null) || (parameter is not string mapping))
            return null;

        // Split the mapping into pairs           
        var items = mapping.Split(",", StringSplitOptions.RemoveEmptyEntries);

        object? enum_value = value;
        // Check if the value is formatted object
        if (enum_value is FormattedEnumMicrocodes.FormatttedObject formatted)
            enum_value = formatted.Content;

        // Pairs are split on commas, so a mapped value cannot contain ','.
        for (int i = 0; i < items.Length; i++)
        {
            // Split the pair into key and value
            var pair = items[i].Split(":");
            // Pairs without exactly one colon are skipped, so neither a key nor a value may
            // contain ':'.
            if (pair.Length != 2)
                continue;

            // Remove the leading and trailing spaces           
            var key_text = pair[0].Trim();

            // The key is first compared with the value's text, ignoring case, so a key may be
            // written as the member name in any case.
            if (key_text.Equals(enum_value.ToString(), StringComparison.InvariantCultureIgnoreCase))
                return pair[1].Trim();

            var type = enum_value.GetType();

            object key = key_text;
            // For enum values the key is also parsed as a member name or number. A key that is
            // neither throws from Enum.Parse.
            if (type.IsEnum)
                key = Enum.Parse(type, key_text);

            // For values that are not enums the key stays a string, so only a string value can
            // match here.
            if (key.Equals(enum_value))
                return pair[1].Trim();
        }


        // If the enum value was not found, return null
        return null;


    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
