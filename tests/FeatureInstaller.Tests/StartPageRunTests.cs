using System.Diagnostics;
using System.Net;
using System.Text;
using HsfzGateway;

namespace FeatureInstaller.Tests;

/// <summary>
/// The program itself, started as a process on the headless host, with the gateway stand-in and a
/// validation service that refuses every code.
/// </summary>
public class StartPageRunTests
{
    /// <summary>The program as a process on a data folder of its own, its probe and discovery on 127.0.0.1, fed the commands; its output (and errors).</summary>
    internal static async Task<string> RunAsync(string data, string discoveryTarget, string commands, string? startupHook = null)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "FeatureInstaller.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["HEADLESS_DATA"] = data;
        start.Environment["FI_PROBE_ADDRESS"] = "127.0.0.1";
        start.Environment["FI_DISCOVERY_TARGET"] = discoveryTarget;
        if (startupHook != null)
            start.Environment["DOTNET_STARTUP_HOOKS"] = startupHook;
        using var app = Process.Start(start)!;
        var errors = app.StandardError.ReadToEndAsync();
        await app.StandardInput.WriteAsync(commands);
        app.StandardInput.Close();
        var output = await app.StandardOutput.ReadToEndAsync();
        await app.WaitForExitAsync();
        return output + await errors;
    }

    [Fact]
    public async Task Start_page_finds_the_car_copies_its_vin_masks_the_code_and_shows_the_refusal()
    {
        using var gateway = new Gateway();
        gateway.Start();
        using var validation = new HttpListener();
        validation.Prefixes.Add("http://127.0.0.1:5080/");
        validation.Start();
        var requests = new List<string>();
        _ = Task.Run(async () =>
        {
            while (validation.IsListening)
            {
                var context = await validation.GetContextAsync();
                requests.Add(await new StreamReader(context.Request.InputStream).ReadToEndAsync());
                var answer = Encoding.UTF8.GetBytes("{\"Success\":false,\"Message\":\"unknown code\"}");
                await context.Response.OutputStream.WriteAsync(answer);
                context.Response.Close();
            }
        });

        var data = Directory.CreateTempSubdirectory().FullName;
        var output = await RunAsync(data, $"127.0.0.1:{gateway.UdpPort}",
            "wait 3000\nhold WBA00000000000001\ntap WBA00000000000001\ntype CodeInput abcde12345\nwait 1500\nquit\n");

        Assert.True(output.Contains("1 vehicle found."), output);
        Assert.Contains("Label \"127.0.0.1\"", output);
        Assert.Contains("[clipboard] WBA00000000000001", output);
        Assert.Contains("Entry #CodeInput value=\"ABCDE-12345\"", output);
        Assert.Contains("Label \"The code is not valid.\"", output);
        Assert.Contains("Button \"Continue\" [disabled]", output);
        Assert.Contains(requests, r => r.Contains("\"code\":\"ABCDE-12345\"") && r.Contains("\"vin\":\"WBA00000000000001\""));

        // The log: the marker byte, the RSA-2048 block that wraps the key, then the AES-CTR stream.
        var log = File.ReadAllBytes(Directory.GetFiles(Path.Combine(data, "AppData"), "FeatureInstaller_log-*.log").Single());
        Assert.Equal(0xAE, log[0]);
        Assert.True(log.Length > 1 + 256);
        Assert.DoesNotContain("StartFindVehicles", Encoding.ASCII.GetString(log));
    }
}

/// <summary>
/// An exception that escapes a handler on the UI loop (raised by the test, through StartupHook)
/// reaches the app's own report: its error alert with the context information, and its log.
/// </summary>
public class UnhandledExceptionRunTests
{
    [Fact]
    public async Task An_exception_in_a_UI_handler_shows_the_apps_error_alert_and_is_logged()
    {
        var data = Directory.CreateTempSubdirectory().FullName;
        var output = await StartPageRunTests.RunAsync(data, "127.0.0.1:6811", "wait 4000\nanswer OK\nquit\n",
            typeof(UnhandledExceptionRunTests).Assembly.Location);

        Assert.True(output.Contains("[alert] Error: === CONTEXT INFORMATION ==="), output);
        Assert.Contains("Source: AppDomain.CurrentDomain.UnhandledException", output);
        Assert.Contains("Current Page: NavigationPage", output);
        Assert.Contains("raised in a UI handler by the test", output);
        Assert.DoesNotContain("[alert]", output[output.IndexOf("> answer OK")..]);
        // The log is encrypted (AES-CTR keeps the length): it holds at least the marker, the key block and the report.
        var report = output[(output.IndexOf("[alert] Error: ") + 15)..output.IndexOf("  (answer \"OK\")")];
        Assert.True(new FileInfo(Directory.GetFiles(Path.Combine(data, "AppData"), "FeatureInstaller_log-*.log").Single()).Length > 1 + 256 + report.Length);
    }
}
