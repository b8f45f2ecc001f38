/*
 * Maps a LabelThickness to a width read from the Prefs object passed as the parameter. NoThickness
 * gives 0, and any other value falls back to the thin width.
 */
using System;
using System.Globalization;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Common.XAMLConverters;

internal class ThicknessToDoubleConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // Both a LabelThickness value and a Prefs parameter are needed; without either the result
        // is null.
        if ((value is null) || (value is not LabelThickness thickness) || (parameter is null) || (parameter is not Prefs prefs))
            return null;



        // Prefs is read on each conversion, so a changed width takes effect the next time the
        // binding updates.
        switch (thickness)
        {
            case LabelThickness.NoThickness:
                return 0;

            case LabelThickness.ThinThickness:
                return prefs.Thinthickness;

            case LabelThickness.NormalThickness:
                return prefs.Normalthickness;
           
            case LabelThickness.BoldThickness:
                return prefs.Boldthickness;

            case LabelThickness.VeryBoldThickness:
                return prefs.VeryBoldthickness;

            default:
                return prefs.Thinthickness;
        }

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
