/*
 * Maps each PIDParameter.Units value to a fixed English label that does not depend on the culture,
 * unlike UnitsToStringConverter, which looks labels up in resources. Unknown, Int and any unit
 * without a case of its own give an empty string, and values that are not Units give null. These
 * labels are literals, so changing one changes the exact text every caller gets, whatever the UI
 * language.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

internal class UnitsToStringInvariantConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not CarScannerMaui.OBD2.Tables.PIDParameter.Units units))
            return null;
        // Default belongs to the first group, so a unit newly added to the enum also gets "" until
        // a case is written for it.
        switch (units)
        {
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Unknown:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Int:
            default:
                return "";
            // Liters, L100km and LiterPerHour share "Liters", so the label names the volume only
            // and not the rate.
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Liters:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.L100km:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.LiterPerHour:
                return "Liters";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.RPM:
                return "RPM";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Nm:
                return "Nm";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Celsius:
                return "Celsius";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Fahrenheit:
                return "Fahrenheit";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Percent:
                return "Percent";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.PercentAbs:
                return "PercentAbs";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Kmh:
                // Kmh gets a slash in its label where the enum name has none.
                return "Km/h";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.mph:
                return "mph";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Kilopascal:
                return "kPa\u00A0absolute";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Duty:
                return "Duty";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.TimesPer100Km:
                // TimesPer100Km becomes a label with a slash and a space.
                return "Times/100 Km";          
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Hours:
                return "Hours";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.PinPer100miles:
                return "pin/100 miles";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.PintPer100km:
                return "pint/100 km";
            // MilesPerGallon and MPGinHour share "MPG", while MilesPerGallonUK keeps its own
            // "MPGUK".
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.MilesPerGallon:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.MPGinHour:
                return "MPG";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.MilesPerGallonUK:
                return "MPGUK";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Times:
                return "Times";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Date:
                return "Date";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Hex:
                return "Hex";
            // inHgA is shown without its trailing A.
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.inHgA:
                return "inHg";
            // KPas reuses the kPa label, with the same non-breaking space, and adds "/s".
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.KPas:
                return "kPa\u00A0absolute/s";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.hPa:
                return "hPa";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Torr:
                return "Torr";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.mBar:
                return "mBar";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Bar:
                return "Bar";
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.PSI:
                return "PSI";           
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.kWh:
                return "kWh";
            // AH and Ah are separate enum members that share the label "Ah".
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.AH:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Ah:
                return "Ah";
        }


    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
