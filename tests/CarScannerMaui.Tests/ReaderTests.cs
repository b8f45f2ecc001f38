using System.Net.Sockets;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;
using Microsoft.Extensions.DependencyInjection;

namespace CarScannerMaui.Tests;

/// <summary>
/// The adapter reader against the ELM327 stand-in (in process, on a free loopback port): connect
/// with the ELM init and ECU discovery, requests through the queue with the per-request CAN
/// set-up, reply reassembly, negative responses and adapter errors.
/// </summary>
[Collection("Shared settings store")]
public class ReaderTests : IDisposable
{
    private readonly Elm327.Emulator emulator = new();
    private readonly OBDDataReader reader = new();

    public ReaderTests()
    {
        AppEnvironment.Ensure();
        ReaderEnvironment.PointAt(emulator.Start(0));
    }

    public void Dispose()
    {
        ReaderEnvironment.Stop(reader);
        emulator.Dispose();
    }

    /// <summary>Queues the request and waits for its reply; returns the decoded messages (header, bytes, positive).</summary>
    private List<(string Header, byte[] Data, bool Ok)> Send(OBDRequest request)
    {
        var decoded = new List<(string, byte[], bool)>();
        using var done = new ManualResetEventSlim();
        request.ResponseDecoded += (_, data, ok, header) => { lock (decoded) decoded.Add((header, data, ok)); };
        request.ResponseReceived += (_, _) => done.Set();
        reader.AddRequestToQueue(request);
        Assert.True(done.Wait(10000), "no reply to " + request.RequestCMD);
        Thread.Sleep(50);
        lock (decoded)
            return [.. decoded];
    }

    [Fact]
    public void Connects_finds_the_ECUs_and_sends_requests_through_the_queue()
    {
        var statuses = new List<OBDDataReaderStatus>();
        reader.StatusChanged += (_, status, _) => { lock (statuses) statuses.Add(status); };
        ReaderEnvironment.Connect(reader);
        Assert.Contains(OBDDataReaderStatus.Connecting, statuses);
        Assert.Equal(6, reader.CurrentProtocolNumber);
        Assert.Equal(ELMFormat.CAN_11_500, reader.CurrentELMFormat);
        Assert.Equal(["7E8", "7E9"], reader.ECUHeaders.Select(e => e.ECU_Header).Order().ToArray());
        Assert.True(reader.ECUSelectorVisible);

        // Functional 010C: engine speed from the engine.
        var rpm = Send(new OBDRequest("010C"));
        var engine = Assert.Single(rpm, m => m.Header == "7E8");
        Assert.Equal(new byte[] { 0x41, 0x0C }, engine.Data[..2]);
        Assert.Equal(4, engine.Data.Length);

        // Physical 22F190 to 7E0 (header set up per request): only the engine answers, its VIN in
        // a first frame and two consecutive frames.
        var vin = Send(new OBDRequest(["7E0"], "22F190", "62F190", expectedResponse: "62F190", timeout: 2000,
            connectionType: ConnectionType.OBD_WIFI, decoder: null, userTag: null, responseReceived: null));
        var answer = Assert.Single(vin);
        Assert.Equal("7E8", answer.Header);
        Assert.Equal("LS5A3DBE5KA000123", System.Text.Encoding.ASCII.GetString(answer.Data[3..]));

        // A 5-digit header counts by its last 3 digits: 6C724 reaches the Changan seat unit (724/7A4).
        var seat = Send(new OBDRequest(["6C724"], "220600", "620600", expectedResponse: "620600", timeout: 2000,
            connectionType: ConnectionType.OBD_WIFI, decoder: null, userTag: null, responseReceived: null));
        Assert.Equal("7A4", Assert.Single(seat).Header);

        // Back to the functional address: the 0902 VIN comes from the engine, reassembled.
        var vin09 = Send(new OBDRequest("0902"));
        Assert.Equal("LS5A3DBE5KA000123", System.Text.Encoding.ASCII.GetString(Assert.Single(vin09).Data[3..]));

        reader.StopReadingData();
        ReaderEnvironment.WaitFor(() => reader.CurrentStatus == OBDDataReaderStatus.Disconnected && !reader.IsRunning);
    }

