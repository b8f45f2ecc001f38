namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>
    /// Polls the sensors a page shows through the reader: one request per sensor, in turn, while
    /// the reader is connected. A calculated sensor is not requested; the sensors it follows are.
    /// The first poll after a connection reads the car's support maps.
    /// </summary>
    public static class LiveDataPoller
    {
        private static readonly object sync = new();
        private static List<PID> polled = [];
        private static CancellationTokenSource? loop;
        private static bool supportLoaded;
        private static readonly Dictionary<PID, (OBDRequest Request, int Count, DateTime Time)> stats = [];

        /// <summary>
        /// The handler is attached once, on first use of this class. Disconnected and Connecting
        /// clear the flag, so each new connection reads the support maps again.
        /// </summary>
        static LiveDataPoller()
        {
            OBDDataReader.Instance.StatusChanged += (_, status, _) =>
            {
                if (status is OBDDataReaderStatus.Disconnected or OBDDataReaderStatus.Connecting)
                    supportLoaded = false;
                else if (status == OBDDataReaderStatus.Connected && !supportLoaded)
                    LoadSupportInBackground();
            };
        }

        /// <summary>Sends one request and waits for its reply; tests hand in their own link.</summary>
        internal static Func<OBDRequest, string> Send { get; set; } =
            r => ELM327.Instance().Request(r, false, null, CancellationToken.None);

        /// <summary>
        /// Demo mode counts as not connected, so the loop waits and no support maps are read.
        /// </summary>
        internal static Func<bool> IsConnected { get; set; } = () =>
            !OBDDataReader.IsDemoMode && OBDDataReader.Instance.CurrentStatus is OBDDataReaderStatus.Connected or OBDDataReaderStatus.Working or OBDDataReaderStatus.Reading;

        /// <summary>The sensors polled now.</summary>
        public static IReadOnlyList<PID> Polled
        {
            get
            {
                // This returns a copy, so callers iterate without holding the lock while Poll
                // swaps the list.
                lock (sync)
                    return polled.ToList();
            }
        }

        /// <summary>Replaces the polled sensors (an empty list stops polling).</summary>
        public static void Poll(IEnumerable<IPID> pids)
        {
            // The list is built outside the lock and then replaced as a whole; readers never see
            // it half filled.
            var requested = new List<PID>();
            foreach (var pid in pids.OfType<PID>())
                AddWithInputs(pid, requested);
            lock (sync)
            {
                polled = requested;
                if (polled.Count == 0)
                {
                    // The old loop sees the cancelled token after its current round or delay and
                    // exits. A later non-empty Poll starts a fresh one.
                    loop?.Cancel();
                    loop = null;
                }
                else if (loop == null)
                {
                    // Only one loop runs at a time; further non-empty calls only swap the list.
                    loop = new CancellationTokenSource();
                    var token = loop.Token;
                    Task.Run(() => Run(token));
                }
            }
        }

        public static void Stop() => Poll([]);

        private static void AddWithInputs(PID pid, List<PID> list)
        {
            // A calculated sensor adds its inputs, recursively, and is never sent itself.
            // Duplicates and sensors with an empty Request are left out.
            if (pid is CalculatedPIDV2 calculated)
            {
                foreach (var input in calculated.Inputs.OfType<PID>())
                    AddWithInputs(input, list);
                return;
            }
            if (!string.IsNullOrEmpty(pid.Request) && !list.Contains(pid))
                list.Add(pid);
        }

        private static readonly object supportSync = new();

        public static bool SupportLoaded => supportLoaded;

        /// <summary>Reads the support maps once per connection.</summary>
        public static bool EnsureSupportLoaded()
        {
            // A failed load leaves the flag false, so the next call reads the maps again.
            lock (supportSync)
            {
                if (supportLoaded || !IsConnected())
                    return supportLoaded;
                supportLoaded = VehicleManager.LoadSupportedPIDs(Send);
                return supportLoaded;
            }
        }

        /// <summary>Reads the support maps off the caller's thread (the sensors' pages then list what the car has).</summary>
        public static void LoadSupportInBackground() => Task.Run(EnsureSupportLoaded);

        private static async Task Run(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                if (!IsConnected() || !EnsureSupportLoaded())
                {
                    // The delays take no token, so cancelling never throws here; the while test
                    // ends the loop. The wait is 500 ms when not ready and 10 ms between rounds.
                    await Task.Delay(500, CancellationToken.None);
                    continue;
                }
                PollOnce(token);
                await Task.Delay(10, CancellationToken.None);
            }
        }

        /// <summary>The polled sensors' last requests and replies.</summary>
        public static List<RequestSnapshot> Snapshot()
        {
            var protocol = OBDDataReader.Instance.CurrentProtocolNumber;
            lock (sync)
            {
                // Only sensors that have been sent at least once have stats, so the others are
                // left out.
                return polled.Where(stats.ContainsKey).Select(pid =>
                {
                    var (request, count, time) = stats[pid];
                    return new RequestSnapshot
                    {
                        Original = new RequestSnapshotInfo
                        {
                            Protocol = protocol,
                            Priority = request.Priority.ToString(),
                            HEADER = request.Header,
                            TxID = request.Header,
                            RxID = request.ResponseHeader,
                            PID = pid,
                            parsed = pid.FloatValue,
                        },
                        Value = new RequestSnapshotValue
                        {
                            RequestHex = Convert.FromHexString(request.RequestCMD.Replace(" ", "")),
                            LastResponseHex = request.cmdResponseRaw,
                            TimeLastResponse = time,
                            IterationCounter = count,
                            Responses = pid.RawValue,
                            ExpectedBytes = OBDRequest.PositiveResponseOf(request.RequestCMD) + request.Pid,
                            LastResponseHeader = request.ResponseHeader,
                            LastResponseFlags = request.ElmError != null ? [request.ElmError] : [],
                        },
                    };
                }).ToList();
            }
        }

        /// <summary>One round: each polled sensor the car supports is requested once.</summary>
        internal static void PollOnce(CancellationToken token = default)
        {
            foreach (var pid in Polled)
            {
                if (token.IsCancellationRequested)
                    return;
                // Only OBD-type sensors the car lacks are skipped; other types are always sent.
                if (!pid.IsAvailable && pid.PidType == PIDType.OBD)
                    continue;
                var request = pid.getOBDRequest();
                if (request == null)
                    continue;
                // Send waits for the reply outside the lock, so Snapshot and Poll are not held up.
                Send(request);
                lock (sync)
                {
                    stats.TryGetValue(pid, out var last);
                    // A missing entry is the default tuple with a null Request, so the count
                    // starts at 1.
                    stats[pid] = (request, (last.Request == null ? 0 : last.Count) + 1, DateTime.Now);
                }
            }
        }
    }
}
