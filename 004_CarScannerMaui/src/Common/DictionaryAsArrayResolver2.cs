/*
 * A Json.NET contract resolver that keeps all of DefaultContractResolver's behavior.
 */
using Newtonsoft.Json.Serialization;

namespace CarScannerMaui.Common
{
    public class DictionaryAsArrayResolver2 : DefaultContractResolver
    {
    }
}
