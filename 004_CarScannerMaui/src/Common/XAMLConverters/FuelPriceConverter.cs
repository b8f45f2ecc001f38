/*
 * Shows a per-liter fuel price in the unit named by the parameter, and converts a price per that
 * unit back to per liter. Convert multiplies by the liters in one gallon. ConvertBack divides by
 * the same factor and returns a double.
 */
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class FuelPriceConverter : IValueConverter
{
    private const decimal LitersPerUSGallon = 3.78541m;
    private const decimal LitersPerImperialGallon = 4.54609m;

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // Shows the per-liter value in the unit named by the parameter, a "/" and that unit's name,
        // with "Liters" shortened to "L". Without a parameter the price stays per liter.
        string unit = (parameter as string ?? "Liters").Replace("Liters", "L");
        decimal price;
        // A value that is neither decimal nor double is shown as it is, with the unit suffix
        // added.
        if (value is decimal decimalprice)
            price = decimalprice;
        else if (value is double doubleprice)
            price = (decimal)doubleprice;
        else
            return $"{value}/{unit}";

        // Any other parameter, or none, leaves the price per liter.
        switch (parameter)
        {
            case "USGallons":
                // Example: 2 per liter with "USGallons" gives 2 × 3.78541 = 7.57082, shown as
                // "7.57082/USGallons".
                price *= LitersPerUSGallon;
                break;
            case "ImperialGallons":
                price *= LitersPerImperialGallon;
                break;
        }
        return $"{price}/{unit}";
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        decimal price = 0;

        // A value that is neither decimal nor double is returned unchanged.
        if (value is decimal decimalprice)
            price = decimalprice;
        else if (value is double doubleprice)
            price = (decimal)doubleprice;
        else return value;

        switch (parameter)
        {
            case "USGallons":
                // Example: 7.57082 with "USGallons" gives 7.57082 / 3.78541 = 2.
                return (double)(price / LitersPerUSGallon);
            case "ImperialGallons":
                return (double)(price / LitersPerImperialGallon);
            default:
                // With no parameter, or any other one, the price is returned as a double without
                // scaling.
                return (double)price;
        }
    }
}
