/*
 * Turns a sequence of DTCDescription items into one text block with one line per item. Reverse
 * conversion is not supported.
 */
using CarScannerMaui.OBD2.Tables;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;


public class DTCDescriptionCollectionToStringConverter : IValueConverter
{
	public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		// Null items are skipped. Each remaining item becomes "[code]: description", with Code
		// formatted through the FHex4 format string, and the lines are joined with "\n". Any other
		// value gives null.
		if ((value is not null) && (value is IEnumerable<DTCDescription> descriptions))
			return string.Join("\n", descriptions.Where(item => item is not null).Select(item => $"[{item.Code:FHex4}]: {item.Description}"));
		return null;
	}

	public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		// No need to convert back
		throw new NotSupportedException();
	}

}
