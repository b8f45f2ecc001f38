/*
 * Shows the localized unit name of a PIDGroup.PIDHeader by using its Parameter's Units enum name
 * as a ShareStringResource key. A null header, another type or a header with no Parameter gives
 * null.
 */
using System.Globalization;
using CarScannerMaui.OBD2.Tables;
using CarScannerMauiResources;

namespace CarScannerMaui.Common.XAMLConverters;

internal class PidToUnitsTitleConverter : IValueConverter
{

	public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		// Parameter is a class OBD2Tables.PIDGroup.PIDHeader
		//
		if ((value is null) || (value is not PIDGroup.PIDHeader header) || (header.Parameter is null))
			return null;
		
		return ShareStringResource.Instance[header.Parameter.Units.ToString()];
	}

	public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		// No need to convert back
		throw new NotSupportedException();
	}

}
