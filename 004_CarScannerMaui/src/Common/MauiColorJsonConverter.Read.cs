using Newtonsoft.Json;

namespace CarScannerMaui.Common;

internal partial class MauiColorJsonConverter
{
    /// <summary>Reads a colour written as "#AARRGGBB" (null stays null).</summary>
    public override Color? ReadJson(JsonReader reader, Type objectType, Color? existingValue, bool hasExistingValue, JsonSerializer serializer) =>
        reader.Value is string hex ? Color.FromArgb(hex) : null;
}
