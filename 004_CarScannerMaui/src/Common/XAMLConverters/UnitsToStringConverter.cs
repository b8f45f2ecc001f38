/*
 * Gives the localized text for a PIDParameter.Units value. Most units use their enum name as a
 * ShareStringResource key. L100km, MilesPerGallon, MPGinHour and mph are built from unit names
 * when the culture name ends with "US" or "GB", and fall back to the key lookup for other
 * cultures.
 */
using CarScannerMaui.Settings;
using CarScannerMauiResources;
using System.Globalization;
using CarScannerMaui.OBD2.Tables;
using CarScannerMaui.Common.Services;
using static CarScannerMaui.OBD2.Tables.PIDParameter;

namespace CarScannerMaui.Common.XAMLConverters;

public class UnitsToStringConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // A null culture gives null, as does a value that is not a Units.
        if ((value is null) || (value is not CarScannerMaui.OBD2.Tables.PIDParameter.Units units) || culture is null)
            return null;
        switch (units)
        {
           
                  
            default:           
                return ShareStringResource.Instance[$"{units}"];

            case Units.L100km:
            case Units.LiterPerHour:              
                // Flow per hour has no distance part, so it keeps its own key.
                if (units == Units.LiterPerHour)
                    return ShareStringResource.Instance[$"{units}"];
                // The test looks at the end of the culture name only, so "en-US" and "es-US" both
                // count as US. Example: "en-US" turns L100km into the Gal text, a slash and the
                // Distance_US text. "en-GB" uses Distance_GB instead, and "de-DE" uses the L100km
                // key.
                if (culture.Name.EndsWith("US"))
                    return $"{ShareStringResource.Instance["Gal"]}/{ShareStringResource.Instance["Distance_US"]}";
                else if (culture.Name.EndsWith("GB"))
                    return $"{ShareStringResource.Instance["Gal"]}/{ShareStringResource.Instance["Distance_GB"]}";
                return ShareStringResource.Instance[$"{units}"];
                
                
            case Units.MilesPerGallon:
            case Units.MPGinHour:
                // The same culture test builds distance per gallon, the reverse order, for
                // MilesPerGallon and MPGinHour.
                if (culture.Name.EndsWith("US"))
                    return $"{ShareStringResource.Instance["Distance_US"]}/{ShareStringResource.Instance["Gal"]}";
                else if (culture.Name.EndsWith("GB"))
                    return $"{ShareStringResource.Instance["Distance_GB"]}/{ShareStringResource.Instance["Gal"]}";
                return ShareStringResource.Instance[$"{units}"];
                
                
            case Units.mph:
                // For mph the distance name is joined with the Min text from
                // LocalizationResourceManager, not from ShareStringResource.
                if (culture.Name.EndsWith("US"))
                    return $"{ShareStringResource.Instance["Distance_US"]}/{LocalizationResourceManager.Instance["Min"]}";
                else if (culture.Name.EndsWith("GB"))
                    return $"{ShareStringResource.Instance["Distance_GB"]}/{LocalizationResourceManager.Instance["Min"]}";
                return ShareStringResource.Instance[$"{units}"];
           

        }


    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
