/*
 * Shows an enum value as localized text. The member's DescriptionAttribute text is used as the key
 * into LocalizationResourceManager.
 */
using CarScannerMaui.Common.Services;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace CarScannerMaui.Common.XAMLConverters;

internal class EnumToTranslationTitleConverter : IValueConverter
{

	public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		if ((value is not null) && (value.GetType().IsEnum))
		{
			// Finds the field whose name is the value's ToString() text and reads its
			// DescriptionAttribute. If the attribute is missing, SingleOrDefault gives null and
			// the lookup uses an empty key.
			var description =
					((DescriptionAttribute?)value.GetType().GetRuntimeField(value.ToString()!).GetCustomAttributes(typeof(DescriptionAttribute), false)
						   .SingleOrDefault())?.Description;
			return LocalizationResourceManager.Instance[description ?? ""];
		}
		// Values that are not enums pass through unchanged.
		return value;
	}

	public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
	{
		throw new NotSupportedException();

	}

}
