namespace CarScannerMaui.OBD2
{
    /// <summary>The terminal's sink for replies: the open Terminal page lists them.</summary>
    public sealed class OBDTerminalPage
    {
        private static readonly OBDTerminalPage instance = new();

        public static OBDTerminalPage GetInstance() => instance;

        /// <summary>Per ECU (ModuleID): whether the app's own requests are echoed too (off unless set).</summary>
        public DistinctReadingsMap DistinctReadings { get; } = new();

        public void UpdateReply(OBDRequest request, string reply) =>
            Pages.TerminalPage.Instance?.OnResponseReceived(reply, request);

        public sealed class DistinctReadingsMap
        {
            private readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> map = new();

            public bool this[string moduleId]
            {
                get => map.TryGetValue(moduleId ?? "", out var on) && on;
                set => map[moduleId ?? ""] = value;
            }
        }
    }

    /// <summary>The reader as the status-watching pages use it: its status, a one-argument status event, the protocol, the queue.</summary>
    public sealed class OBDReader
    {
        private CurrentStatusChangedEvent? statusChanged;

        public static OBDReader Instance { get; } = new();

        private OBDReader()
        {
            OBDDataReader.Instance.StatusChanged += (_, status, _) => statusChanged?.Invoke(status);
        }

        public OBDDataReaderStatus CurrentStatus => OBDDataReader.Instance.CurrentStatus;

        public event CurrentStatusChangedEvent StatusChanged
        {
            add => statusChanged += value;
            remove => statusChanged -= value;
        }

        public OBDProtocol? OBDProtocol => OBDDataReader.Instance.CurrentOBDProtocol;

        public void AddRequests(IEnumerable<OBDRequest> requests)
        {
            foreach (var request in requests)
                OBDDataReader.Instance.AddRequestToQueue(request);
        }

        /// <summary>Writes a line of the purchase code's diagnostics to the reader's debug output.</summary>
        public Task DebugWrite(string text)
        {
            OBDDataReader.Instance.DebugWriteSync(text);
            return Task.CompletedTask;
        }
    }

    /// <summary>The reader reached as OBD2.OBDReader.</summary>
    public static class OBD2
    {
        public static OBDReader OBDReader => OBDReader.Instance;
    }

    /// <summary>The request queue as the pages hand it their requests.</summary>
    public sealed class OBDService
    {
        public static OBDService Instance { get; } = new();

        public void AddRequests(IEnumerable<OBDRequest> requests) => OBDReader.Instance.AddRequests(requests);

        /// <summary>The page's requests replace the queued ones.</summary>
        public void SendRequests(List<OBDRequest> requests) => OBDDataReader.Instance.ReplaceQueue(requests);

        public void ClearRequest() => OBDDataReader.Instance.ReplaceQueue(Array.Empty<OBDRequest>());

        /// <summary>The live-data requests polled now, with their last replies.</summary>
        public List<RequestSnapshot> CreateRequestsSnapshot() => PIDS.LiveDataPoller.Snapshot();
    }

    /// <summary>
    /// "Send one request now", as the ECU models call it: the request goes to the front of the
    /// reader's queue and the call waits for its reply (or the request's timeout).
    /// </summary>
    public sealed class ELM327
    {
        private static readonly ELM327 instance = new();

        public static ELM327 Instance() => instance;

        /// <summary>Sends the request; unless noWait, returns its reply text ("" when none came).</summary>
        public string Request(OBDRequest request, bool noWait, ResponseReceivedDelegate? responseReceived, CancellationToken token)
        {
            using var done = new ManualResetEventSlim();
            string reply = "";
            ResponseReceivedDelegate handler = (r, data) =>
            {
                reply = data;
                done.Set();
            };
            if (responseReceived != null)
                request.ResponseReceived += responseReceived;
            request.ResponseReceived += handler;
            OBDDataReader.Instance.InsertRequestInQueue(request);
            if (!noWait)
            {
                int wait = (request.Timeout > 0 ? request.Timeout : OBDRequest.DefaultTimeoutMs) * Math.Max(1, request.MAX_TRY_COUNT) + 5000;
                try
                {
                    done.Wait(wait, token);
                }
                catch (OperationCanceledException)
                {
                }
            }
            request.ResponseReceived -= handler;
            return reply;
        }

        public string Request(string cmd, bool noWait, ResponseReceivedDelegate? responseReceived, CancellationToken token) =>
            Request(new OBDRequest(cmd) { MAX_TRY_COUNT = 1 }, noWait, responseReceived, token);

        /// <summary>
        /// Monitors the bus for a moment (ATMA) through the queue; unless noWait, waits for it. The
        /// callback gets the monitored lines that contain the pattern (spaces and line ends
        /// ignored), or all lines when the pattern is empty.
        /// </summary>
        public void MonitorCANForPattern(string pattern, bool noWait, ResponseReceivedDelegate? responseReceived, CancellationToken token)
        {
            var wanted = (pattern ?? "").Replace("\r", "").Replace("\n", "").Replace(" ", "").ToUpperInvariant();
            var request = new OBDRequest("ATMA") { MAX_TRY_COUNT = 1, MonitorMs = 500 };
            Request(request, noWait, (r, data) =>
            {
                var lines = (data ?? "").Split('\r', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .Where(l => wanted.Length == 0 || l.Replace(" ", "").ToUpperInvariant().Contains(wanted));
                responseReceived?.Invoke(r, string.Join("\r", lines));
            }, token);
        }

        public void Logger_(string text) => PCLDebugStream.CurrentInstance?.WriteLineAsync(text);
    }

    /// <summary>The reader as the profile tester drives it: status, reply and results-cleared events, raw messages.</summary>
    public sealed partial class OBD2Scanner
    {
        public OBD2Scanner()
        {
            OBDDataReader.Instance.StatusChanged += (_, status, _) => InternalResultsClearedEvent?.Invoke(status);
        }

        public OBDDataReaderStatus Status => OBDDataReader.Instance.CurrentStatus;

        public event CurrentStatusChangedEvent? InternalResultsClearedEvent;

        public event ResponseReceivedDelegate? ResponseReceivedEvent;

        /// <summary>The protocol set-up command of the connected session ("ATSP6").</summary>
        public string ProtocolInitializationAssembledCommand => "ATSP" + Math.Max(0, OBDDataReader.Instance.CurrentProtocolNumber).ToString("X");

        /// <summary>Before a scan: true when the reader is connected (the scan can run).</summary>
        public bool PerformScanError_Recovery() =>
            OBDDataReader.Instance.CurrentStatus is OBDDataReaderStatus.Connected or OBDDataReaderStatus.Working or OBDDataReaderStatus.Reading;

        public void PerformScanError_RecoveryEnd()
        {
        }

        /// <summary>Queues a raw message; its reply raises ResponseReceivedEvent. False when the reader is not connected.</summary>
        public bool SendMessage(string message, bool expectResponse)
        {
            if (!PerformScanError_Recovery())
                return false;
            var request = new OBDRequest(string.IsNullOrEmpty(message) ? ProtocolInitializationAssembledCommand : message)
            {
                IsResponseExpected = expectResponse,
                MAX_TRY_COUNT = 1,
            };
            request.ResponseReceived += (r, data) => ResponseReceivedEvent?.Invoke(r, data);
            OBDDataReader.Instance.AddRequestToQueue(request);
            return true;
        }
    }
}
