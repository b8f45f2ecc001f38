using System.Net.Sockets;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Droid.TCP
{
    /// <summary>
    /// The Wi-Fi adapter link (first generation): a TCP connection to the adapter's address and
    /// port. ConnectAsync takes "host:port"; with an empty device id the connection settings
    /// (WifiIP, WifiPort) are used. Reads do not block: they return what has arrived (up to 2048
    /// bytes) or an empty array.
    /// </summary>
    internal class TCPConnection : ITCPConnectionV1Droid
    {
        private TcpClient? client;
        private NetworkStream? stream;
        private readonly byte[] data = new byte[2048];

        public TCPConnection()
        {
            KeepAlive = true;
            NoDelay = true;
        }

        public bool KeepAlive { get; set; }

        public bool NoDelay { get; set; }

        public bool Connected => client?.Connected == true && stream != null;

        /// <summary>A network stream sends at once, so no flush is needed.</summary>
        public bool NeedFlush => false;

        public async Task<bool> ConnectAsync(string deviceId, PCLDebugStream debugStream)
        {
            Disconect();
            var (host, port) = TcpAddress.Parse(deviceId);
            await TcpAddress.Log(debugStream, $"[TCPConnectionStart {host}:{port}]\r\n");
            var tcp = new TcpClient { NoDelay = NoDelay };
            tcp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, KeepAlive);
            try
            {
                using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(SharedSettings.Current.BluetoothConnectionTimeout));
                await tcp.ConnectAsync(host, port, timeout.Token);
            }
            catch (Exception ex)
            {
                tcp.Dispose();
                await TcpAddress.Log(debugStream, $"[TCPConnectionError {host}:{port}]\r\n{ex.Message}\r\n");
                return false;
            }
            client = tcp;
            stream = tcp.GetStream();
            await TcpAddress.Log(debugStream, "[TCPConnectionEstablished]\r\n");
            return true;
        }

        public async ValueTask<byte[]> ReadBytesAsync()
        {
            var s = stream;
            if (s == null || !Connected || client!.Available <= 0)
                return EmptyArrays.EmptyByteArray;
            int r = await s.ReadAsync(data, 0, data.Length);
            if (r <= 0)
                return EmptyArrays.EmptyByteArray;
            var result = new byte[r];
            Array.Copy(data, result, r);
            return result;
        }

        public async Task WriteBytesAsync(byte[] bytes)
        {
            var s = stream;
            if (s != null && Connected)
                await s.WriteAsync(bytes, 0, bytes.Length);
        }

        public async Task FlushAsync()
        {
            var s = stream;
            if (s != null && Connected)
                await s.FlushAsync();
        }

        public void Disconect()
        {
            var s = Interlocked.Exchange(ref stream, null);
            var c = Interlocked.Exchange(ref client, null);
            try { s?.Dispose(); } catch { }
            try { c?.Dispose(); } catch { }
        }
    }

    /// <summary>The adapter address of a TCP link and its connection log.</summary>
    internal static class TcpAddress
    {
        /// <summary>"host:port" from the device id, else the connection settings' WifiIP and WifiPort.</summary>
        public static (string Host, int Port) Parse(string deviceId)
        {
            var text = string.IsNullOrWhiteSpace(deviceId)
                ? SharedSettings.Current.WifiIP + ":" + SharedSettings.Current.WifiPort
                : deviceId.Trim();
            int colon = text.LastIndexOf(':');
            if (colon <= 0 || !int.TryParse(text[(colon + 1)..], out var port))
                throw new ArgumentException($"\"{text}\" is not an adapter address (host:port).", nameof(deviceId));
            return (text[..colon], port);
        }

        public static async Task Log(PCLDebugStream debugStream, string text)
        {
            try
            {
                if (debugStream != null)
                    await debugStream.WriteAsync(System.Text.Encoding.ASCII.GetBytes(text));
            }
            catch { }
        }
    }
}
