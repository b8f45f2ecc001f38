// Stand-in for CommunityToolkit.Maui.Converters.EnumToBoolConverter: an enum value to bool; true
// when it equals the converter parameter. Subclasses override ConvertFrom.
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

public class EnumToBoolConverter : IValueConverter
{
    public virtual bool ConvertFrom(Enum value, Enum? parameter, CultureInfo? culture = null)
    {
        return parameter is not null && value.Equals(parameter);
    }

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not Enum enumValue)
            return false;
        return ConvertFrom(enumValue, parameter as Enum, culture);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
