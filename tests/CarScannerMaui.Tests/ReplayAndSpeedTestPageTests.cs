using CarScannerMaui.DataRecorder;
using CarScannerMaui.DriveCyclesV2;
using CarScannerMaui.Pages;
using CarScannerMaui.SpeedTest;
using CarScannerMaui.Settings;
using Microsoft.Maui.Controls.Maps;

namespace CarScannerMaui.Tests;

/// <summary>The recorder's replay page and the speed-test page.</summary>
[Collection("Shared settings store")]
public class ReplayAndSpeedTestPageTests
{
    public ReplayAndSpeedTestPageTests() => AppEnvironment.Ensure();

    static void Tap(Page page, string name) => page.FindByName<Button>(name).SendClicked();

    [Fact]
    public void A_recorded_session_is_replayed_step_by_step_with_its_values_its_track_and_the_speed_in_the_chosen_unit()
    {
        SharedSettings.Instance.SpeedUnits = SpeedUnits.KMH;
        var t0 = new DateTime(2024, 6, 1, 12, 0, 0);
        var session = new DataRecordContainer(t0);
        // Four samples one second apart: speed 0, 20, 40, 60 km/h, with latitude rising 0.001 each
        // step.
        for (var i = 0; i <= 3; i++)
        {
            session.AddValue("Speed", "km/h", 20 * i, t0.AddSeconds(i));
            session.AddPosition(50 + i * 0.001, 8, t0.AddSeconds(i));
        }
        // MAF has one sample only, at the third second, so it shows after two steps.
        session.AddValue("MAF", "g/s", 4, t0.AddSeconds(2));
        var page = new DataRecorderMapWithChartPage();
        page.ApplyQueryAttributes(new Dictionary<string, object> { [nameof(IDataRecordContainer)] = session });

        // Play then Pause leaves the replay at the start, so two steps land on sample 2.
        Tap(page, "btnPlay");
        Tap(page, "btnPause");
        Tap(page, "btnStepNext");
        Tap(page, "btnStepNext");

        Assert.Equal(2, page.FindByName<Slider>("slider").Value);
        Assert.Equal("40", page.FindByName<Label>("lbSpeed").Text);   // km/h as chosen (not turned into mph)
        Assert.Contains("MAF: 4 g/s", page.FindByName<Label>("Layer_DrawLineForRecordElements").Text);
        var track = page.FindByName<Microsoft.Maui.Controls.Maps.Map>("map").MapElements.OfType<Polyline>().Last();
        // The drawn track runs up to the current sample: three points for samples 0 to 2.
        Assert.Equal([50, 50.001, 50.002], track.Geopath.Select(l => Math.Round(l.Latitude, 6)));
        Tap(page, "btnStepPrev");
        Assert.Equal("20", page.FindByName<Label>("lbSpeed").Text);
    }

    [Fact]
    public void A_0_60_test_started_on_the_speed_test_page_is_timed_against_the_live_speed()
    {
        SharedSettings.Instance.SpeedUnits = SpeedUnits.KMH;
        var page = new SpeedTestPage();
        var test = ProxySpeedTest.Instance;
        var startStop = page.FindByName<View>("btnStartStop");
        var tap = startStop.GestureRecognizers.OfType<TapGestureRecognizer>().Single();
        // SendTapped is not public, so reflection raises the tap a user would make.
        typeof(TapGestureRecognizer).GetMethod("SendTapped", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!
            .Invoke(tap, [startStop, null]);

        Assert.Contains(test, DataRecorderSession.SpeedTests);
        foreach (byte kmh in new byte[] { 0, 30, 70 })       // a reading every 0.2 s: 60 is passed 0.35 s after leaving 0
        {
            Thread.Sleep(200);
            // A mode 01 reply: 41 0D, then the speed byte in km/h.
            TripRecorderFeed.OnReply("010D", [0x41, 0x0D, kmh]);
        }

        Assert.InRange(test.ResultSeconds!.Value, 0.3, 0.6);
        Assert.Equal(70, test.LiveSpeed);
    }
}
