/*
 * Sends a batch of AbrpTelemetryPoint values as one JSON POST and reports the outcome as an
 * AbrpTelemetrySendResult. The HttpClient is built once per instance and reads the endpoint URL
 * and API key at that moment, so later setting changes reach only new instances. SendAsync first
 * patches the batch and logs every point to debug output. It then skips the request when the list
 * is empty, and otherwise posts to the base address itself.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.ABRP;

/// <summary>
/// Posts batches to the telemetry endpoint (the ABRP telemetry URL setting), using the API key
/// from GlobalSinks.
/// </summary>
public sealed class AbrpTelemetryClient : IDisposable
{
    private static string TelemetryEndpoint => CarScannerMaui.Settings.SharedSettings.Instance.ABRP.AbrpTelemetryUrl;
    private readonly HttpClient _httpClient;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AbrpTelemetryClient()
    {
        // The timeout is 8 seconds, or 5 minutes while a debugger is attached; when it expires,
        // SendAsync throws TaskCanceledException.
        _httpClient = new HttpClient
        {
            BaseAddress = new Uri(TelemetryEndpoint),
            Timeout = Debugger.IsAttached ? TimeSpan.FromMinutes(5) : TimeSpan.FromSeconds(8)
        };

        _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        
        // Sent with every request from this client as the literal prefix APIKEY followed by the
        // key.
        _httpClient.DefaultRequestHeaders.Add("Authorization", "APIKEY " + GlobalSinks.InputABRPApiKey);
    }

    public void Dispose() => _httpClient.Dispose();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public async Task<AbrpTelemetrySendResult> SendAsync(string vehicleToken, List<AbrpTelemetryPoint> points, CancellationToken cancellationToken)
    {
        // Changes the caller's list in place, so an added Speed point stays in the batch if the
        // buffer restores it after a failure.
        FixChargingState(points);

        foreach (AbrpTelemetryPoint point in points)
        {
            System.Diagnostics.Debug.WriteLine($"{point.TimestampMs,20} {point.PointType,-25} {point.ValueKind,8} {point.DoubleValue,7} {point.IntValue,5} " +
                $"{point.Latitude,15} {point.Longitude, 15}");
        }

        if (points.Count == 0)
        {
            // An empty batch counts as success with IsEmpty true and no status code, and the
            // server is not contacted.
            return new AbrpTelemetrySendResult(true, true, null, null);
        }

        using HttpContent content = AbrpTelemetryV2JsonContentFactory.Create(vehicleToken, points);
        using HttpRequestMessage request = new(HttpMethod.Post, "") { Content = content };
        using HttpResponseMessage response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);

        // Any 2xx status counts as success; the response body is not read.
        if (response.IsSuccessStatusCode)
        {
            return new AbrpTelemetrySendResult(true, false, (int)response.StatusCode, null);
        }

        // Other statuses return the body text as Error along with the code; exceptions from the
        // request propagate to the caller.
        string error = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
        return new AbrpTelemetrySendResult(false, false, (int)response.StatusCode, error);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void FixChargingState(List<AbrpTelemetryPoint> points)
    {
        // FirstOrDefault returns a zeroed point when nothing matches, so HasValue is always true
        // and the IntValue check decides. Only the first IsCharging point counts, so a batch
        // holding 0 then 1 adds nothing.
        AbrpTelemetryPoint? isCharging = points.FirstOrDefault(x => x.PointType == ABRPRoles.IsCharging && x.ValueKind == AbrpTelemetryValueKind.Int);

        if (isCharging.HasValue && isCharging.Value.IntValue == 1)
        {
            if (!points.Exists(x => x.PointType == ABRPRoles.Speed && x.ValueKind == AbrpTelemetryValueKind.Double))
            {
                // When charging is reported and the batch has no Speed, a Speed of 0 stamped now
                // is added.
                AbrpTelemetryPoint point = new(Environment.TickCount64, ABRPRoles.Speed, AbrpTelemetryValueKind.Double, 0.0, 0, 0, 0);
                points.Add(point);
            }
        }
    }
}
