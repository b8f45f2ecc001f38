using System.Net;
using CarScannerMaui.InApp;
using CarScannerMaui.Pages.MainPage;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Tests;

/// <summary>The licence gate and the licence servers' refusals (activation keys).</summary>
[Collection("Shared settings store")]
public class PurchaseTests
{
    /// <summary>
    /// Changes the shared settings and the main-page view model singleton; the finally block below
    /// puts both licence values back so later tests start unlicensed.
    /// </summary>
    [Fact]
    public void Ads_and_the_purchase_offer_show_until_a_confirmed_licence_and_again_once_it_runs_out()
    {
        AppEnvironment.Ensure();
        var settings = SharedSettings.Instance;
        var screen = SimpleMainPageViewModel.Instance;
        try
        {
            settings.AdsProductPurchased = false;
            settings.LicenseFinishDate = DateTime.MinValue;
            Assert.True(screen.ShowsAds);

            // What the purchase manager stores after the validation server confirmed a one-time product.
            settings.AdsProductPurchased = true;
            // A confirmed one-time product does not run out, so its finish date is the largest
            // DateTime. Ads hide only when both the flag and the date agree.
            settings.LicenseFinishDate = DateTime.MaxValue;
            Assert.True(settings.ProFeaturesUnlocked);
            Assert.False(screen.ShowsAds);

            // A finish date a day in the past brings the ads back even though the purchase flag is
            // still set.
            settings.LicenseFinishDate = DateTime.UtcNow.AddDays(-1);
            Assert.True(screen.ShowsAds);
        }
        finally
        {
            settings.AdsProductPurchased = false;
            settings.LicenseFinishDate = DateTime.MinValue;
        }
    }

    [Fact]
    public async Task An_activation_key_the_licence_server_refuses_is_not_activated()
    {
        AppEnvironment.Ensure();
        using var server = new RefusingLicenceServer();
        SharedSettings.Instance.ActivationKeyLicenseUrl = server.Url + "license/activation-key";
        SharedSettings.Instance.RuKeyV2LicenseUrl = server.Url + "license/rukey-v2/{0}";
        // Cleared so the HasSavedToken check below reflects only what the refused call stored.
        SharedSettings.Instance.RuKeyV2Token = "";

        var (ok, _) = await SubscriptionController.Instance.TryActivateKeyAsync("ABCD1234EFGH5678", 1_000);
        var (status, _, message) = await RuKeyV2Service.Instance.TryVerifyKeyAsync("KEY2", "", "");

        Assert.False(ok);
        Assert.NotEqual(RuKeyV2Result.OK_Activated, status);
        Assert.Equal("refused", message);
        Assert.False(RuKeyV2Service.Instance.HasSavedToken());
        // Both calls reach the same listener, in this order. The {0} in the rukey template becomes
        // "verify".
        Assert.Equal(["/license/activation-key", "/license/rukey-v2/verify"], server.Paths);
        Assert.Contains("ABCD1234EFGH5678", server.Bodies[0]);
    }

    [Fact]
    public async Task The_adapter_licence_check_fails_when_the_server_refuses()
    {
        AppEnvironment.Ensure();
        using var server = new RefusingLicenceServer();
        SharedSettings.Instance.FpgcLicenseUrl = server.Url + "license/check_fpgc/";

        await Assert.ThrowsAnyAsync<InvalidOperationException>(() => CarScannerMaui.Common.ab.check_online(1234));
        // The adapter check posts a form-style body naming the device number.
        Assert.Equal("device_fpgc=1234", Assert.Single(server.Bodies));
    }

    [Fact]
    public async Task An_unreachable_licence_server_is_a_transport_failure()
    {
        AppEnvironment.Ensure();
        // Nothing listens on the port just found free, so the request fails before any reply. The
        // doubled braces keep a literal {0} for the service to fill.
        SharedSettings.Instance.RuKeyV2LicenseUrl = $"http://127.0.0.1:{Loopback.FreePort()}/license/rukey-v2/{{0}}";

        var (status, _, _) = await RuKeyV2Service.Instance.TryVerifyKeyAsync("KEY2", "", "");

        Assert.Equal("transport", status);
    }

    /// <summary>A licence server that refuses every request, as the remote-services stand-in does; it keeps what it got.</summary>
    private sealed class RefusingLicenceServer : IDisposable
    {
        private readonly HttpListener listener = new();

        public RefusingLicenceServer()
        {
            Url = $"http://127.0.0.1:{Loopback.FreePort()}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // Serve runs in the background and its task is discarded. Closing the listener in
            // Dispose ends the loop.
            _ = Task.Run(Serve);
        }

        public string Url { get; }
        public List<string> Paths { get; } = new();
        public List<string> Bodies { get; } = new();

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                // The body is read before the path is recorded. Both lists grow in request order,
                // one entry per request.
                using (var reader = new StreamReader(context.Request.InputStream))
                    Bodies.Add(await reader.ReadToEndAsync());
                Paths.Add(context.Request.Url!.AbsolutePath);
                // Every request gets the same refusal. Its Message is what the key check hands
                // back as its message.
                var answer = "{\"Success\":false,\"Message\":\"refused\"}"u8.ToArray();
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(answer);
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
