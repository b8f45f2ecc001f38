/*
 * Returns whether a bound profile name equals the selected profile in the current preferences.
 * Null, blank and non-string names give null.
 */
using CarScannerMaui.Settings;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class SelectedProfileToBoolConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // The preferences are read on each call, so the result follows the selection at the moment
        // of conversion.
        Prefs prefs = Application.Current.GetPrefs();

        if ((value is null) || (value is not string name) || (string.IsNullOrWhiteSpace(name) ) || (prefs is null))
            return null;

        return prefs.SelectedProfile == name;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
