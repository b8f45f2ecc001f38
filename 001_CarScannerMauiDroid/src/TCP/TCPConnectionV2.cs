using System.Net;
using System.Net.Sockets;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Droid.TCP
{
    /// <summary>
    /// The Wi-Fi adapter link (second generation): a socket to the adapter's address and port
    /// (as TCPConnection finds it), connected with the connection timeout and kept alive; writes
    /// are sent whole and a flush waits until the socket has taken them. Reads do not block.
    /// </summary>
    internal class TCPConnectionV2 : ITCPConnectionV2Droid
    {
        private Socket? socket;
        private readonly byte[] data = new byte[2048];

        public TCPConnectionV2()
        {
            KeepAlive = true;
            NoDelay = true;
        }

        public bool KeepAlive { get; set; }

        public bool NoDelay { get; set; }

        public bool Connected => socket?.Connected == true;

        public bool NeedFlush => false;

        public async Task<bool> ConnectAsync(string deviceId, PCLDebugStream debugStream)
        {
            Disconect();
            var (host, port) = TcpAddress.Parse(deviceId);
            await TcpAddress.Log(debugStream, $"[TCPv2ConnectionStart {host}:{port}]\r\n");
            Socket? s = null;
            try
            {
                var addresses = await Dns.GetHostAddressesAsync(host);
                var address = addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses.First();
                s = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp) { NoDelay = NoDelay };
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, KeepAlive);
                using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(SharedSettings.Current.BluetoothConnectionTimeout));
                await s.ConnectAsync(new IPEndPoint(address, port), timeout.Token);
            }
            catch (Exception ex)
            {
                s?.Dispose();
                await TcpAddress.Log(debugStream, $"[TCPv2ConnectionError {host}:{port}]\r\n{ex.Message}\r\n");
                return false;
            }
            socket = s;
            await TcpAddress.Log(debugStream, "[TCPv2ConnectionEstablished]\r\n");
            return true;
        }

        public async ValueTask<byte[]> ReadBytesAsync()
        {
            var s = socket;
            if (s == null || !s.Connected || s.Available <= 0)
                return EmptyArrays.EmptyByteArray;
            int r = await s.ReceiveAsync(data, SocketFlags.None);
            if (r <= 0)
                return EmptyArrays.EmptyByteArray;
            var result = new byte[r];
            Array.Copy(data, result, r);
            return result;
        }

        public async Task WriteBytesAsync(byte[] bytes)
        {
            var s = socket;
            if (s == null || !s.Connected)
                return;
            int sent = 0;
            while (sent < bytes.Length)
                sent += await s.SendAsync(bytes.AsMemory(sent), SocketFlags.None);
        }

        /// <summary>Sends are complete when SendAsync returns, so there is nothing left to flush.</summary>
        public Task FlushAsync() => Task.CompletedTask;

        public void Disconect()
        {
            var s = Interlocked.Exchange(ref socket, null);
            if (s == null)
                return;
            try { s.Shutdown(SocketShutdown.Both); } catch { }
            try { s.Dispose(); } catch { }
        }
    }
}
