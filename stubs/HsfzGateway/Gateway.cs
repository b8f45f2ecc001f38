// Stand-in for a BMW central gateway (ZGW) reached over Ethernet with HSFZ, on 127.0.0.1 only:
// vehicle identification over UDP, and UDS diagnostics over TCP to the gateway itself (0x10) and
// a body controller (0x40) behind it. Every request is acknowledged (control 0x0002) before the
// unit's answer (control 0x0001). One line per request and per answer goes to the log writer.
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace HsfzGateway;

public sealed class Gateway : IDisposable
{
    public const string DefaultVin = "WBA00000000000001";
    public const string MacAddress = "001A37123456";
    const int MaxFrameLength = 1 << 20;

    readonly TextWriter _log;
    readonly object _gate = new();
    readonly object _logGate = new();
    readonly List<TcpClient> _clients = [];
    TcpListener? _tcp;
    Socket? _udp;
    CancellationTokenSource? _stop;

    public Gateway(string vin = DefaultVin, TextWriter? log = null)
    {
        Vin = vin;
        _log = log ?? TextWriter.Null;
        var gateway = Ecu.CreateGateway(vin);
        var body = Ecu.CreateBody(vin);
        Ecus = new Dictionary<byte, Ecu> { [gateway.Address] = gateway, [body.Address] = body };
        GatewayAddress = gateway.Address;
    }

    public string Vin { get; }

    /// <summary>The gateway's own diagnostic address (announced as DIAGADR).</summary>
    public byte GatewayAddress { get; }

    /// <summary>The units by diagnostic address: 0x10 the gateway, 0x40 the body controller.</summary>
    public IReadOnlyDictionary<byte, Ecu> Ecus { get; }

    public int TcpPort { get; private set; }

    public int UdpPort { get; private set; }

    /// <summary>Binds both services to 127.0.0.1; a port of 0 takes a free one. Returns the bound ports.</summary>
    public (int TcpPort, int UdpPort) Start(int tcpPort = 6801, int udpPort = 6811)
    {
        if (_stop != null)
            throw new InvalidOperationException("already started");

        _stop = new CancellationTokenSource();
        _tcp = new TcpListener(IPAddress.Loopback, tcpPort);
        _tcp.Start();
        _udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        _udp.Bind(new IPEndPoint(IPAddress.Loopback, udpPort));
        TcpPort = ((IPEndPoint)_tcp.LocalEndpoint).Port;
        UdpPort = ((IPEndPoint)_udp.LocalEndPoint!).Port;

        _ = AcceptAsync(_tcp, _stop.Token);
        _ = DiscoveryAsync(_udp, _stop.Token);
        return (TcpPort, UdpPort);
    }

    public void Stop()
    {
        if (_stop == null)
            return;

        _stop.Cancel();
        _tcp?.Stop();
        _udp?.Dispose();
        lock (_gate)
        {
            foreach (var client in _clients)
                client.Dispose();
            _clients.Clear();
        }
        _stop.Dispose();
        _stop = null;
    }

    public void Dispose() => Stop();

    async Task DiscoveryAsync(Socket udp, CancellationToken cancel)
    {
        var buffer = new byte[1500];
        var text = Encoding.ASCII.GetBytes($"DIAGADR{GatewayAddress:X}BMWMAC{MacAddress}BMWVIN{Vin}");
        var answer = new byte[6 + text.Length];
        BinaryPrimitives.WriteInt32BigEndian(answer, text.Length);
        answer[5] = 0x11;
        text.CopyTo(answer, 6);

        while (!cancel.IsCancellationRequested)
        {
            SocketReceiveFromResult received;
            try
            {
                received = await udp.ReceiveFromAsync(buffer, SocketFlags.None, new IPEndPoint(IPAddress.Any, 0), cancel);
            }
            catch (Exception e) when (e is OperationCanceledException or ObjectDisposedException or SocketException)
            {
                if (cancel.IsCancellationRequested)
                    return;
                continue;
            }

            var request = buffer.AsSpan(0, received.ReceivedBytes);
            if (request.Length < 6 || request[4] != 0x00 || request[5] != 0x11)
            {
                Log($"udp {received.RemoteEndPoint} ignored {Convert.ToHexString(request)}");
                continue;
            }
            Log($"udp {received.RemoteEndPoint} identification request, answer {Encoding.ASCII.GetString(text)}");
            try
            {
                await udp.SendToAsync(answer, SocketFlags.None, received.RemoteEndPoint, cancel);
            }
            catch (Exception e) when (e is OperationCanceledException or ObjectDisposedException or SocketException)
            {
            }
        }
    }

