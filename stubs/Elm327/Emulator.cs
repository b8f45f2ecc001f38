// Stand-in for an ELM327 OBD2 adapter (Wi-Fi mode): a TCP server on 127.0.0.1 whose clients each get
// their own adapter session, all talking to the same simulated car.
using System.Net;
using System.Net.Sockets;

namespace Elm327;

/// <summary>
/// The adapter server. Start(0) binds a free port and returns it. The car's state (DTCs, coding
/// DIDs) is shared by all connections and lasts until the emulator is disposed.
/// </summary>
public sealed class Emulator : IDisposable
{
    private readonly TextWriter? log;
    private readonly List<(TcpClient Client, Task Task)> clients = [];
    private TcpListener? listener;
    private CancellationTokenSource? cts;
    private Task? acceptTask;
    private int nextClientId;

    public Emulator(TextWriter? log = null, Car? car = null)
    {
        this.log = log;
        Car = car ?? new Car();
    }

    public Car Car { get; }

    public int Port { get; private set; }

    /// <summary>Listens on 127.0.0.1:port; with port 0 a free port is chosen. Returns the bound port.</summary>
    public int Start(int port = 35000)
    {
        if (listener != null)
        {
            throw new InvalidOperationException("already started");
        }
        cts = new CancellationTokenSource();
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // The loop runs on the thread pool, so its awaits never wait for the caller's synchronization context (a test thread's).
        acceptTask = Task.Run(() => AcceptLoop(listener, cts.Token));
        return Port;
    }

    public void Stop()
    {
        if (listener == null)
        {
            return;
        }
        cts!.Cancel();
        listener.Stop();
        lock (clients)
        {
            foreach (var (client, _) in clients)
            {
                client.Close();
            }
        }
        try
        {
            acceptTask?.Wait(2000);
            Task[] tasks;
            lock (clients)
            {
                tasks = clients.Select(c => c.Task).ToArray();
            }
            Task.WaitAll(tasks, 2000);
        }
        catch (AggregateException)
        {
        }
        lock (clients)
        {
            clients.Clear();
        }
        listener = null;
        cts.Dispose();
        cts = null;
    }

    public void Dispose() => Stop();

    private async Task AcceptLoop(TcpListener server, CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            TcpClient client;
            try
            {
                client = await server.AcceptTcpClientAsync(token);
            }
            catch (Exception) when (token.IsCancellationRequested)
            {
                return;
            }
            catch (SocketException)
            {
                return;
            }
            client.NoDelay = true;
            int id = Interlocked.Increment(ref nextClientId);
            Log($"#{id} connected");
            var session = new Session(Car, client.GetStream(), line => Log($"#{id} {line}"));
            var task = Task.Run(async () =>
            {
                try
                {
                    await session.RunAsync(token);
                }
                catch (Exception ex) when (ex is IOException or ObjectDisposedException or OperationCanceledException or SocketException)
                {
                }
                finally
                {
                    client.Close();
                    Log($"#{id} disconnected");
                }
            });
            lock (clients)
            {
                clients.RemoveAll(c => c.Task.IsCompleted);
                clients.Add((client, task));
            }
        }
    }

    private void Log(string line)
    {
        if (log == null)
        {
            return;
        }
        lock (log)
        {
            log.WriteLine(line);
            log.Flush();
        }
    }
}
