using System.Diagnostics;

namespace CarScannerMauiDroid.Tests;

/// <summary>
/// The main app's start program (examples/CarScannerStart: Android's part, then the text screen)
/// run as a process with piped commands and a data folder of its own.
/// </summary>
public class StartRunTests
{
    private static async Task<string> RunAsync(string data, string commands)
    {
        // The start program built into the test output folder is run through dotnet.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "CarScannerStart.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        // Each test gets its own data folder. Runs that share one see each other's saved state, as
        // a restart does.
        start.Environment["HEADLESS_DATA"] = data;
        using var app = Process.Start(start)!;
        // Stderr is read before input is written, so a full error pipe cannot block the child.
        var errors = app.StandardError.ReadToEndAsync();
        // "quit" is appended so the process always ends. Closing stdin then marks the end of the
        // commands.
        await app.StandardInput.WriteAsync(commands + "quit\n");
        app.StandardInput.Close();
        var output = await app.StandardOutput.ReadToEndAsync();
        await app.WaitForExitAsync();
        // Errors are appended so checks for "[unhandled]" see them too.
        return output + await errors;
    }

    /// <summary>The first start's EULA and wizard with their first choices, ending on the main page.</summary>
    private const string Wizard = "tap btnAgree\nwait 1000\ntap btnOK\nwait 2500\ntap btnNext\nwait 1500\ntap btnNext\nwait 1500\n" +
        "tap btnNext\nwait 1500\ntap btnNext\nwait 1500\ntap btnNext\nwait 1500\n";

    private static string Preferences(string data) => File.ReadAllText(Path.Combine(data, "preferences.json"));

    [Fact]
    public async Task First_start_leads_from_the_EULA_through_the_wizard_to_the_main_page_and_the_next_start_opens_it()
    {
        var data = Directory.CreateTempSubdirectory("carscanner-start-").FullName;

        // The waits give each page time to open before the next tap.
        var first = await RunAsync(data,
            "tap btnAgree\nwait 300\n" +
            "tap rbGerman\ntap btnOK\nwait 2500\n" +
            "tap rb_vehicleMode_USA\ntap rb_pressureUnits_PSI\ntap btnNext\nwait 500\n" +
            "pick pickerFuelType Diesel\ntap btnNext\nwait 1500\n" +
            "tap rbDark\ntap btnNext\nwait 1500\n" +
            "tap btnNext\ntap cbPersonalizedAds\ntap btnNext\nwait 300\n");
        // The full output is passed as the message, so a failure shows where the run stopped.
        Assert.True(first.Contains("== WelcomePage_EULA"), first);
        foreach (var step in new[] { "WelcomePage_Language", "WelcomePage_Units", "WelcomePage_FuelConsumption", "WelcomePage_Interface", "WelcomePage_Privacy", "SimpleMainPage" })
            Assert.True(first.Contains("== " + step), step + " not reached:\n" + first);
        Assert.DoesNotContain("[unhandled]", first);
        var saved = Preferences(data);
        // Choosing the USA mode and PSI saves several unit settings at once, all stored as strings
        // under "SharedSettings." keys.
        foreach (var choice in new[] { "\"SharedSettings.Language\": \"German\"", "\"SharedSettings.VolumeSystem\": \"US\"", "\"SharedSettings.kPa_triggerToWarningPopup\": \"PSI\"", "\"SharedSettings.SpeedUnits\": \"MPH\"", "\"SharedSettings.DistanceUnits\": \"MI\"", "\"SharedSettings.PressureUnits\": \"PSI\"",
                     "\"SharedSettings.FuelType\": \"Diesel\"", "\"SharedSettings.ThemeName\": \"Dark\"", "\"SharedSettings.PersonalizedAds\": \"True\"", "\"SharedSettings.WelcomeCompleted\": \"True\"" })
            Assert.True(saved.Contains(choice), choice + " not saved:\n" + saved);

        // With only "quit", this shows which page a second start opens.
        var second = await RunAsync(data, "");
        Assert.StartsWith("== SimpleMainPage", second.TrimStart());

        // A crash recorded since comes first, and skipping it drops the report and opens the main page.
        Directory.CreateDirectory(Path.Combine(data, "AppData", "Crash"));
        // A pending report makes CrashPage the first page.
        File.WriteAllText(Path.Combine(data, "AppData", "Crash", "pending-report.txt"), "System.Exception: test crash");
        var third = await RunAsync(data, "tap btnSkip\nwait 300\n");
        Assert.StartsWith("== CrashPage", third.TrimStart());
        Assert.Contains("Editor #editor value=\"System.Exception: test crash", third);
        Assert.Contains("== SimpleMainPage", third);
        // Skipping the crash page deletes the report.
        Assert.False(File.Exists(Path.Combine(data, "AppData", "Crash", "pending-report.txt")));
    }

