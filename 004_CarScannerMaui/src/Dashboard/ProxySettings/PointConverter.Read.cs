using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CarScannerMaui.Dashboard.ProxySettings
{
    public partial class PointConverter
    {
        /// <summary>Reads the {"X":..,"Y":..} object WriteJson writes.</summary>
        public override Point ReadJson(JsonReader reader, Type objectType, Point existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A missing or null X or Y reads as 0, and existingValue is ignored.
            var o = JObject.Load(reader);
            return new Point((double?)o["X"] ?? 0, (double?)o["Y"] ?? 0);
        }
    }
}
