/*
 * Returns true when every bound value is the bool true. A null array gives null, and an empty
 * array gives true because All over no items is true.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class MultiBooleanToTrueConverter : IMultiValueConverter
{

    public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
    {
        return values?.All(x => x is not null && x is bool b && b);
    }


	public object[]? ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
	{
		// No need to convert back
		throw new NotSupportedException();
	}

}
