/*
 * Sorts PIDParameter.Units values into five int classes, numbered 0 to 4, and returns the class of
 * a bound unit. Values that are not Units give null. Each unit label appears once in the switch,
 * so the order of the case groups does not change any result.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class UnitsToIntConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not CarScannerMaui.OBD2.Tables.PIDParameter.Units units))
            return null;
        // The default label sits in the first group. Any unit not named in the switch, including
        // one newly added to the enum, therefore maps to 0 together with the listed units there.
        switch (units)
        {
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Unknown:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Int:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Liters:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Nm:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Celsius:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Fahrenheit:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Percent:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.PercentAbs:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Duty:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.TimesPer100Km:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Hours:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Date:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Hex:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Times:           
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.hPa:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Torr:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.mBar:
            default:
                return 0;
           
            // Class 1 gathers the consumption and flow units, the speed units, kilopascal, bar,
            // PSI, the two MPG variants, kWh and both amp-hour members.
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.L100km:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.LiterPerHour:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Kmh:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.mph:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Kilopascal:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.MilesPerGallon:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.MilesPerGallonUK:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Bar:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.PSI:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.kWh:                
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.AH:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.Ah:
                return 1;
            // Example: Units.RPM returns 2, Units.Kmh returns 1 and Units.Celsius returns 0.
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.RPM:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.PintPer100km:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.MPGinHour:
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.inHgA:
                return 2;
            // KPas has class 3 to itself.
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.KPas:
                return 3;
            // PinPer100miles has class 4 to itself.
            case CarScannerMaui.OBD2.Tables.PIDParameter.Units.PinPer100miles:
                return 4;
                        
                
        }


    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
