using System.Diagnostics;
using System.Net;
using System.Text.Json;
using CarScannerMaui.Abrp;
using CarScannerMaui.ABRP;
using CarScannerMaui.GPS;
using CarScannerMaui.Services;
using CarScannerMaui.Settings;
using Microsoft.Extensions.DependencyInjection;

namespace CarScannerMaui.Tests;

[Collection("Shared settings store")]
public class AbrpTests
{
    public AbrpTests()
    {
        AppEnvironment.Ensure();
        // Host.Install leaves its main-loop context on the thread that called it; no loop runs in
        // the tests, so an await that captured it would never resume.
        SynchronizationContext.SetSynchronizationContext(null);
    }

    [Fact]
    public async Task Live_values_and_GPS_fixes_reach_the_telemetry_url_as_one_batch_of_json()
    {
        using var server = new TelemetryServer();
        var abrp = SharedSettings.Instance.ABRP;
        abrp.AbrpTelemetryUrl = server.Url;
        abrp.AbrpApiKey = "app-key";
        abrp.AbrpToken = "vehicle-token";
        // Another test may already have set up the service provider; only when it lacks
        // AbrpSendService is a provider holding just that service installed.
        if (ServiceHelper.Services?.GetService(typeof(AbrpSendService)) == null)
            ServiceHelper.Initialize(new ServiceCollection().AddSingleton<AbrpSendService>().BuildServiceProvider());
        var service = ServiceHelper.GetService<AbrpSendService>();

        abrp.AbrpTelemetryAPI = false;
        service.AddValue(99, UnitsHelper.Units.percent, ABRPRoles.StateOfCharge);   // off: dropped
        abrp.AbrpTelemetryAPI = true;
        service.AddValue(45, UnitsHelper.Units.mph, ABRPRoles.Speed);
        service.AddValue(80, UnitsHelper.Units.percent, ABRPRoles.StateOfCharge);
        GpsSensorFeed.Instance.LocationChanged(new GpsLocation { Latitude = 50.45, Longitude = 30.52, AltitudeMeters = 170.5, CourseDegrees = 359.7 });

        var request = await server.NextAsync(HttpStatusCode.OK);
        // Telemetry is switched off as soon as the batch is in, so values added later in the
        // shared collection are not sent to this server once it is closed.
        abrp.AbrpTelemetryAPI = false;

        Assert.Equal("POST", request.Method);
        Assert.Equal("/2/app/tlm", request.Path);
        Assert.Equal("APIKEY app-key", request.Authorization);
        var body = request.Json.RootElement;
        Assert.Equal("vehicle-token", body.GetProperty("token").GetString());
        var points = body.GetProperty("points").EnumerateArray().Select(p => p.EnumerateObject().Single()).ToList();
        // The points keep the order they were added in: the two values, then the three that one
        // GPS fix gives. The 99 % charge added while telemetry was off is absent.
        Assert.Equal(new[] { "speed", "stateofcharge", "location", "height", "heading" }, points.Select(p => p.Name));
        // Speed is sent in km/h: 45 mph × 1.609344 = 72.42.
        Assert.Equal(72.42, points[0].Value.GetProperty("value").GetDouble(), 2);
        Assert.Equal(80, points[1].Value.GetProperty("value").GetDouble());
        Assert.Equal(50.45, points[2].Value.GetProperty("lat").GetDouble());
        Assert.Equal(30.52, points[2].Value.GetProperty("long").GetDouble());
        Assert.Equal(170.5, points[3].Value.GetProperty("value").GetDouble());
        // GetInt32 needs a whole number in the JSON, so the 359.7° course is sent as 359, cut
        // rather than rounded.
        Assert.Equal(359, points[4].Value.GetProperty("value").GetInt32());
        var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        // Timestamps are Unix milliseconds and must fall within the last minute.
        Assert.All(points, p => Assert.InRange(p.Value.GetProperty("timestamp").GetInt64(), now - 60_000, now));
    }

    [Fact]
    public async Task A_full_buffer_sends_at_once_and_a_refused_batch_is_sent_again()
    {
        using var server = new TelemetryServer();
        SharedSettings.Instance.ABRP.AbrpTelemetryUrl = server.Url;
        using var buffer = new AbrpTelemetryBuffer();

        var clock = Stopwatch.StartNew();
        // One hundred values fill the buffer; the send has to start without waiting for a timer.
        for (var i = 0; i < 100; i++)
            buffer.AddValueWithUnitsConversion(i, UnitsHelper.Units.kmh, ABRPRoles.Speed);
        var first = await server.NextAsync(HttpStatusCode.InternalServerError);
        // Anything near the periodic interval means the full buffer did not trigger the send.
        Assert.True(clock.Elapsed < TimeSpan.FromSeconds(1.5), $"the full batch waited {clock.Elapsed}");
        // After the 500 answer, the same batch must come again, with its 100 speeds 0 to 99 in
        // order.
        var again = await server.NextAsync(HttpStatusCode.OK);

        Assert.Equal(100, first.Json.RootElement.GetProperty("points").GetArrayLength());
        Assert.Equal(Enumerable.Range(0, 100).Select(i => (double)i),
            again.Json.RootElement.GetProperty("points").EnumerateArray().Select(p => p.GetProperty("speed").GetProperty("value").GetDouble()));
    }

    /// <summary>
    /// Json is parsed once, on construction, so a body that is not JSON fails the test where the
    /// request is received.
    /// </summary>
    private sealed record Received(string Method, string Path, string? Authorization, string Body)
    {
        public JsonDocument Json { get; } = JsonDocument.Parse(Body);
    }

    /// <summary>A loopback HTTP server that answers each request with the status the test gives.</summary>
    private sealed class TelemetryServer : IDisposable
    {
        private readonly HttpListener listener = new();

        public TelemetryServer()
        {
            var port = Loopback.FreePort();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Url = $"http://127.0.0.1:{port}/2/app/tlm";
        }

        public string Url { get; }

        public async Task<Received> NextAsync(HttpStatusCode answer)
        {
            // A batch that never arrives ends the test with a timeout after 15 s instead of
            // hanging it.
            var context = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(15));
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
                body = await reader.ReadToEndAsync();
            context.Response.StatusCode = (int)answer;
            // Every answer carries an empty JSON object, whatever the status.
            var bytes = "{}"u8.ToArray();
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(bytes);
            // Close sends the response; until then the client under test keeps waiting.
            context.Response.Close();
            return new Received(context.Request.HttpMethod, context.Request.Url!.AbsolutePath, context.Request.Headers["Authorization"], body);
        }

        public void Dispose() => listener.Close();
    }
}