    [Fact]
    public void Negative_responses_pending_replies_and_adapter_errors_are_told_apart()
    {
        ReaderEnvironment.Connect(reader);

        // 7F 22 31: an unknown DID is a negative reply, decoded as not positive.
        var nrcRequest = new OBDRequest(["7E0"], "22FFFF", "62FFFF", expectedResponse: "62FFFF", timeout: 2000,
            connectionType: ConnectionType.OBD_WIFI, decoder: null, userTag: null, responseReceived: null);
        var nrc = Assert.Single(Send(nrcRequest));
        Assert.False(nrc.Ok);
        Assert.Equal((byte)0x31, nrcRequest.NegativeResponseCode);
        Assert.True(nrcRequest.Cancelled);

        // 7F 2E 78 then 6E: the pending message is skipped, the real answer decoded.
        var write = Send(new OBDRequest(["724"], "2E0600010003", "6E0600", expectedResponse: "6E0600", timeout: 3000,
            connectionType: ConnectionType.OBD_WIFI, decoder: null, userTag: null, responseReceived: null));
        var written = Assert.Single(write);
        Assert.True(written.Ok);
        Assert.Equal(new byte[] { 0x6E, 0x06, 0x00 }, written.Data);

        // NO DATA from an address nobody answers: retried up to the request's tries, nothing decoded.
        var silent = new OBDRequest(["7E5"], "0100", "4100", expectedResponse: "4100", timeout: 2000,
            connectionType: ConnectionType.OBD_WIFI, decoder: null, userTag: null, responseReceived: null) { MAX_TRY_COUNT = 2 };
        int replies = 0;
        silent.ResponseReceived += (_, _) => Interlocked.Increment(ref replies);
        Assert.Empty(Send(silent));
        ReaderEnvironment.WaitFor(() => Volatile.Read(ref replies) == 2);
        Assert.Equal(ErrorDescription.NO_DATA, silent.ElmError);
        Assert.Equal(2, silent.TryCounter);

        // An AT command the adapter does not know: "?".
        var unknown = new OBDRequest("ATXYZ") { MAX_TRY_COUNT = 1 };
        Send(unknown);
        Assert.Equal(ErrorDescription.UNKNOWN_COMMAND, unknown.ElmError);
        Assert.Equal(OBDDataReaderStatus.Connected, reader.CurrentStatus);
    }

    [Fact]
    public void A_closed_port_leaves_the_reader_disconnected()
    {
        using var probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int closedPort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        SharedSettings.Instance.WifiPort = closedPort.ToString();

        var statuses = new List<OBDDataReaderStatus>();
        reader.StatusChanged += (_, status, _) => { lock (statuses) statuses.Add(status); };
        reader.StartReadingData();
        ReaderEnvironment.WaitFor(() => { lock (statuses) return statuses.Contains(OBDDataReaderStatus.Disconnected); });
        Assert.True(reader.IsRunning);
        lock (statuses) Assert.DoesNotContain(OBDDataReaderStatus.Connected, statuses);
    }

    [Fact]
    public void The_old_header_parser_keeps_an_ECU_that_answers_on_a_later_line()
    {
        const string reply = "486B104100BE3EA813\r486B184100BE3EA813\r";
        reader.ParseECUHeadersOld("0100", reply);
        var removed = 0;
        reader.ECUHeaders.CollectionChanged += (_, e) => { if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove) removed++; };
        reader.ParseECUHeadersOld("0100", reply);
        Assert.Equal(0, removed);
        Assert.Equal(2, reader.ECUHeaders.Count);
    }
}

