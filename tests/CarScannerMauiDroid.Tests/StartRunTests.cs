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
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "CarScannerStart.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["HEADLESS_DATA"] = data;
        using var app = Process.Start(start)!;
        var errors = app.StandardError.ReadToEndAsync();
        await app.StandardInput.WriteAsync(commands + "quit\n");
        app.StandardInput.Close();
        var output = await app.StandardOutput.ReadToEndAsync();
        await app.WaitForExitAsync();
        return output + await errors;
    }

    private static string Preferences(string data) => File.ReadAllText(Path.Combine(data, "preferences.json"));

    [Fact]
    public async Task First_start_leads_from_the_EULA_through_the_wizard_to_the_main_page_and_the_next_start_opens_it()
    {
        var data = Directory.CreateTempSubdirectory("carscanner-start-").FullName;

        var first = await RunAsync(data,
            "tap btnAgree\nwait 300\n" +
            "tap rbGerman\ntap btnOK\nwait 2500\n" +
            "tap rb_vehicleMode_USA\ntap rb_pressureUnits_PSI\ntap btnNext\nwait 500\n" +
            "pick pickerFuelType Diesel\ntap btnNext\nwait 1500\n" +
            "tap rbDark\ntap btnNext\nwait 1500\n" +
            "tap btnNext\ntap cbPersonalizedAds\ntap btnNext\nwait 300\n");
        Assert.True(first.Contains("== WelcomePage_EULA"), first);
        foreach (var step in new[] { "WelcomePage_Language", "WelcomePage_Units", "WelcomePage_FuelConsumption", "WelcomePage_Interface", "WelcomePage_Privacy", "DashboardPage" })
            Assert.True(first.Contains("== " + step), step + " not reached:\n" + first);
        Assert.DoesNotContain("[unhandled]", first);
        var saved = Preferences(data);
        foreach (var choice in new[] { "\"SharedSettings.Language\": \"German\"", "\"SharedSettings.VolumeSystem\": \"US\"", "\"SharedSettings.kPa_triggerToWarningPopup\": \"PSI\"",
                     "\"SharedSettings.FuelType\": \"Diesel\"", "\"SharedSettings.ThemeName\": \"Dark\"", "\"SharedSettings.PersonalizedAds\": \"True\"", "\"SharedSettings.WelcomeCompleted\": \"True\"" })
            Assert.True(saved.Contains(choice), choice + " not saved:\n" + saved);

        var second = await RunAsync(data, "");
        Assert.StartsWith("== DashboardPage", second.TrimStart());

        // A crash recorded since comes first, and skipping it drops the report and opens the main page.
        Directory.CreateDirectory(Path.Combine(data, "AppData", "Crash"));
        File.WriteAllText(Path.Combine(data, "AppData", "Crash", "pending-report.txt"), "System.Exception: test crash");
        var third = await RunAsync(data, "tap btnSkip\nwait 300\n");
        Assert.StartsWith("== CrashPage", third.TrimStart());
        Assert.Contains("Editor #editor value=\"System.Exception: test crash", third);
        Assert.Contains("== DashboardPage", third);
        Assert.False(File.Exists(Path.Combine(data, "AppData", "Crash", "pending-report.txt")));
    }

    [Fact]
    public async Task Declining_the_EULA_keeps_the_app_at_the_EULA_and_adapter_pages()
    {
        var data = Directory.CreateTempSubdirectory("carscanner-start-").FullName;

        var run = await RunAsync(data, "tap btnDisagree\nwait 300\ntap btnNext\nwait 300\ntap btnDisagree\nwait 300\n");
        var screens = run.Split('\n').Where(line => line.StartsWith("== ") && line.Length > 3).Select(line => line.Split(' ')[1]).Distinct().ToList();
        Assert.Equal(new[] { "WelcomePage_EULA", "WelcomePage_AdapterInfo" }, screens);
        Assert.DoesNotContain("\"EULA\"", Preferences(data));

        // Not agreed, so the next start asks again.
        Assert.StartsWith("== WelcomePage_EULA", (await RunAsync(data, "")).TrimStart());
    }
}
