/*
 * Immutable reading within a telemetry batch: a role, a TickCount64 timestamp in milliseconds, and
 * a ValueKind telling which payload is used. The payload is DoubleValue, IntValue, or Latitude and
 * Longitude for locations; the buffer leaves the unused fields at zero.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.ABRP;

public readonly struct AbrpTelemetryPoint
{
    public readonly long TimestampMs;
    public readonly ABRPRoles PointType;
    public readonly AbrpTelemetryValueKind ValueKind;
    public readonly double DoubleValue;
    public readonly int IntValue;
    public readonly double Latitude;
    public readonly double Longitude;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AbrpTelemetryPoint(long timestampMs, ABRPRoles pointType, AbrpTelemetryValueKind valueKind, double doubleValue, int intValue, double latitude, double longitude)
    {
        TimestampMs = timestampMs;
        PointType = pointType;
        ValueKind = valueKind;
        DoubleValue = doubleValue;
        IntValue = intValue;
        Latitude = latitude;
        Longitude = longitude;
    }
}
