/*
 * Multi-binding converter that returns the third bound value when the first two strings match, and
 * the converter parameter when they don't.
 */
using CarScannerMauiResources;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;


internal class EmptyConverterParameterToNotSelectedStringConverter : IMultiValueConverter
{
	public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
	{
		var first_value = values?[0];
		// A null first value is compared as an empty string.
		first_value ??= "";
		string? second_value = (string?)values?[1];
		var EmptyStringToNonameConverter = new EmptyStringToNonameConverter();
		// A null second value is replaced by the localized Noname text taken from
		// EmptyStringToNonameConverter. A first value equal to that text then counts as a match.
		second_value ??= (string)EmptyStringToNonameConverter.Convert("", typeof(string), "", null);
		if ((string)first_value == second_value)
			return values?[2];

		return parameter;
	}

	public object[]? ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
	{
		// No need to convert back
		throw new NotSupportedException();
	}

}
