using System.Text;
using CarScannerMaui.Droid.Services;
using CarScannerMaui.Droid.USB;
using CarScannerMaui.GPS;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMauiDroid.Tests;

/// <summary>The GPS sensors fed by the Android location stand-in's route, and the USB serial link to an ELM327.</summary>
[Collection("ELM327 address")]
public class GpsAndUsbTests
{
    [Fact]
    public async Task Gps_speed_and_altitude_sensors_take_the_route_fixes()
    {
        DroidEnvironment.Ensure();
        var route = Path.Combine(Directory.CreateTempSubdirectory("route-").FullName, "route.csv");
        // The header line starts with '#'. The single fix moves at 10 m/s at 120.5 m altitude.
        File.WriteAllText(route, "# lat,lon,alt,speed,bearing\n52.52,13.40,120.5,10,90\n");
        // This is set before the service is created, so the service finds the route.
        Environment.SetEnvironmentVariable("ANDROID_GPS_ROUTE", route);
        var service = new AndroidGpsTrackingServiceAOSP();

        await GpsSensorFeed.Instance.Start(service);
        try
        {
            var speed = PIDsLocator.GetPIDByCommandKey<PID>(PIDCodesReference.GPSSpeed, false)!;
            var altitude = PIDsLocator.GetPIDByCommandKey<PID>("PID_GPSAltitude", false)!;
            var deadline = DateTime.UtcNow.AddSeconds(10);
            // This polls until both sensors have values, for at most 10 s, so a missing fix fails
            // instead of hanging.
            while (!(speed.FloatValue.HasValue && altitude.FloatValue.HasValue) && DateTime.UtcNow < deadline)
                await Task.Delay(50);

            // 10 m/s × 3.6 = 36 km/h.
            Assert.Equal(36, speed.Value, 3);        // 10 m/s
            Assert.Equal(120.5, altitude.Value, 3);
            Assert.True(speed.IsAvailable && altitude.IsAvailable);
        }
        finally
        {
            // The feed is stopped in finally so it does not keep running into other tests.
            await GpsSensorFeed.Instance.Stop(service);
        }
    }

    [Fact]
    public async Task Usb_link_opens_the_attached_adapter_and_reaches_the_ELM327()
    {
        DroidEnvironment.Ensure();
        using var adapter = new LoopbackAdapter();
        // The variable is process-wide. The collection keeps tests that set it from running in
        // parallel.
        Environment.SetEnvironmentVariable("ELM327_ADDRESS", $"127.0.0.1:{adapter.Port}");
        var connection = new USBConnectionV1();

        // An unknown device id fails, while the empty id connects.
        Assert.False(await connection.ConnectAsync("1234:5678", null!));
        Assert.True(await connection.ConnectAsync("", null!));
        // Nothing has been sent yet, so the read returns an empty array rather than waiting.
        Assert.Empty(await connection.ReadBytesAsync());
        await connection.WriteBytesAsync(Encoding.ASCII.GetBytes("ATZ\r"));
        var answer = new StringBuilder();
        var deadline = DateTime.UtcNow.AddSeconds(5);
        // The reply may arrive in pieces, so reads are appended until the '>' prompt or 5 s.
        while (!answer.ToString().EndsWith('>') && DateTime.UtcNow < deadline)
            answer.Append(Encoding.ASCII.GetString(await connection.ReadBytesAsync()));

        Assert.Equal("OK\r\r>", answer.ToString());
        connection.Disconect();
        Assert.False(connection.Connected);
    }
}
