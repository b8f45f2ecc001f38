/*
 * Picks a status color for a Services.PermissionStatus. Denied gets one color, Unknown and
 * Disabled share a second and Granted and Restricted share a third. Any other status, or any value
 * that is not a PermissionStatus, gives null.
 */
using CarScannerMaui.Common.Services;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class PermissionStatusToColorConverter : IValueConverter
{
	public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		if ((value is not null) && (value is Services.PermissionStatus state))
			switch (state)
			{
				case Services.PermissionStatus.Denied:
					// Color.FromArgb parses the hex string on each call, so every conversion
					// returns a new Color object.
					return Color.FromArgb("#FFFF0000");
					
				case Services.PermissionStatus.Unknown:
					return Color.FromArgb("#FFFFFF00");
					
				case Services.PermissionStatus.Disabled:
					return Color.FromArgb("#FFFFFF00");
					
				case Services.PermissionStatus.Granted:
				case Services.PermissionStatus.Restricted:
					return Color.FromArgb("#FF00F000");
					
				default:
					return null;
			}
		return null;
	}

	public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		// No need to convert back
		throw new NotSupportedException();
	}

}
