using System.Diagnostics;
using System.Text;
using CarScannerMaui.Settings;
using Microsoft.Extensions.DependencyInjection;

namespace CarScannerMaui.OBD2
{
    /// <summary>
    /// The reader's line-level link to the adapter: a command goes out with '\r', and its reply is
    /// read up to the '>' prompt. It runs over the platform link the connection settings choose
    /// (IAdapterConnection: TCP for Wi-Fi adapters, Bluetooth, USB).
    /// </summary>
    public interface IOBDConnection
    {
        bool Connected { get; }

        /// <summary>Long replies are read with a longer pause before the prompt is given up on.</summary>
        bool LongResponsesSafeMode { get; set; }

        /// <summary>True when the adapter's output format (headers, spaces) can be switched per request.</summary>
        bool SupportsFormatChange { get; }

        /// <summary>The adapter's CAN auto-formatting (ATCAF1, the default): off, commands carry their PCI byte.</summary>
        bool AutoFormat { get; }

        Task<bool> ConnectAsync(string deviceId, PCLDebugStream debugStream);

        /// <summary>Sends one command line and returns the reply text before the prompt ("" when none came in time).</summary>
        Task<string> SendCommandAsync(string command, int timeoutMs);

        /// <summary>Sends one command line now and waits for its reply (the CAN set-up's AT lines).</summary>
        string SendData(string command);

        /// <summary>Monitors the bus (ATMA) for ms, stops the monitor and returns the lines seen.</summary>
        Task<string> MonitorAsync(int ms);

        void Close();
    }

    /// <summary>IOBDConnection over a platform adapter link; the traffic goes to the debug stream.</summary>
    public sealed class OBDConnection : IOBDConnection
    {
        private const int AtTimeoutMs = 2000;
        private readonly IAdapterConnection link;
        private readonly SemaphoreSlim exchange = new(1, 1);
        private PCLDebugStream? debugStream;

        public OBDConnection(IAdapterConnection link)
        {
            this.link = link;
        }

        /// <summary>
        /// The link for the connection settings: Bluetooth for BT, else the Wi-Fi (TCP) link, both
        /// resolved from the app's services (the platform head registers them).
        /// </summary>
        public static IOBDConnection? Create(IServiceProvider? services, ConnectionTypes type)
        {
            if (services == null)
                return null;
            IAdapterConnection? link = type switch
            {
                ConnectionTypes.BT => services.GetService<IBluetoothConnection>(),
                ConnectionTypes.UsbSerialPort => services.GetService<IUSBConnection>(),
                ConnectionTypes.TCPIP_BC6HR => services.GetService<ITCPConnectionV2Droid>(),
                _ => services.GetService<ITCPConnectionV1Droid>(),
            };
            return link == null ? null : new OBDConnection(link);
        }

        public bool Connected => link.Connected;

        public bool LongResponsesSafeMode { get; set; }

        /// <summary>An ELM327 switches headers and spaces with AT commands at any time.</summary>
        public bool SupportsFormatChange => true;

        public bool AutoFormat { get; private set; } = true;

        public async Task<bool> ConnectAsync(string deviceId, PCLDebugStream debugStream)
        {
            this.debugStream = debugStream;
            return await link.ConnectAsync(deviceId, debugStream);
        }

        public async Task<string> SendCommandAsync(string command, int timeoutMs)
        {
            await exchange.WaitAsync();
            try
            {
                // Anything left from an earlier reply (a late line, a prompt) is dropped first.
                while ((await link.ReadBytesAsync()).Length > 0)
                {
                }
                Log("> " + command);
                TrackFormat(command);
                await link.WriteBytesAsync(Encoding.ASCII.GetBytes(command + "\r"));
                if (link.NeedFlush)
                    await link.FlushAsync();

                var reply = new StringBuilder();
                var watch = Stopwatch.StartNew();
                int limit = LongResponsesSafeMode ? timeoutMs * 2 : timeoutMs;
                while (watch.ElapsedMilliseconds < limit && link.Connected)
                {
                    var bytes = await link.ReadBytesAsync();
                    if (bytes.Length == 0)
                    {
                        await Task.Delay(5);
                        continue;
                    }
                    reply.Append(Encoding.ASCII.GetString(bytes));
                    int prompt = reply.ToString().IndexOf('>');
                    if (prompt >= 0)
                    {
                        var text = reply.ToString(0, prompt);
                        Log("< " + text.Replace("\r", "\\r"));
                        return text;
                    }
                }
                Log("< (no prompt) " + reply.ToString().Replace("\r", "\\r"));
                return "";
            }
            finally
            {
                exchange.Release();
            }
        }

        public async Task<string> MonitorAsync(int ms)
        {
            await exchange.WaitAsync();
            try
            {
                while ((await link.ReadBytesAsync()).Length > 0)
                {
                }
                Log("> ATMA");
                await link.WriteBytesAsync(Encoding.ASCII.GetBytes("ATMA\r"));
                var reply = new StringBuilder();
                var watch = Stopwatch.StartNew();
                bool stopSent = false;
                while (watch.ElapsedMilliseconds < ms + AtTimeoutMs && link.Connected)
                {
                    if (!stopSent && watch.ElapsedMilliseconds >= ms)
                    {
                        // Any character ends the monitor; the adapter answers STOPPED and its prompt.
                        await link.WriteBytesAsync(Encoding.ASCII.GetBytes("\r"));
                        stopSent = true;
                    }
                    var bytes = await link.ReadBytesAsync();
                    if (bytes.Length == 0)
                    {
                        await Task.Delay(5);
                        continue;
                    }
                    reply.Append(Encoding.ASCII.GetString(bytes));
                    int prompt = reply.ToString().IndexOf('>');
                    if (stopSent && prompt >= 0)
                    {
                        var text = reply.ToString(0, prompt);
                        Log("< " + text.Replace("\r", "\\r"));
                        return text;
                    }
                }
                Log("< (no prompt) " + reply.ToString().Replace("\r", "\\r"));
                return "";
            }
            finally
            {
                exchange.Release();
            }
        }

        private void TrackFormat(string command)
        {
            var at = command.Replace(" ", "").ToUpperInvariant();
            if (at == "ATCAF0")
                AutoFormat = false;
            else if (at is "ATCAF1" or "ATZ" or "ATD" or "ATWS")
                AutoFormat = true;
        }

        public string SendData(string command) => SendCommandAsync(command, AtTimeoutMs).GetAwaiter().GetResult();

        public void Close()
        {
            Log("[Disconnect]");
            link.Disconect();
            // The log holds lines until a flush; a closed link is a good point to write them.
            debugStream?.Flush();
        }

        private void Log(string line) => debugStream?.WriteLineAsync(line);
    }
}
