/*
 * Reports whether a string has any characters: null and "" give false, and any other string gives
 * true.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class EmptyStringToFalseConverter : IValueConverter
{
	public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		if (value is null)
			return false;

		if (value is string text)
			return text.Length != 0;

		// A value that is not a string throws instead of falling back to a default.
		throw new InvalidOperationException("The target must be a string");
	}

	public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		// No need to convert back
		throw new NotSupportedException();
	}

}
