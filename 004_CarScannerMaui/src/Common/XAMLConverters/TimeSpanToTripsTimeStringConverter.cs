/*
 * Formats a trip duration as localized text at one level of detail. With days it shows days, hours
 * and minutes; with hours it shows hours and minutes; otherwise it shows minutes. Format strings
 * come from ShareStringResource and unit names from LocalizationResourceManager.
 */
using System;
using System.Globalization;
using CarScannerMaui.Common.Services;
using CarScannerMauiResources;

namespace CarScannerMaui.Common.XAMLConverters;

internal class TimeSpanToTripsTimeStringConverter : IValueConverter
{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // A value that is not a TimeSpan shows the ZeroMinutes text, falling back to "No {0}" when
        // that key gives null.
        if ((value is null) || (value is not TimeSpan time))
            return string.Format(ShareStringResource.Instance["ZeroMinutes"] ?? "No {0}", LocalizationResourceManager.Instance["Min"]);

        // Anything under a minute, negative spans included, shows the OneMinute text.
        if (time.TotalSeconds < 60)
            return string.Format(ShareStringResource.Instance["OneMinute"]!, LocalizationResourceManager.Instance["Min"]);

        // Example: 1 day, 3 hours and 20 minutes passes "1", "3" and "20" plus the Days, Hours and
        // Minutes names.
        if (time.Days > 0)
            return string.Format(ShareStringResource.Instance["TimeValueFormatDaysHoursMinutes"]!, time.Days.ToString(), time.Hours.ToString(), time.Minutes.ToString()
                       , LocalizationResourceManager.Instance["Days"],
                       LocalizationResourceManager.Instance["Hours"],
                       LocalizationResourceManager.Instance["Minutes"]);

        if (time.Hours > 0)
            return string.Format(ShareStringResource.Instance["TimeValueFormatHoursMinutes"]!, time.Hours.ToString(), time.Minutes.ToString(),
                                           LocalizationResourceManager.Instance["Hours"],
                                           LocalizationResourceManager.Instance["Minutes"]);

        // Example: 45 minutes passes "45" and the Minutes name; seconds are dropped.
        return string.Format(ShareStringResource.Instance["TimeValueFormatMinutes"]!, time.Minutes.ToString(),
                                       LocalizationResourceManager.Instance["Minutes"]);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
