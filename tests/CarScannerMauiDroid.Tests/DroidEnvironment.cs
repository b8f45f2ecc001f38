using System.Net;
using System.Net.Sockets;
using System.Text;

namespace CarScannerMauiDroid.Tests;

/// <summary>
/// The headless host's Essentials (the settings store reads Preferences) in a fresh temp folder,
/// once per test run.
/// </summary>
internal static class DroidEnvironment
{
    private static readonly object gate = new();
    private static bool ready;

    public static void Ensure()
    {
        lock (gate)
        {
            if (ready)
                return;
            Environment.SetEnvironmentVariable("HEADLESS_DATA", Directory.CreateTempSubdirectory("carscanner-droid-tests-").FullName);
            // Installed from a thread of its own: the host makes its caller the UI thread (its
            // synchronization context), and no loop runs here to carry the tests' continuations.
            var install = new Thread(() => HeadlessHost.Host.Install("CarScannerMauiDroid.Tests", "1.0"));
            install.Start();
            install.Join();
            ready = true;
        }
    }
}

/// <summary>
/// A loopback TCP peer that answers each command line ending in '\r' with "OK\r\r>", as an ELM327
/// adapter does; it records what it received.
/// </summary>
internal sealed class LoopbackAdapter : IDisposable
{
    private readonly TcpListener listener = new(IPAddress.Loopback, 0);
    private readonly StringBuilder received = new();

    public LoopbackAdapter()
    {
        listener.Start();
        _ = Task.Run(Serve);
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public string Received { get { lock (received) return received.ToString(); } }

    private async Task Serve()
    {
        using var client = await listener.AcceptTcpClientAsync();
        var stream = client.GetStream();
        var buffer = new byte[256];
        int n;
        while ((n = await stream.ReadAsync(buffer)) > 0)
        {
            var text = Encoding.ASCII.GetString(buffer, 0, n);
            lock (received)
                received.Append(text);
            foreach (var _ in text.Where(c => c == '\r'))
                await stream.WriteAsync(Encoding.ASCII.GetBytes("OK\r\r>"));
        }
    }

    public void Dispose() => listener.Stop();
}
