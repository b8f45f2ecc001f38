/*
 * Data types for GPS tracking: event arguments carrying a tracking state with an optional message,
 * and an immutable location record whose nullable fields may be left unset.
 */
namespace CarScannerMaui.GPS;

public sealed class GpsTrackingStatusChangedEventArgs : EventArgs
{
    public GpsTrackingState State { get; init; }

    public string? Message { get; init; }
}

public sealed record GpsLocation
{
    public DateTimeOffset TimestampUtc { get; init; }

    public double Latitude { get; init; }

    public double Longitude { get; init; }

    public double? AltitudeMeters { get; init; }

    public double? SpeedMetersPerSecond { get; init; }

    /// <summary>
    /// Negative speeds clamp to zero before multiplying by 3.6, so 10 m/s gives 36 km/h and -1 m/s
    /// gives 0. No speed gives null.
    /// </summary>
    public double? SpeedKmH => SpeedMetersPerSecond.HasValue
        ? Math.Max(0.0, SpeedMetersPerSecond.Value) * 3.6
        : null;

    public double? CourseDegrees { get; init; }

    public double? HorizontalAccuracyMeters { get; init; }

    public double? VerticalAccuracyMeters { get; init; }

    public double? SpeedAccuracyMetersPerSecond { get; init; }

    public SpeedSourceKind SpeedSource { get; init; }
}