    async Task AcceptAsync(TcpListener listener, CancellationToken cancel)
    {
        while (!cancel.IsCancellationRequested)
        {
            TcpClient client;
            try
            {
                client = await listener.AcceptTcpClientAsync(cancel);
            }
            catch (Exception e) when (e is OperationCanceledException or ObjectDisposedException or SocketException)
            {
                return;
            }
            lock (_gate)
                _clients.Add(client);
            _ = ServeAsync(client, cancel);
        }
    }

    async Task ServeAsync(TcpClient client, CancellationToken cancel)
    {
        var peer = client.Client.RemoteEndPoint;
        var local = ((IPEndPoint)client.Client.LocalEndPoint!).Address;
        Log($"tcp {peer} connected");
        try
        {
            var stream = client.GetStream();
            var header = new byte[6];
            while (true)
            {
                await stream.ReadExactlyAsync(header, cancel);
                var length = BinaryPrimitives.ReadInt32BigEndian(header);
                var control = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(4));
                if (length < 0 || length > MaxFrameLength)
                {
                    Log($"tcp {peer} bad frame length {length}, closing");
                    break;
                }
                var body = new byte[length];
                await stream.ReadExactlyAsync(body, cancel);
                if (control != 0x0001 || length < 2)
                {
                    Log($"tcp {peer} ignored frame control {control:X4} {Convert.ToHexString(body)}");
                    continue;
                }

                byte sa = body[0], ta = body[1];
                var request = body[2..];
                Log($"tcp {peer} req {sa:X2}->{ta:X2} {Convert.ToHexString(request)}");
                await WriteFrameAsync(stream, 0x0002, sa, ta, request, cancel);

                if (!Ecus.TryGetValue(ta, out var ecu))
                {
                    Log($"tcp {peer} no answer: no unit at {ta:X2}");
                    continue;
                }
                var silent = ecu.IsSilent;
                var answered = false;
                await ecu.HandleAsync(request, local, async answer =>
                {
                    answered = true;
                    Log($"tcp {peer} rsp {ta:X2}->{sa:X2} {Convert.ToHexString(answer)}");
                    await WriteFrameAsync(stream, 0x0001, ta, sa, answer, cancel);
                }, cancel);
                if (!answered)
                    Log($"tcp {peer} no answer from {ecu.Name} ({ta:X2}): {(silent ? "restarting after reset" : request.Length == 0 ? "empty request" : "none asked for")}");
            }
        }
        catch (Exception e) when (e is EndOfStreamException or IOException or OperationCanceledException or ObjectDisposedException or SocketException)
        {
        }
        finally
        {
            lock (_gate)
                _clients.Remove(client);
            client.Dispose();
            Log($"tcp {peer} closed");
        }
    }

    static async Task WriteFrameAsync(NetworkStream stream, ushort control, byte sa, byte ta, byte[] payload, CancellationToken cancel)
    {
        var frame = new byte[8 + payload.Length];
        BinaryPrimitives.WriteInt32BigEndian(frame, payload.Length + 2);
        BinaryPrimitives.WriteUInt16BigEndian(frame.AsSpan(4), control);
        frame[6] = sa;
        frame[7] = ta;
        payload.CopyTo(frame, 8);
        await stream.WriteAsync(frame, cancel);
    }

    void Log(string line)
    {
        lock (_logGate)
            _log.WriteLine(line);
    }
}
