/*
 * Builds on the toolkit's EnumToBoolConverter to give true for every Services.PermissionStatus
 * except Granted. It ignores the parameter, and other enum types give false.
 */
using CommunityToolkit.Maui.Converters;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class GPSStateNotGrantedToTrueConverter : EnumToBoolConverter
{
	public override bool ConvertFrom(Enum value, Enum? parameter, CultureInfo? culture = null)
	{
		if ((value is null) || (value is not Services.PermissionStatus state))
			return false;
		return !state.Equals(Services.PermissionStatus.Granted);
	}


}
