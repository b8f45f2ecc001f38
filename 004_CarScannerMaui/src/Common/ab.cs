/*
 * Reports license state for a numeric device value. check_online posts that value to the license
 * URL from the shared settings and returns the integer in the response's result property.
 * check_offline only awaits a task that yields 1.
 */
using CarScannerMaui.Garage;
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;


namespace CarScannerMaui.Common
{
    [BabelProtect]
    static class ab
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static async Task<int> check_online(int localFPGC)
        {
            HttpClient client = new HttpClient();
            // A server slower than three seconds makes PostAsync throw a TaskCanceledException to
            // the caller.
            client.Timeout = TimeSpan.FromSeconds(3);
            var content = new StringContent($"device_fpgc={localFPGC}", null, "application/json");
            var response = await client.PostAsync(CarScannerMaui.Settings.SharedSettings.Instance.FpgcLicenseUrl, content);
            var r = await response.Content.ReadAsStreamAsync();
            System.Text.Json.JsonDocument document = await System.Text.Json.JsonDocument.ParseAsync(r);
            System.Text.Json.JsonElement TestOut = new System.Text.Json.JsonElement();
            // The TryGetProperty result is not checked. If result is missing, TestOut stays a
            // default element and GetInt32 throws, as it also does when result is not a number.
            document.RootElement.TryGetProperty("result", out TestOut);
            return TestOut.GetInt32();			
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static async Task check_offline()
        {
            await Task.Run(() => 1);
        }
    }
}
