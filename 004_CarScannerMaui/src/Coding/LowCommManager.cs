using System.Diagnostics;

namespace CarScannerMaui.OBD2.Services
{
    /// <summary>The scanner's services as the coding pages reach them: ScannerHelper.Instance.ScanService.LowCommManager.</summary>
    public sealed class ScannerHelper
    {
        public static ScannerHelper Instance { get; } = new();

        public ScanService ScanService { get; } = new();
    }

    public sealed class ScanService
    {
        /// <summary>The low-level link to the unit being coded (the last coding model sets it).</summary>
        public LowCommManager LowCommManager { get; set; } = new(null);
    }

    /// <summary>
    /// Low-level requests to one control unit: each request goes to the front of the reader's queue
    /// with the unit's header; the reply is handed on as the unit's message, each byte written as
    /// " XX" (" 62 06 00 ..."), <see cref="OBDStringHelper.LowCommNR"/> when the unit did not answer
    /// (NO DATA...), or "" when the adapter itself gave no reply in time.
    /// </summary>
    public sealed class LowCommManager
    {
        public LowCommManager(string? header)
        {
            Header = header;
        }

        /// <summary>The unit's request header ("7E1"); null sends to the OBD functional address.</summary>
        public string? Header { get; }

        public LowCommCall SendRequestAsync(OBDRequest request) => new(this, request);

        public LowCommCall SendRequestToDevice(OBDRequest request) => new(this, request);

        /// <summary>Sends the request and returns the reply's bytes ([] when the unit did not answer or none came before the token ended).</summary>
        public async Task<byte[]> SendForBytesAsync(string cmd, CancellationToken token)
        {
            string text = "";
            try
            {
                await SendRequestAsync(new OBDRequest(cmd)).HandleData((_, data) => text = data, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            var hex = text.Replace(" ", "");
            return hex.Length == 0 || hex == OBDStringHelper.LowCommNR ? [] : Convert.FromHexString(hex);
        }

        /// <summary>Queues a request and hands its reply to the callback (nothing comes when no reply does within 10 s).</summary>
        public void AddCmdLow(string hex, Guid id, ResponseReceivedDelegate received)
        {
            var request = new OBDRequest(hex, id.ToString());
            var cts = new CancellationTokenSource(10000);
            new LowCommCall(this, request).HandleData(received, cts.Token).ContinueWith(_ => cts.Dispose());
        }

        internal void Send(OBDRequest request)
        {
            if (request.Header == null && Header != null)
                request.headers = Header;
            if (request.MAX_TRY_COUNT > 1)
                request.MAX_TRY_COUNT = 1;
            OBDDataReader.Instance.InsertRequestInQueue(request);
        }
    }

    /// <summary>A request not sent yet: HandleData sends it and waits for its reply or the token.</summary>
    public sealed class LowCommCall
    {
        private readonly LowCommManager manager;
        private readonly OBDRequest request;

        internal LowCommCall(LowCommManager manager, OBDRequest request)
        {
            this.manager = manager;
            this.request = request;
        }

        /// <summary>
        /// Sends the request and calls the handler with the reply; the task ends after the handler,
        /// or cancelled when the token ends first (the handler is then not called).
        /// </summary>
        public async Task HandleData(ResponseReceivedDelegate handler, CancellationToken token)
        {
            var reply = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            request.ResponseReceived += (r, text) =>
            {
                // The adapter gave no prompt in time: the reply stays empty. Any other adapter
                // error (NO DATA...) means the unit did not answer.
                if (string.IsNullOrWhiteSpace(text))
                    reply.TrySetResult("");
                else if (r.ElmError != null)
                    reply.TrySetResult(OBDStringHelper.LowCommNR);
            };
            request.ResponseDecoded += (r, data, ok, header) =>
                reply.TrySetResult(string.Concat(data.Select(b => " " + b.ToString("X2"))));
            using (token.Register(() => reply.TrySetCanceled(token)))
            {
                manager.Send(request);
                var text = await reply.Task.ConfigureAwait(false);
                handler(request, text);
            }
        }
    }

    public static class OBDStringHelper
    {
        /// <summary>The reply text when the unit did not answer.</summary>
        public const string LowCommNR = "NR";

        /// <summary>
        /// Whether the reply is the request's positive response: its service + 0x40, followed by the
        /// identifier of 22/2E (2 bytes) or the sub-function and routine of 31 (3 bytes). Null when
        /// there is no reply.
        /// </summary>
        public static bool? IsPositiveResponseCode(string reply, string request)
        {
            var answer = (reply ?? "").Replace(" ", "").ToUpperInvariant();
            var cmd = (request ?? "").Replace(" ", "").ToUpperInvariant();
            if (answer.Length == 0 || answer == LowCommNR || cmd.Length < 2)
                return null;
            int echo = cmd[..2] switch
            {
                "22" or "2E" => 4,
                "31" => 6,
                _ => 0,
            };
            var expected = OBDRequest.PositiveResponseOf(cmd) + cmd.Substring(2, Math.Min(echo, cmd.Length - 2));
            return answer.StartsWith(expected, StringComparison.Ordinal);
        }
    }
}

namespace CarScannerMaui.Base
{
    /// <summary>The coding pages' debug log: the adapter traffic log and the debugger output.</summary>
    public static class LOGM
    {
        public static void Debug(string text)
        {
            System.Diagnostics.Debug.WriteLine(text);
            CarScannerMaui.OBD2.PCLDebugStream.CurrentInstance?.WriteLineAsync("[coding] " + text);
        }
    }
}

namespace CarScannerMaui.Coding
{
    public static class CodingStringExtensions
    {
        /// <summary>The reply without the adapter's line ends, prompt and NULs.</summary>
        public static string Clean(this string? text) =>
            (text ?? "").Replace("\r", "").Replace("\n", "").Replace(">", "").Replace("\0", "");

        public static bool EqualsIgnoreCase(this string? a, string? b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public static bool IsNullOrEmpty(this string? text) => string.IsNullOrEmpty(text);
    }
}