    [Fact]
    public async Task Declining_the_EULA_keeps_the_app_at_the_EULA_and_adapter_pages()
    {
        var data = Directory.CreateTempSubdirectory("carscanner-start-").FullName;

        var run = await RunAsync(data, "tap btnDisagree\nwait 300\ntap btnNext\nwait 300\ntap btnDisagree\nwait 300\n");
        // Screen headers are "== Name …" lines. Distinct keeps them in the order they were first
        // seen.
        var screens = run.Split('\n').Where(line => line.StartsWith("== ") && line.Length > 3).Select(line => line.Split(' ')[1]).Distinct().ToList();
        Assert.Equal(new[] { "WelcomePage_EULA", "WelcomePage_AdapterInfo" }, screens);
        // No "EULA" key is saved when the user disagrees.
        Assert.DoesNotContain("\"EULA\"", Preferences(data));

        // Not agreed, so the next start asks again.
        Assert.StartsWith("== WelcomePage_EULA", (await RunAsync(data, "")).TrimStart());
    }

    [Fact]
    public async Task The_main_screen_connects_to_the_adapter_and_the_terminal_answers()
    {
        using var adapter = new Elm327.Emulator();
        int port = adapter.Start(0);
        // The port is taken and then closed again, so connecting to it is refused.
        using var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        closed.Start();
        int closedPort = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        var data = Directory.CreateTempSubdirectory("carscanner-start-").FullName;

        var run = await RunAsync(data,
            Wizard +
            $"type entryAdapterAddress 127.0.0.1:{port}\ntap btnConnectPortrait\nwait 6000\ntree\n" +
            "tap btnTerminal\nwait 1500\ntype entryCmd ATI\nwait 1500\ntype entryCmd 010C\nwait 3000\ntree\n" +
            "tap btnCancel\nwait 500\ntap btnDisconnectPortrait\nwait 3000\ntree\n" +
            $"type entryAdapterAddress 127.0.0.1:{closedPort}\ntap btnConnectPortrait\nwait 5000\ntree\ntap btnDisconnectPortrait\nwait 1500\n");
        // Each "tree" dump is separated by "\n==\n".
        var trees = run.Split("\n==\n");
        Assert.False(run.Contains("[unhandled]"), run);
        // Parts holding the echoed connect command are skipped, so the match comes from a later
        // dump.
        var connected = trees.FirstOrDefault(t => t.Contains("> tap btnConnectPortrait") is false && t.Contains("lblConnectionState \"Connected\""));
        Assert.True(connected != null, run);
        // The emulator answers from two units, 7E8 and 7E9.
        Assert.Contains("Label #lblECUs \"7E8, 7E9\"", connected);
        var terminal = trees.Last(t => t.Contains("== TerminalPage"));
        Assert.Contains("Label \"ELM327 v1.5\"", terminal);
        // The two data bytes of the 010C reply vary, so they are matched by pattern.
        Assert.Matches("Label \"7E8 04 41 0C [0-9A-F]{2} [0-9A-F]{2}\"", terminal);
        Assert.Contains(trees, t => t.Contains("== SimpleMainPage") && t.Contains("lblConnectionState \"Disconnected\"") && t.Contains("\"Connect\"\n"));
        // A port nobody listens on: the app's own connection-failed message, and no units of the last session.
        Assert.Contains(trees, t => t.Contains($"value=\"127.0.0.1:{closedPort}\"") && t.Contains("lblConnectionState \"Connection failed\"") && t.Contains("Label #lblECUs \"\""));
        // The session log records the command sent from the terminal.
        Assert.NotEmpty(Directory.GetFiles(Path.Combine(data, "AppData", "Log"), "MauiApp_*.txt").Where(f => File.ReadAllText(f).Contains("> 010C")));
    }

