/*
 * Maps ECUReaderBase.ECUInitializationScheme values to their names for a picker, and picked names
 * back to values. The names are read once into a static list that every instance shares. Both
 * directions treat a name's position in that list as the enum's numeric value. Enum.GetNames
 * orders names by value, so this holds only while the members are numbered 0, 1, 2 and so on
 * without gaps.
 */
using CarScannerMaui.OBD2;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class ECUInitializationPickerConverter : IValueConverter
{
    static List<string>? _Items = null;
    public static List<string>? Items
    {
        get
        {
            // The list is filled on the first read of Items and reused after that.
            if (_Items is null)
                _Items = Enum.GetNames<ECUReaderBase.ECUInitializationScheme>().ToList();
            return _Items;
        }
    }
    /// <summary>
    /// Exposes the same static list through an instance property.
    /// </summary>
    public List<string>? ItemsS => Items;

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not ECUReaderBase.ECUInitializationScheme scheme))
            return null;
        var items = Items;
        // Example: scheme value 2 with three names returns items[2]. A negative value, or one at
        // or past Count, gives null.
        if ((items is null) || (items.Count < 1) || (scheme < 0) || ((int)scheme >= items.Count))
            return null;
        return items[(int)scheme];
    }   

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not string name))
            return null;
        var items = Items;
        if ((items is null) || (items.Count < 1))
            return null;
        // IndexOf does an exact, case-sensitive match, so a name that is not in the list gives
        // null.
        var index = items.IndexOf(name);
        if (index >= 0)
            return (ECUReaderBase.ECUInitializationScheme)index;
        return null;
    }

}
