using System.Runtime.CompilerServices;
using System.Text.Json;

namespace CarScannerMaui.ABRP;

internal static class AbrpTelemetryV2JsonContentFactory
{
    /// <summary>
    /// Writes one property per point. Roles not listed, such as Speed, Current or Heading, write
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteInputPointObject(Utf8JsonWriter writer, AbrpTelemetryPoint point)
    {
        switch (point.PointType)
        {
            case ABRPRoles.StateOfCharge:
            case ABRPRoles.StateOfHealth:
            case ABRPRoles.Power:
            case ABRPRoles.Voltage:
            case ABRPRoles.CellTemp:
            case ABRPRoles.AuxTemp:
                WriteDoubleField(writer, point.PointType, point.DoubleValue, point.TimestampMs);
                break;
                
            case ABRPRoles.IsCharging:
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
        // The key is the lower-cased enum name, so StateOfCharge becomes "stateofcharge". Renaming
        // the enum member changes the JSON key.
        writer.WritePropertyName(Enum.GetName(field).ToLowerInvariant());
        writer.WriteStartObject();

        writer.WritePropertyName("value");
        writer.WriteNumberValue(value);

        writer.WriteEndObject();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteIntField(Utf8JsonWriter writer, ABRPRoles field, int value, long timestampMs)
    {
        writer.WritePropertyName(Enum.GetName(field).ToLowerInvariant());
        writer.WriteStartObject();

        writer.WritePropertyName("value");
        writer.WriteNumberValue(value);

        writer.WriteEndObject();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteLocationField(Utf8JsonWriter writer, double latitude, double longitude, long timestampMs)
    {
        writer.WritePropertyName(Enum.GetName(ABRPRoles.Location).ToLowerInvariant());
        writer.WriteStartObject();

        // Coordinates are written under "lat" and "long".
        writer.WritePropertyName("lat");
        writer.WriteNumberValue(latitude);

        writer.WritePropertyName("long");
        writer.WriteNumberValue(longitude);

        writer.WriteEndObject();
    }

    /// <summary>
    /// Writes {objectName: {valueName: value}} as a nested object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteWrappedNumber(Utf8JsonWriter writer, string objectName, string valueName, double value, long timestampMs)
    {
        writer.WritePropertyName(objectName);
        writer.WriteStartObject();

        writer.WritePropertyName(valueName);
        writer.WriteNumberValue(value);

        writer.WriteEndObject(); 
    }
}
