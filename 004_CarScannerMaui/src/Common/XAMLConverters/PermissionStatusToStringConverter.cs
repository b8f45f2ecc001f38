/*
 * Shows a Services.PermissionStatus as localized text: the DescriptionAttribute text of its enum
 * member is used as a key into ShareStringResource. Values that are not PermissionStatus give
 * null.
 */
using CarScannerMauiResources;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace CarScannerMaui.Common.XAMLConverters;

internal class PermissionStatusToStringConverter : IValueConverter
{
	public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		if ((value is not null) && (value is Services.PermissionStatus state))
		{
			switch (state)
			{
				
				// The switch has only a default branch, so every status takes the same lookup. A
				// member without the attribute uses an empty key.
				default:
					var description =
						((DescriptionAttribute?)state.GetType().GetRuntimeField(state.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)
							   .SingleOrDefault())?.Description;

					return ShareStringResource.Instance[description ?? ""];
					
			}
		}

		return null;
	}

	public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		// No need to convert back
		throw new NotSupportedException();
	}

}
