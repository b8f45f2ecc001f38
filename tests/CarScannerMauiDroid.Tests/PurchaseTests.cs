using System.Net;
using CarScannerMaui.Droid.InApp;
using CarScannerMaui.Settings;
using Plugin.InAppBilling;

namespace CarScannerMauiDroid.Tests;

/// <summary>
/// The Google Play purchase manager against the billing stand-in and a validation server that
/// refuses: no purchase ever unlocks the pro features without the server's confirmation.
/// </summary>
[Collection("Shared settings store")]
public class PurchaseTests
{
    [Fact]
    public async Task A_purchase_attempt_ends_not_purchased_and_the_pro_features_stay_locked()
    {
        using var server = Prepare("{\"Success\":false,\"Message\":\"refused\"}");
        var manager = new PluginInAppManagerV2GooglePlay();

        // A purchase through the billing plugin ends as cancelled without reaching the validation
        // server.
        var error = await ErrorOf(manager, () => manager.Purchase(manager.ProductIds[0]));

        Assert.Contains("cancelled", error);
        Assert.False(SharedSettings.Current.ProFeaturesUnlocked);
        Assert.Empty(server.Bodies);
    }

    [Fact]
    public async Task A_store_purchase_the_validation_server_refuses_leaves_the_pro_features_locked()
    {
        using var server = Prepare("{\"Success\":false,\"Message\":\"refused\"}");
        var manager = new PluginInAppManagerV2GooglePlay();
        // This starts unacknowledged so the test can see Restore acknowledge it.
        var purchase = new InAppBillingPurchase { Id = "order-1", ProductId = manager.ProductIds[0], PurchaseToken = "token-1", TransactionDateUtc = DateTime.UtcNow, IsAcknowledged = false };
        CrossInAppBilling.AddTestPurchase(purchase, ItemType.InAppPurchase);

        var error = await ErrorOf(manager, manager.Restore);

        Assert.StartsWith("Verification failed", error);
        Assert.Contains(server.Bodies, body => body.Contains("token-1"));
        // The purchase is acknowledged even though the server refuses it, yet nothing unlocks.
        Assert.True(purchase.IsAcknowledged);
        Assert.False(SharedSettings.Current.AdsProductPurchased);
        Assert.False(SharedSettings.Current.ProFeaturesUnlocked);
    }

    [Fact]
    public async Task A_stored_licence_the_server_reports_cancelled_is_revoked_and_stays_revoked_after_a_restart()
    {
        // The answer is not JSON. The test expects the manager to treat it as a cancelled purchase
        // and revoke the licence.
        using var server = Prepare("purchase state=1");
        var settings = SharedSettings.Current;
        settings.AdsProductPurchased = true;
        // The finish date is MaxValue, so only the server's reply can end this licence. With the
        // last check at 0, Restore contacts the server.
        settings.LicenseFinishDate = DateTime.MaxValue;
        settings.PurchaseProductId = "product";
        settings.PurchaseToken = "token-2";
        settings.LastTimeLicenceChecked = 0;
        settings.Save();
        var manager = new PluginInAppManagerV2GooglePlay();

        await ErrorOf(manager, manager.Restore);

        Assert.False(settings.ProFeaturesUnlocked);
        Assert.Equal("", settings.PurchaseToken);
        Assert.Contains(server.Bodies, body => body.Contains("token-2"));
        // A new store reads what was saved, as the next start does.
        var restarted = new SharedSettings();
        Assert.False(restarted.AdsProductPurchased);
        Assert.Equal(DateTime.MinValue, restarted.LicenseFinishDate);
        Assert.Equal("", restarted.PurchaseToken);
    }

    /// <summary>A clean store and licence, and the validation server pointed at a local one answering answer.</summary>
    private static ValidationServer Prepare(string answer)
    {
        DroidEnvironment.Ensure();
        // Test purchases from earlier tests are cleared, and the shared store is reset and saved
        // before each test.
        CrossInAppBilling.ClearTestData();
        var settings = SharedSettings.Current;
        settings.AdsProductPurchased = false;
        settings.LicenseFinishDate = DateTime.MinValue;
        settings.PurchaseToken = "";
        settings.PurchaseProductId = "";
        settings.Save();
        var server = new ValidationServer(answer);
        // {0} is a placeholder in the URL. The server answers every path the same way.
        settings.IapValidationUrl = server.Url + "iap-validation/{0}/iapv2";
        return server;
    }

    /// <summary>Runs the action and waits for the manager's error message.</summary>
    private static async Task<string> ErrorOf(PluginInAppManagerV2GooglePlay manager, Action action)
    {
        // Continuations run asynchronously so the awaiting code does not run inside the manager's
        // Error handler.
        var error = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        // TrySetResult ignores later errors instead of throwing.
        manager.Error += (_, message) => error.TrySetResult(message);
        // The handler is attached before the action, so an error raised synchronously is not
        // missed.
        action();
        // If no error comes within 30 s, this throws TimeoutException and the test fails.
        return await error.Task.WaitAsync(TimeSpan.FromSeconds(30));
    }

    /// <summary>A validation server on loopback that gives every request the same answer and keeps the bodies.</summary>
    private sealed class ValidationServer : IDisposable
    {
        private readonly HttpListener listener = new();
        private readonly string answer;

        public ValidationServer(string answer)
        {
            this.answer = answer;
            // Binding to port 0 makes the OS choose a free port. It is then released for
            // HttpListener to use.
            var socket = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)socket.LocalEndpoint).Port}/";
            socket.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            _ = Task.Run(Serve);
        }

        public string Url { get; }
        public List<string> Bodies { get; } = new();

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    var body = await reader.ReadToEndAsync();
                    // Requests with empty bodies are not recorded.
                    if (body.Length > 0)
                        lock (Bodies)
                            Bodies.Add(body);
                }
                var bytes = System.Text.Encoding.UTF8.GetBytes(answer);
                await context.Response.OutputStream.WriteAsync(bytes);
                // The response is sent only when it is closed.
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
