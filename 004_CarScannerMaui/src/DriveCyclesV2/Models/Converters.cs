/*
 * Five value converters for MAUI bindings turn the integer units stored for trips into display
 * values and back. Millimeters, microliters and milli-watt-hours become a double scaled down by a
 * million, Unix milliseconds become a local date-time string, and ticks become "HH:mm" text. Each
 * Convert accepts long, int or culture-parsed text. The numeric ConvertBack methods accept double,
 * float or text, which they parse with the invariant culture after turning commas into dots.
 * Unparseable input gives zero in the numeric converters, while the date converter returns it
 * unchanged; none of them reads targetType or parameter.
 */
using System.Globalization;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.DriveCyclesV2.Models;

public sealed class MillimetersToKmConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // distance stored in mm (Int64) -> show km (Double)
        long mm;
        // Null and text that does not parse as an integer in the given culture both give 0, so an
        // empty binding shows 0 rather than a blank.
        if (value is null)
            mm = 0;
        else if (value is long l)
            mm = l;
        else if (value is int i)
            mm = i;
        else if (long.TryParse(value.ToString(), NumberStyles.Integer, culture, out var l2))
            mm = l2;
        else
            mm = 0;

        // Dividing by a double keeps the fraction, e.g. 1,500,000 mm gives 1.5 km.
        return mm / 1_000_000.0;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // value expected in km (Double) -> mm (Int64)
        double km;
        // Text such as "1,5" is read as 1.5 because the comma becomes a dot before the invariant
        // parse; text holding both, like "1,234.5", then fails and yields 0.
        if (value is null)
            km = 0.0;
        else if (value is double d)
            km = d;
        else if (value is float f)
            km = f;
        else if (double.TryParse(value.ToString()?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var d2))
            km = d2;
        else
            km = 0.0;

        // For example, 1.5 km stores 1,500,000 mm; any fraction of a millimeter is rounded, with
        // halves going away from zero.
        return (long)Math.Round(km * 1_000_000.0, MidpointRounding.AwayFromZero);
    }
}

/// <summary>
/// Same scheme as the distance converter: 2,500,000 microliters show as 2.5 liters, and ConvertBack
/// multiplies by a million and rounds.
/// </summary>
public sealed class MicroLitersToLitersConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // fuel stored in microliters (Int64) -> show liters (Double)
        long ul;
        if (value is null)
            ul = 0;
        else if (value is long l)
            ul = l;
        else if (value is int i)
            ul = i;
        else if (long.TryParse(value.ToString(), NumberStyles.Integer, culture, out var l2))
            ul = l2;
        else
            ul = 0;

        return ul / 1_000_000.0;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        double liters;
        if (value is null)
            liters = 0.0;
        else if (value is double d)
            liters = d;
        else if (value is float f)
            liters = f;
        else if (double.TryParse(value.ToString()?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var d2))
            liters = d2;
        else
            liters = 0.0;

        return (long)Math.Round(liters * 1_000_000.0, MidpointRounding.AwayFromZero);
    }
}

public sealed class MilliWattHourToKWhConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // energy stored in milli-watthours (Int64) -> show kWh (Double)
        long mwh;
        if (value is null)
            mwh = 0;
        else if (value is long l)
            mwh = l;
        else if (value is int i)
            mwh = i;
        else if (long.TryParse(value.ToString(), NumberStyles.Integer, culture, out var l2))
            mwh = l2;
        else
            mwh = 0;

        return mwh / 1000000.0;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // value expected in kWh (Double) -> mWh (Int64)
        double kwh;
        if (value is null)
            kwh = 0.0;
        else if (value is double d)
            kwh = d;
        else if (value is float f)
            kwh = f;
        else if (double.TryParse(value.ToString()?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var d2))
            kwh = d2;
        else
            kwh = 0.0;

        return (long)Math.Round(kwh * 1000000.0, MidpointRounding.AwayFromZero);
    }
}

/// <summary>
/// Unlike the numeric converters, null stays null here and input that cannot be read is passed
/// through unchanged.
/// </summary>
public sealed class UnixDateToLocalConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is null)
            return null;

        long ms;
        if (value is long l)
            ms = l;
        else if (value is int i)
            ms = i;
        else if (long.TryParse(value.ToString(), NumberStyles.Integer, culture, out var l2))
            ms = l2;
        else
            return value;

        // convert to local time using user's culture short date/time
        var utc = DateTimeOffset.FromUnixTimeMilliseconds(ms).UtcDateTime;
        var local = TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.Local);
        // The device's current time zone is applied, and ToString with a provider uses the
        // culture's general ("G") date and time pattern.
        return local.ToString(culture);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // local date/time text -> unix milliseconds (Int64)
        if (value is null)
            return null;

        if (value is DateTime dt)
            return new DateTimeOffset(dt.ToUniversalTime()).ToUnixTimeMilliseconds();

        // AssumeLocal treats text without an offset as local time, so text from Convert
        // round-trips to the same second; milliseconds are lost because the "G" text carries none.
        if (DateTime.TryParse(value.ToString(), culture, DateTimeStyles.AssumeLocal, out var parsed))
            return new DateTimeOffset(parsed.ToUniversalTime()).ToUnixTimeMilliseconds();

        return value;
    }
}

/// <summary>
/// Seconds and smaller parts of the duration are dropped, not rounded.
/// </summary>
public sealed class TicksToHHmmConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        long ticks;
        if (value is null)
            ticks = 0;
        else if (value is long l)
            ticks = l;
        else if (value is int i)
            ticks = i;
        else if (long.TryParse(value.ToString(), NumberStyles.Integer, culture, out var l2))
            ticks = l2;
        else
            ticks = 0;

        const long ticksPerHour = 36_000_000_000L;
        const long ticksPerMinute = 600_000_000L;

        // For example, 54,000,000,000 ticks gives 1 hour with a remainder of 18,000,000,000, which
        // is 30 minutes, shown as "01:30"; 100 hours or more print in full.
        int hours = (int)(ticks / ticksPerHour);
        int minutes = (int)((ticks % ticksPerHour) / ticksPerMinute);

        return $"{hours:00}:{minutes:00}";
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // "HH:mm" text -> ticks (Int64)
        var parts = value?.ToString()?.Split(':');
        // Exactly one colon is required, so "01:30:00" gives 0; minutes are not range-checked, so
        // "0:90" gives 90 minutes of ticks.
        if (parts is { Length: 2 }
            && int.TryParse(parts[0], NumberStyles.Integer, culture, out var hours)
            && int.TryParse(parts[1], NumberStyles.Integer, culture, out var minutes))
            return hours * TimeSpan.TicksPerHour + minutes * TimeSpan.TicksPerMinute;

        return 0L;
    }
}
