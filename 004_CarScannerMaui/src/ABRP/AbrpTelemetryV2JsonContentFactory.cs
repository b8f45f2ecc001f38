/*
 * Builds the request body for a telemetry batch in memory. Create drives the writer,
 * WriteInputPointObject picks a field writer by role, and each field writer emits a property name,
 * the payload and a timestamp converted by ToUnixMs. WriteWrappedNumber writes the same nested
 * shape without a timestamp. The finished bytes are copied out and returned as UTF-8 JSON content
 * that no longer depends on the stream.
 */
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace CarScannerMaui.ABRP;

internal static class AbrpTelemetryV2JsonContentFactory
{
    /// <summary>
    /// The batch as JSON: {"token": vehicleToken, "points": [{ROLE: {...}}, ...]}, one object per
    /// point, oldest first, each with its reading and its time ("timestamp", Unix milliseconds).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static HttpContent Create(string vehicleToken, List<AbrpTelemetryPoint> points)
    {
        using var stream = new MemoryStream();
        // The writer is disposed, which flushes its buffered output, before ToArray reads the
        // stream; reading inside this block could miss the tail.
        using (var writer = new Utf8JsonWriter(stream))
        {
            writer.WriteStartObject();
            // A null token is written as an empty string.
            writer.WriteString("token", vehicleToken ?? string.Empty);
            writer.WritePropertyName("points");
            writer.WriteStartArray();
            foreach (var point in points)
            {
                // Points with role None are skipped entirely and add no element to the array.
                if (point.PointType == ABRPRoles.None)
                    continue;
                // The braces are written even when the role matches no case in
                // WriteInputPointObject, so such a point becomes an empty {} entry.
                writer.WriteStartObject();
                WriteInputPointObject(writer, point);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
            writer.WriteEndObject();
        }

        // ToArray copies the bytes, so the content stays valid after the stream is disposed on
        // return.
        var content = new ByteArrayContent(stream.ToArray());
        content.Headers.ContentType = new MediaTypeHeaderValue("application/json") { CharSet = "utf-8" };
        return content;
    }

    /// <summary>
    /// A point's time as Unix milliseconds: points are stamped with Environment.TickCount64, so
    /// the wall-clock time is now minus the point's age.
    /// </summary>
    static long ToUnixMs(long timestampMs)
        => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - (Environment.TickCount64 - timestampMs);

    /// <summary>
    /// Writes one property per point, named by its role.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteInputPointObject(Utf8JsonWriter writer, AbrpTelemetryPoint point)
    {
        // Roles outside these cases write nothing inside the point's object.
        switch (point.PointType)
        {
            case ABRPRoles.StateOfCharge:
            case ABRPRoles.StateOfHealth:
            case ABRPRoles.Power:
            case ABRPRoles.Voltage:
            case ABRPRoles.CellTemp:
            case ABRPRoles.AuxTemp:
            case ABRPRoles.Current:
            case ABRPRoles.Speed:
            case ABRPRoles.Height:
            case ABRPRoles.Soh:
            case ABRPRoles.Odometer:
                WriteDoubleField(writer, point.PointType, point.DoubleValue, point.TimestampMs);
                break;
                
            case ABRPRoles.IsCharging:
            case ABRPRoles.Heading:
                WriteIntField(writer, point.PointType, point.IntValue, point.TimestampMs);
                break;

            case ABRPRoles.Location:
                WriteLocationField(writer, point.Latitude, point.Longitude, point.TimestampMs);
                break;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteDoubleField(Utf8JsonWriter writer, ABRPRoles field, double value, long timestampMs)
    {
        // The property name is the enum name lowercased, so StateOfCharge gives stateofcharge.
        writer.WritePropertyName(Enum.GetName(field).ToLowerInvariant());
        writer.WriteStartObject();

        writer.WritePropertyName("value");
        writer.WriteNumberValue(value);
        // ToUnixMs reads both clocks on each call: a point stamped at tick 50,000 and written at
        // tick 53,000 gets the current Unix time minus 3,000.
        writer.WriteNumber("timestamp", ToUnixMs(timestampMs));

        writer.WriteEndObject();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteIntField(Utf8JsonWriter writer, ABRPRoles field, int value, long timestampMs)
    {
        writer.WritePropertyName(Enum.GetName(field).ToLowerInvariant());
        writer.WriteStartObject();

        writer.WritePropertyName("value");
        // Written as an integer number, such as IsCharging 1 or Heading 359.
        writer.WriteNumberValue(value);
        writer.WriteNumber("timestamp", ToUnixMs(timestampMs));

        writer.WriteEndObject();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteLocationField(Utf8JsonWriter writer, double latitude, double longitude, long timestampMs)
    {
        // Always named location, with the coordinates as separate lat and long numbers.
        writer.WritePropertyName(Enum.GetName(ABRPRoles.Location).ToLowerInvariant());
        writer.WriteStartObject();

        writer.WritePropertyName("lat");
        writer.WriteNumberValue(latitude);

        writer.WritePropertyName("long");
        writer.WriteNumberValue(longitude);
        writer.WriteNumber("timestamp", ToUnixMs(timestampMs));

        writer.WriteEndObject();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteWrappedNumber(Utf8JsonWriter writer, string objectName, string valueName, double value, long timestampMs)
    {
        // Produces {objectName: {valueName: value}}.
        writer.WritePropertyName(objectName);
        writer.WriteStartObject();

        writer.WritePropertyName(valueName);
        writer.WriteNumberValue(value);

        writer.WriteEndObject(); 
    }
}
