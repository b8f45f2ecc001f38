using System.Diagnostics;
using System.Text.RegularExpressions;

namespace CarScannerMauiDroid.Tests;

/// <summary>
/// The main app's start program with a car plugged in (ANDROID_AUTO: the Android Auto host stand-in
/// opens AASession and taps through the car screen) against the ELM327 stand-in: one run, read by
/// the tests below.
/// </summary>
public sealed class AndroidAutoRun : IDisposable
{
    private readonly Elm327.Emulator emulator = new();

    public AndroidAutoRun()
    {
        var port = emulator.Start(0);
        var data = Directory.CreateTempSubdirectory("carscanner-auto-").FullName;
        File.WriteAllText(Path.Combine(data, "preferences.json"),
            $$$"""{"": {"SharedSettings.WifiIP": "127.0.0.1", "SharedSettings.WifiPort": "{{{port}}}"}}""");
        // A saved dashboard page: two gauges and two values.
        Directory.CreateDirectory(Path.Combine(data, "AppData"));
        File.WriteAllText(Path.Combine(data, "AppData", "dashboard.json"), """
            [{"Title": "Engine", "Items": [
              {"Idx": 0, "ItemType": 1, "DataSources": [{"PID_Id": 12}]},
              {"Idx": 1, "ItemType": 1, "DataSources": [{"PID_Id": 13}]},
              {"Idx": 2, "ItemType": 4, "DataSources": [{"PID_Id": 5}]},
              {"Idx": 3, "ItemType": 4, "DataSources": [{"PID_Id": 17}]}]}]
            """);
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "CarScannerStart.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["HEADLESS_DATA"] = data;
        start.Environment["ANDROID_AUTO"] = "Connection;Connect;wait 3000;back;Dashboard;Engine;wait 4000";
        using var app = Process.Start(start)!;
        var errors = app.StandardError.ReadToEndAsync();
        app.StandardInput.Write("wait 22000\nquit\n");
        app.StandardInput.Close();
        Output = app.StandardOutput.ReadToEnd() + errors.Result;
        app.WaitForExit();
    }

    public string Output { get; }

    /// <summary>The car screen's drawings after the step was tapped (up to the next step).</summary>
    public string After(string step)
    {
        var from = Output.IndexOf("[car] > " + step + "\n", StringComparison.Ordinal);
        Assert.True(from >= 0, step + " not tapped:\n" + Output);
        var to = Output.IndexOf("[car] > ", from + 8, StringComparison.Ordinal);
        return Output[from..(to < 0 ? Output.Length : to)];
    }

    public void Dispose() => emulator.Dispose();
}

public class AndroidAutoTests(AndroidAutoRun run) : IClassFixture<AndroidAutoRun>
{
    [Fact]
    public void The_car_host_opens_the_session_on_its_root_menu()
    {
        Assert.Contains("[car] == CarScanner\n[car]   Dashboard\n[car]   Acceleration\n[car]   Connection\n", run.Output);
        Assert.DoesNotContain("[unhandled]", run.Output);
        // The session registered as the car-screen delegate: the dashboard's page is listed.
        Assert.Contains("[car] == Dashboard  (back)\n[car]   Engine\n", run.After("Dashboard"));
    }

    [Fact]
    public void The_dashboard_screen_lists_the_cars_live_values()
    {
        var page = run.After("Engine");
        var rpm = Regex.Matches(page, @"\[car\]   Engine RPM: ([\d.]+) rpm").Select(m => m.Groups[1].Value).ToList();
        Assert.True(rpm.Distinct().Count() >= 2, "no changing engine speed:\n" + page);
        Assert.Matches(@"\[car\]   Vehicle speed: \d+ km/h", page);
        Assert.Matches(@"\[car\]   Engine coolant temperature: -?\d+ °C", page);
    }

    [Fact]
    public void The_status_screen_shows_the_connection_and_its_button()
    {
        Assert.Contains("[car]   Connection: Disconnected\n[car]   ELM327: \n[car]   OBD2: -\n[car]   [Connect]", run.After("Connection"));
        Assert.Matches(@"\[car\]   Connection: Connected\n\[car\]   ELM327: ELM327 v1.5\n\[car\]   OBD2: \d+\n\[car\]   \[Disconnect\]", run.After("Connect"));
    }
}
