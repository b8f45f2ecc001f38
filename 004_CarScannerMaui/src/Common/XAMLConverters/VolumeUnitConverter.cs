/*
 * When the binding target type is IList, converts a volume in liters into a two-item list of
 * number text and unit label, in the volume unit chosen in the preferences. For other target
 * types, and for null, the value passes through unchanged.
 */
using System.Collections;
using System.Globalization;
using CarScannerMaui.Settings;
using CarScannerMauiResources;

namespace CarScannerMaui.Common.XAMLConverters;

    public class  VolumeUnitConverter: IValueConverter
{
    const double LitersPerUSGallon = 3.78541;
    const double LitersPerImperialGallon = 4.54609;
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if (value is not null && targetType == typeof(IList))
        {
            var text = $"{value}";
            // The preferences are read on each call. Gallon converts to US gallons and
            // ImperialGallon to imperial gallons.
            if ((Application.Current.GetPrefs().VolumeUnit == VolumeUnitTypes.Gallon) && (LitersPerUSGallon > 0))
            {
                // The value is written and parsed with the invariant culture. Text that is not a
                // number throws.
                var number = double.Parse(string.Format(CultureInfo.InvariantCulture, "{0}", value), CultureInfo.InvariantCulture.NumberFormat);
                // Example: 10 liters with Gallon gives 10 / 3.78541 = 2.6417, shown as "2.64" with
                // the label "Gal".
                number = number / LitersPerUSGallon;
                text = $"{number:0.00}";
                return new List<string>() { text, "Gal" };
            }
            else if ((Application.Current.GetPrefs().VolumeUnit == VolumeUnitTypes.ImperialGallon) && (LitersPerImperialGallon > 0))
            {
                var number = double.Parse(string.Format(CultureInfo.InvariantCulture, "{0}", value), CultureInfo.InvariantCulture.NumberFormat);
                // Example: 10 liters with ImperialGallon gives 10 / 4.54609 = 2.1997, shown as
                // "2.20".
                number = number / LitersPerImperialGallon;
                text = $"{number:0.00}";
                return new List<string>() { text, "Imp.Gal." };
            }

            // For liters the text is the value's own string form, not rounded, followed by the
            // localized Liters label.
            return new List<string>() { text, ShareStringResource.Instance["Liters"] };
        }
        return value;

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
