/*
 * Turns enum values into their int numbers, and turns numbers back into whatever enum type the
 * binding requests.
 */
using System;
using System.ComponentModel.Design;
using System.Globalization;
using System.Text.Json;


namespace CarScannerMaui.Common.XAMLConverters;

public class EnumToIntConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if (value is Enum || value is null)
        {
            // Convert.ToInt32(null) gives 0, so null ends up as 0, and so does any value that is
            // not an enum.
            return System.Convert.ToInt32(value);
        }
        return 0;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value != null) && (targetType is not null) && (targetType.IsEnum))
        {
            // Enum.ToObject takes integral values. Other value types throw, and a target type that
            // is not an enum gives null.
            return Enum.ToObject(targetType, value);
        }
        return null;
    }

}
