using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;

namespace FeatureInstallerLib
{
    /// <summary>
    /// Finds the cars' central gateways: an HSFZ vehicle-identification request goes out by UDP,
    /// and each gateway answers with its diagnostic address, MAC and VIN.
    /// </summary>
    public class ZgwDiscovery
    {
        /// <summary>
        /// Where the request is sent: the limited broadcast on the HSFZ discovery port, unless a
        /// setting (FI_DISCOVERY_TARGET, "address:port") points it elsewhere, e.g. at 127.0.0.1.
        /// </summary>
        public static IPEndPoint Target { get; set; } =
            IPEndPoint.Parse(Environment.GetEnvironmentVariable("FI_DISCOVERY_TARGET") ?? "255.255.255.255:6811");

        /// <summary>
        /// The TCP port of a gateway's diagnostic (HSFZ) service.
        /// </summary>
        public const int DiagnosticPort = 6801;

        static readonly byte[] IdentificationRequest = [0x00, 0x00, 0x00, 0x00, 0x00, 0x11];
        static readonly Regex Answer = new("DIAGADR([0-9A-F]+)BMWMAC([0-9A-F]{12})BMWVIN([A-Z0-9]{17})", RegexOptions.IgnoreCase);

        private readonly ILogger _logger;

        public ZgwDiscovery(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Sends the identification request and collects the answers for waitMs milliseconds; a
        /// gateway that answers twice is listed once. With an adapter given, only it is used.
        /// </summary>
        public async Task<List<GatewayInfo>> DiscoverAsync(int waitMs, IPAddress? adapter)
        {
            var found = new List<GatewayInfo>();
            using var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.EnableBroadcast = true;
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.PacketInformation, true);
            socket.Bind(new IPEndPoint(adapter ?? IPAddress.Any, 0));
            await socket.SendToAsync(IdentificationRequest, SocketFlags.None, Target);

            using var timeout = new CancellationTokenSource(waitMs);
            var buffer = new byte[1024];
            while (true)
            {
                SocketReceiveMessageFromResult reply;
                try
                {
                    reply = await socket.ReceiveMessageFromAsync(buffer, SocketFlags.None, new IPEndPoint(IPAddress.Any, 0), timeout.Token);
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                var gw = Parse(buffer.AsSpan(0, reply.ReceivedBytes), ((IPEndPoint)reply.RemoteEndPoint).Address, adapter ?? reply.PacketInformation.Address);
                if (gw == null)
                {
                    _logger.LogWarning("discovery: unreadable answer from {from}", reply.RemoteEndPoint);
                    continue;
                }
                if (!found.Any(f => f.Vin == gw.Vin && f.Address.Equals(gw.Address)))
                    found.Add(gw);
            }
            return found;
        }

        /// <summary>
        /// Reads an answer: the 6-byte HSFZ header (length, control 0x0011), then the ASCII
        /// identification text. Returns null for anything else.
        /// </summary>
        internal static GatewayInfo? Parse(ReadOnlySpan<byte> frame, IPAddress from, IPAddress adapter)
        {
            if (frame.Length < 6 || frame[4] != 0x00 || frame[5] != 0x11)
                return null;
            var m = Answer.Match(Encoding.ASCII.GetString(frame[6..]));
            if (!m.Success)
                return null;
            return new GatewayInfo
            {
                Vin = m.Groups[3].Value.ToUpperInvariant(),
                Address = from,
                Port = DiagnosticPort,
                DiagnosticAddress = Convert.ToInt32(m.Groups[1].Value, 16),
                MacAddress = Convert.ToInt64(m.Groups[2].Value, 16),
                VciDeviceType = VciDeviceType.ENET,
                AdapterAddress = adapter,
            };
        }
    }
}
