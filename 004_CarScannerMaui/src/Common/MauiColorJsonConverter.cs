/*
 * Writes a MAUI Color to JSON as an ARGB hex string, or as JSON null when the color is null.
 */
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;

namespace CarScannerMaui.Common;

internal partial class MauiColorJsonConverter : JsonConverter<Color>
{
    public override void WriteJson(JsonWriter writer, Color? value, JsonSerializer serializer)
    {
        if (value == null) writer.WriteNull();
        else writer.WriteValue(value.ToArgbHex(true));
    }
}
