/*
 * Serializes a MAUI Point as a JSON object with separate X and Y properties.
 */
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;

namespace CarScannerMaui.Dashboard.ProxySettings
{
    public partial class PointConverter : JsonConverter<Microsoft.Maui.Graphics.Point>
    {
        /// <summary>
        /// For example, Point(10.5, 20) is written as {"X":10.5,"Y":20.0}.
        /// </summary>
        public override void WriteJson(JsonWriter writer, Point value, JsonSerializer serializer)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("X");
            writer.WriteValue(value.X);
            writer.WritePropertyName("Y");
            writer.WriteValue(value.Y);
            writer.WriteEndObject();
        }
    }
}
