using CarScannerMaui;
using CarScannerMaui.Droid.Services;

namespace CarScannerMauiDroid.Tests;

/// <summary>The Android head's platform service, as the shared code reaches it.</summary>
public class PlatformServiceTests
{
    [Fact]
    public async Task Google_build_opens_the_Play_store_page_to_rate_the_app_and_reports_the_right_date()
    {
        DroidEnvironment.Ensure();
        var service = PlatformCommonServiceImplementationDroid.Instance;

        // Today's date (Java's Date fields count years from 1900 and months from 0).
        Assert.True((DateTime.Now - service.PlatformNowDateTime).Duration() < TimeSpan.FromSeconds(2));

        // MainApplication marks the build as Google's; rating with the store forced opens its page.
        PlatformHelper.AppMarket = Markets.Google;
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(TextWriter.Synchronized(output));
        try
        {
            service.RequestRating(forceOpenMarket: true);
            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (!output.ToString().Contains("market://") && DateTime.UtcNow < deadline)
                await Task.Delay(20);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("[launcher] open market://details", output.ToString());
    }
}
