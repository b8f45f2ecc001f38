using CarScannerMaui;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;

// The app has one reader, one settings store and one host: the tests take turns with them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CarScannerMaui.Tests;

/// <summary>
/// Installs the headless host's Essentials (Preferences in a fresh temp folder) and hands the app's
/// string table to the LocalizationResourceManager, once per test run, as the app's start does.
/// </summary>
internal static class AppEnvironment
{
    private static readonly object gate = new();
    private static bool ready;

    public static void Ensure()
    {
        lock (gate)
        {
            if (ready)
                return;
            var data = Path.Combine(Path.GetTempPath(), "carscanner-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("HEADLESS_DATA", data);
            HeadlessHost.Host.Install("CarScannerMaui.Tests", "1.0");
            // No loop runs in the tests: an await must not capture the host loop's context.
            SynchronizationContext.SetSynchronizationContext(null);
            MauiApp.CreateBuilder().UseLocalizationResourceManager(settings => settings.AddResource(AppResources.ResourceManager));
            // An application made on the host's thread lends its dispatcher to pages the tests make
            // on other threads (binding updates are queued to the host's loop).
            var app = new Microsoft.Maui.Controls.Application();
            // The basic tile's look, which dashboard tiles take from App.xaml (not loaded in the tests).
            app.Resources.TryAdd("BasicItemBorderStyle", new Style(typeof(Border)));
            app.Resources.TryAdd("ItemBackgroundColor", new SolidColorBrush(Color.FromArgb("#262626")));
            app.Resources.TryAdd("BasicWidgetColor", Color.FromArgb("#202124"));
            app.Resources.TryAdd("BasicItemBorderThickness", 1);
            app.Resources.TryAdd("BasicItemBorderColor", new SolidColorBrush(Color.FromArgb("#424242")));
            app.Resources.TryAdd("BasicItemBorderCornerRadius", 8);
            ready = true;
        }
    }
}

/// <summary>A port on this machine that nothing listens on (for the tests' own servers and unreachable addresses).</summary>
internal static class Loopback
{
    public static int FreePort()
    {
        var socket = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        socket.Start();
        var port = ((System.Net.IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        return port;
    }
}
