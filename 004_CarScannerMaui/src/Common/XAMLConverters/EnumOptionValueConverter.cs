/*
 * Maps an enum value to the entry at its numeric position in a settable options list, and maps an
 * entry back to its index.
 */
using CarScannerMaui.OBD2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class EnumOptionValueConverter<T> : IValueConverter where T : Enum
{
  
    /// <summary>
    /// Holds three empty placeholders until Source is set, so an index above 2 throws until then.
    /// </summary>
    IList values = new List<string> { "", "", "" };

    public virtual IList Source
    {
        set
        {
            values = value;
        }
    }

    public object? Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Example: a value whose number is 1 returns values[1]. Unboxing to int works for enums
        // whose underlying type is int.
        return values[(int)value];

    }

    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        // An entry that is not in the list gives -1.
        return values.IndexOf(value);
    }

}
