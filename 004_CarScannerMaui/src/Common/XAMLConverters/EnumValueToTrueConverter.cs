/*
 * Returns true when an enum value equals the member named by the string parameter. Null, a
 * non-enum value or a missing parameter gives false.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class EnumValueToTrueConverter : IValueConverter
{
	public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		
		if ((value is null) || (value is not Enum val) || (parameter is null))
			return false;

		// The name is parsed case-sensitively against the value's own enum type, and a name not in
		// that enum throws.
		var enumparameter = Enum.Parse(val.GetType(), (string)parameter);
		if (enumparameter is null)
			return false;

		return val.Equals(enumparameter);
	}

	public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		// No need to convert back
		throw new NotSupportedException();
	}

}