public class ElmReplyTests
{
    [Fact]
    public void IsoTp_frames_of_interleaved_ECUs_and_headerless_replies_reassemble()
    {
        // Headers on: 7E8 and 7E9 send multi-frame replies whose frames interleave.
        var lines = ElmReply.Lines(
            "0902\r7E8 10 0B 49 02 01 41 42 43\r7E9 10 0A 49 02 01 58 59 5A\r7E8 21 44 45 46 47 48 00 00\r7E9 21 31 32 33 34 00 00 00\r\r", "0902");
        var messages = ElmReply.Assemble(lines, headers: true, isCan: true, is29bit: false);
        Assert.Equal(2, messages.Count);
        Assert.Equal("7E8", messages[0].Header);
        Assert.Equal("ABCDEFGH", System.Text.Encoding.ASCII.GetString(messages[0].Data[3..]));
        Assert.Equal("7E9", messages[1].Header);
        Assert.Equal("XYZ1234", System.Text.Encoding.ASCII.GetString(messages[1].Data[3..]));

        // 29-bit headers with spaces, single frame.
        var ext = ElmReply.Assemble(["18 DA F1 10 03 41 0D 32"], headers: true, isCan: true, is29bit: true);
        Assert.Equal("18DAF110", Assert.Single(ext).Header);
        Assert.Equal(new byte[] { 0x41, 0x0D, 0x32 }, ext[0].Data);

        // Headers off (CAF1): a length line, then numbered frames.
        var plain = ElmReply.Assemble(["00A", "0: 49 02 01 41 42 43", "1: 44 45 46 47 00 00 00"], headers: false, isCan: true, is29bit: false);
        Assert.Equal("ABCDEFG", System.Text.Encoding.ASCII.GetString(Assert.Single(plain).Data[3..]));

        // Errors and pending replies.
        Assert.Equal(ErrorDescription.NO_DATA, ElmReply.FindError("SEARCHING...\rNO DATA\r"));
        Assert.Equal(ErrorDescription.UNABLE_TO_CONNECT, ElmReply.FindError("SEARCHING...\rUNABLE TO CONNECT\r"));
        Assert.Null(ElmReply.FindError("7E8 06 41 00 BE 3E B8 13\r"));
        var pending = ElmReply.Assemble(["7E8 03 7F 2E 78", "7E8 03 6E 06 00"], headers: true, isCan: true, is29bit: false);
        Assert.True(pending[0].IsResponsePending);
        Assert.Null(pending[1].NegativeResponseCode);
    }
}

/// <summary>The reader's link for the tests: the app's services give a plain TCP link to the connection settings' address.</summary>
internal static class ReaderEnvironment
{
    public static void PointAt(int port)
    {
        SharedSettings.Instance.ConnectionType = ConnectionTypes.TCPIP;
        SharedSettings.Instance.WifiIP = "127.0.0.1";
        SharedSettings.Instance.WifiPort = port.ToString();
        SharedSettings.Instance.BluetoothConnectionTimeout = 5;
        App.ServiceProvider = new ServiceCollection()
            .AddTransient<ITCPConnectionV1Droid, TcpLink>()
            .BuildServiceProvider();
    }

    public static void Connect(OBDDataReader reader)
    {
        reader.StartReadingData();
        WaitFor(() => reader.CurrentStatus == OBDDataReaderStatus.Connected);
    }

    public static void Stop(OBDDataReader reader)
    {
        reader.StopReadingData();
        WaitFor(() => !reader.IsRunning);
    }

    public static void WaitFor(Func<bool> condition, int timeoutMs = 20000)
    {
        var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < deadline, "timed out waiting");
            Thread.Sleep(20);
        }
    }

    private sealed class TcpLink : ITCPConnectionV1Droid
    {
        private TcpClient? client;

        public bool KeepAlive { get; set; }
        public bool NoDelay { get; set; }
        public bool Connected => client?.Connected == true;
        public bool NeedFlush => false;

        public async Task<bool> ConnectAsync(string deviceId, PCLDebugStream debugStream)
        {
            int colon = deviceId.LastIndexOf(':');
            var tcp = new TcpClient { NoDelay = true };
            try
            {
                await tcp.ConnectAsync(deviceId[..colon], int.Parse(deviceId[(colon + 1)..]));
            }
            catch (SocketException)
            {
                tcp.Dispose();
                return false;
            }
            client = tcp;
            return true;
        }

        public async ValueTask<byte[]> ReadBytesAsync()
        {
            if (client is not { Connected: true } c || c.Available == 0)
                return [];
            var buffer = new byte[c.Available];
            int n = await c.GetStream().ReadAsync(buffer);
            return buffer[..n];
        }

        public Task WriteBytesAsync(byte[] data) => client?.GetStream().WriteAsync(data).AsTask() ?? Task.CompletedTask;
        public Task FlushAsync() => Task.CompletedTask;
        public void Disconect() => client?.Dispose();
    }
}
