namespace CarScannerMaui.OBD2.Tables;

/// <summary>A sensor table's parameter: the units its values carry, as the unit converters name them.</summary>
public static class PIDParameter
{
    public enum Units
    {
        Unknown, Int, Liters, Nm, Celsius, Fahrenheit, Kmh, mph, RPM, Percent, PercentAbs, Bar, mBar, hPa, KPas,
        Kilopascal, PSI, Torr, inHgA, L100km, LiterPerHour, MilesPerGallon, MilesPerGallonUK, MPGinHour,
        PintPer100km, PinPer100miles, Times, TimesPer100Km, Hours, Date, Hex, Duty, AH, Ah, kWh,
    }
}