    [Fact]
    public async Task The_chosen_connection_stays_chosen_after_a_visit_away_from_the_main_page_and_a_restart()
    {
        var data = Directory.CreateTempSubdirectory("carscanner-start-").FullName;
        const string bluetooth = "Picker #pickerConnectionMode \"Connect to the ELM327 adapter\" value=\"Bluetooth\"";

        // The menu swaps the main page's content out and back: its picker passes -1 on the way.
        var run = await RunAsync(data, Wizard + "pick pickerConnectionMode Bluetooth\nwait 500\ntap btnMenu\nwait 1500\nback\nwait 2000\n");
        Assert.False(run.Contains("[unhandled]"), run);
        // Only the output after returning from the menu is checked.
        Assert.Contains(bluetooth, run[run.LastIndexOf("> wait 2000")..]);
        Assert.Contains("\"SharedSettings.ConnectionType\": \"Bluetooth\"", Preferences(data));

        // The choice also survives a restart.
        Assert.Contains(bluetooth, await RunAsync(data, ""));
    }

    [Fact]
    public async Task The_fault_code_wizard_reads_the_engines_codes_with_its_default_setting()
    {
        using var adapter = new Elm327.Emulator();
        int port = adapter.Start(0);
        var data = Directory.CreateTempSubdirectory("carscanner-start-").FullName;

        // A fresh start (new-style results, no unit chosen on the unit page): menu → wizard → brand → read.
        var run = await RunAsync(data,
            Wizard + $"type entryAdapterAddress 127.0.0.1:{port}\ntap btnConnectPortrait\nwait 6000\n" +
            "tap btnMenu\nwait 1000\ntap btnDtcWizard\nwait 2000\ntap btnSelectBrand\nwait 1000\ntap btnBrandChangan\nwait 2000\n" +
            "tap btnReadDTC\nwait 6000\ntree\n");
        // The last results dump is taken, after the read has finished.
        var results = run.Split("\n==\n").Last(t => t.Contains("== DTCv3Results"));
        foreach (var code in new[] { "P0301", "P0420", "P0171" })
            Assert.True(results.Contains($"Label \"{code}\""), code + " not shown:\n" + results);
    }

    [Fact]
    public async Task A_stored_custom_codings_long_press_edits_a_copy_that_then_opens_in_the_coding_editor()
    {
        var data = Directory.CreateTempSubdirectory("carscanner-start-").FullName;

        // "hold" long-presses the stored coding, and "answer" picks "Edit (copy)" from the prompt.
        var run = await RunAsync(data, Wizard + "tap btnSettings\nwait 1500\ntap btnCustomCodings\nwait 1500\ntap Add a custom coding\nwait 1500\n" +
            "type entryText {\"Key\":\"Needle sweep\",\"SecondArg\":\"714\"}\ntap btnOK\nwait 1500\nwait 1500\nhold Needle sweep (714)\nwait 1000\n" +
            "answer Edit (copy)\nwait 1500\ntype entryText {\"Key\":\"Needle sweep 2\",\"SecondArg\":\"714\"}\ntap btnOK\nwait 2000\n" +
            "tap btnAddTranslation\nback\nwait 1000\n");
        Assert.False(run.Contains("[unhandled]"), run);
        Assert.Contains("== CustomCodingEditor", run);
        var stored = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Path.Combine(data, "AppData", "custom_codings.json")));
        // The original stays unchanged, and the copy is stored after it.
        Assert.Equal(["Needle sweep", "Needle sweep 2"], stored.Select(c => (string)c["Key"]!));
        Assert.Single(stored[1]["Template"]!["Translations"]!);
        // The copy must get its own Guid.
        Assert.NotEqual((string)stored[0]["Guid"]!, (string)stored[1]["Guid"]!);
    }
}
